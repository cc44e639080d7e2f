/*
 * Portrait, single-top activity for the target blood glucose detail view model. OnCreate runs the
 * base creation and then inflates the settings_target_blood_glucose_detail layout, adding no code
 * of its own. StateAlwaysHidden keeps the soft keyboard hidden when the window gains focus, and
 * SingleTop reuses the instance while it is on top.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    /// <summary>
    /// View class for the <see cref="cSettingsTargetBloodGlucoseDetailViewModel"/>
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cSettingsTargetBloodGlucoseDetailViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , WindowSoftInputMode = SoftInput.StateAlwaysHidden
        , Name = "valrolin.mylife.apps.ui.droid.views.cSettingsTargetBloodGlucoseDetailView"
    )]
    public class cSettingsTargetBloodGlucoseDetailView : cBaseSimpleActivity<cSettingsTargetBloodGlucoseDetailViewModel>
    {

        #region === Abstract activity methods ===
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.settings_target_blood_glucose_detail);
        }
        #endregion
    }
}
