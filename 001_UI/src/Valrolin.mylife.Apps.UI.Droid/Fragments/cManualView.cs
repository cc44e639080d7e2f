/*
 * Shows the manual screen in the main container, bound to cManualViewModel, using the layout
 * fragment_manual.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Runtime;

    using MvvmCross.Droid.Shared.Attributes;

    using Valrolin.mylife.Apps.UI.Core.ViewModels;

    [Register("valrolin.mylife.apps.ui.droid.fragments.cManualView")]
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    public class cManualView : BaseFragment<cManualViewModel>
    {
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_manual;
            }
        }

        /// <summary>
        /// Only forwards to the base; it adds no behaviour of its own.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
