/*
 * Portrait, single-top activity for the general settings view model. It inflates the
 * settings_general layout after base creation and sends the hardware back button to the view
 * model's cancel command.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    /// <summary>
    /// View class for the <see cref="cSettingsGeneralViewModel"/>
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cSettingsGeneralViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , WindowSoftInputMode = SoftInput.StateAlwaysHidden
        , Name = "valrolin.mylife.apps.ui.droid.views.cSettingsGeneralView"
    )]
    public class cSettingsGeneralView : cBaseSimpleActivity<cSettingsGeneralViewModel>
    {
        #region Abstract activity methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.settings_general);
        }
        #endregion

        #region Overriden methods

        public override void OnBackPressed()
        {
            // This replaces the default back handling. base.OnBackPressed is not called, so
            // leaving the screen depends only on what the cancel command does.
            ViewModel.ToolbarCancelCommand.Execute(null);
        }
        #endregion
    }
}
