/*
 * Android screen for the data-entry view model. OnCreate inflates the dataentry layout, connects
 * the view model's date-and-time command to a dialog fragment and makes the markers list scroll
 * horizontally. The back button goes to the view model's cancel command instead of the default
 * activity handling.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.ViewModels;


namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    /// <summary>
    /// SingleTop makes a start request reuse this activity while it is already on top, instead of
    /// stacking a second instance. AdjustPan pans a focused field into view rather than resizing
    /// the window. The fixed Name keeps the Java class name in the manifest stable.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cDataEntryViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , Name = "valrolin.mylife.apps.ui.droid.views.cDataEntryView"
        , WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateAlwaysHidden
    )]
    public class cDataEntryView : cBaseActivity<cDataEntryViewModel>
    {
        #region === Declaration ===
        private EditText moBolusMg;
        private EditText moBolusMmol;
        private Button moButton;
        private const string mtDateAndTimeDialogTag = "Date and time dialog";
        #endregion

        #region Abstract activity methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.dataentry);
            //Connecting ViewModel's ShowDateAndTimeDialogCommandAction in order to show the dialogue when a date picker instance is needed.
            ViewModel.ShowDateAndTimeDialogCommandAction = new Action(() =>
            {
                // Looking the dialog up by its tag first means a dialog the fragment manager
                // already holds is only rebound to the current EntryDateAndTime, so repeated calls
                // of this action do not show a second copy.
                cDateAndTimeFragment dateAndTime = (cDateAndTimeFragment)SupportFragmentManager.FindFragmentByTag(mtDateAndTimeDialogTag);
                if (dateAndTime != null)
                {
                    dateAndTime.ViewModel = ViewModel.EntryDateAndTime;
                }
                else
                {
                    dateAndTime = new cDateAndTimeFragment
                    {
                        ViewModel = ViewModel.EntryDateAndTime
                    };
                    dateAndTime.Show(SupportFragmentManager, mtDateAndTimeDialogTag);
                }
            });

            //Creating instance of the markers list & declaring how the list orders its item
            var locMarkerList = FindViewById<MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView>(Resource.Id.dataentry_markers);
            // The guard keeps OnCreate from failing on a layout that has no markers list.
            if (locMarkerList != null)
            {
                // Horizontal orientation with reverseLayout set to false lays the markers out from
                // left to right.
                var loLayoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);
                locMarkerList.SetLayoutManager(loLayoutManager);
            }
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called, so whether the screen closes is left entirely to
            // the cancel command.
            ViewModel.ToolbarCancelCommand.Execute(null);

        }

        private void LoButton_FocusChange(object poSender, View.FocusChangeEventArgs poEventargs)
        {
            moButton.ClearFocus();
        }

        private void LoBolusMmol_FocusChange(object poSender, View.FocusChangeEventArgs poEventArgs)
        {

            if (poEventArgs.HasFocus == true && poEventArgs.HasFocus == false)
            {
                cDataEntryViewModel loViewModel = this.ViewModel;

            }
        }

        private void LoBolusMg_FocusChange(object poSender, View.FocusChangeEventArgs poEventArgs)
        {
            if (poEventArgs.HasFocus == false)
            {
                cDataEntryViewModel loViewModel = this.ViewModel;

            }
        }
        #endregion
    }
}
