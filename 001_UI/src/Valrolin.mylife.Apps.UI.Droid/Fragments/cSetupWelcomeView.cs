/*
 * Shows the first page of the setup flow in the setup view's container, using the welcome layout
 * and the base fragment's handling.
 */
using Android.OS;
using Android.Runtime;
using MvvmCross.Droid.Shared.Attributes;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    [MvxFragment(typeof(cSetupViewModel), Resource.Id.setupview_container, false)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cSetupWelcomeView")]
    public class cSetupWelcomeView : BaseFragment<cSetupWelcomeViewModel>
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Gives the base fragment the layout resource of the setup welcome page.
        /// </summary>
        protected override int FragmentId => Resource.Layout.onetouch_setup_fragment_welcome;
    }
}
