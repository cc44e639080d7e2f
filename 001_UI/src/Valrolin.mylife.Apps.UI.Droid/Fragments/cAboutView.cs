/*
 * Shows the about screen inside the main activity's fragment container, bound to cAboutViewModel,
 * using the layout fragment_aboutview.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Views;

    using MvvmCross.Droid.Shared.Attributes;

    using Valrolin.mylife.Apps.UI.Core.ViewModels;


    /// <summary>
    /// Register gives the Java-side class name; MvxFragment hosts the fragment under cMainViewModel
    /// in fragment_container, with true asking for back-stack addition.
    /// </summary>
    [Register("valrolin.mylife.apps.ui.droid.fragments.cAboutView")]
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    public class cAboutView : BaseFragment<cAboutViewModel>
    {
        /// <summary>
        /// Only forwards to the base; no extra view setup happens here.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_aboutview;
            }
        }
    }
}
