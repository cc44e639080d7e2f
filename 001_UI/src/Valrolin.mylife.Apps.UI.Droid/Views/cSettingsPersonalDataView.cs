/*
 * Portrait, single-top activity for the personal-data settings view model. OnCreate connects the
 * view model's ShowDateDialogCommandAction to a date dialog fragment bound to DateOfBirth. It then
 * inflates the settings_personal_data layout and subscribes to focus changes of the birthday
 * field. Back presses go to the view model's cancel command.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.ViewModels;


namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cSettingsPersonalDataViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , WindowSoftInputMode = SoftInput.StateAlwaysHidden
        , Name = "valrolin.mylife.apps.ui.droid.views.cSettingsPersonalDataView"
    )]
    public class cSettingsPersonalDataView : cBaseActivity<cSettingsPersonalDataViewModel>
    {
        private const string mtDateDialogTag = "Date dialog";
        #region Abstract activity methods
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            //Connecting ViewModel's ShowDateDialogCommandAction in order to show the dialogue when a date picker instance is needed.


            ViewModel.ShowDateDialogCommandAction = new Action(() =>
            {
                // The tag lookup lets an existing date dialog be rebound to DateOfBirth instead of
                // being shown again, so this action shows a dialog only when none with this tag
                // exists.
                cDateFragment date = (cDateFragment)SupportFragmentManager.FindFragmentByTag(mtDateDialogTag);
                if (date != null)
                {
                    date.ViewModel = ViewModel.DateOfBirth;
                }
                else
                {
                    date = new cDateFragment
                    {
                        ViewModel = ViewModel.DateOfBirth
                    };
                    date.Show(SupportFragmentManager, mtDateDialogTag);
                }
            });

            this.SetContentView(Resource.Layout.settings_personal_data);

            // FindViewById finds this field only after SetContentView has inflated the layout.
            // Called earlier, it would return null and the event subscription would throw.
            FindViewById<EditText>(Resource.Id.settings_personal_data_birthday_edittext).FocusChange += LoTest_FocusChange;
        }
        private void LoTest_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
        }

        /// <summary>
        /// Handles the back button.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.ToolbarCancelCommand.Execute(null);
        }
        #endregion
    }
}
