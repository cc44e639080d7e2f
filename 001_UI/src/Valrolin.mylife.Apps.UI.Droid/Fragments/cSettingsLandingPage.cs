/*
 * Shows the settings landing page in the main container, bound to cSettingsLandingPageViewmodel,
 * using the layout fragment_settings_landingpage.
 */
using Android.Runtime;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;

    using MvvmCross.Droid.Shared.Attributes;

    using Valrolin.mylife.Apps.UI.Core.ViewModels;

    /// <summary>
    /// Hosted under cMainViewModel in fragment_container, like the other main-screen fragments.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cSettingsLandingPage")]
    public class cSettingsLandingPage : BaseFragment<cSettingsLandingPageViewmodel>
    {
        /// <summary>
        /// Only forwards to the base.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_settings_landingpage;
            }
        }
    }
}
