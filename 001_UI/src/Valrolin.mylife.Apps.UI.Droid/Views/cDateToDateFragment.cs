/*
 * Dialog with from and to date pickers and its own OK button inside the layout, not an alert
 * dialog button. On click, a from date later than the to date shows an error message and leaves
 * the dialog open. Otherwise both values are copied to the view model, DateSelected is invoked and
 * the dialog is dismissed.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Droid.Services;
using MvvmCross.Binding.Droid.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
	/// <summary>
	/// Displays two calendars to select a start and end date
	/// </summary>
    public class cDateToDateFragment : MvxDialogFragment
    {
        /// <summary>
        /// Action to execute when date was selected (Bind to the MvxBind - Command 
        /// </summary>
        public Action DateSelected { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // DataContext is set before the binding context is ensured, so the inflated layout
            // binds to this view model.
            DataContext = ViewModel;
            EnsureBindingContextSet(savedInstanceState);

            var loView = this.BindingInflate(Resource.Layout.datetodate_control, null);

            var goDialogBuilder = new AlertDialog.Builder(Activity);

            var loOkButton = loView.FindViewById<Button>(Resource.Id.ok_button);
            var loFrom = loView.FindViewById<MvxDatePicker>(Resource.Id.datePicker_From);
            var loTo = loView.FindViewById<MvxDatePicker>(Resource.Id.datePicker_To);

            loOkButton.Click += (sender, args) =>
            {
                // Only the date parts are compared, so a from value late in a day and a to value
                // early on that same day pass the check.
                if (loFrom.Value.Date > loTo.Value.Date)
                {
                    var ooDroidDialogService = new cDroidDialogService();
                    ooDroidDialogService.ShowInfoMessage(MylifeTranslation.Err_DateFromBeforeDateTo);
                }
                else
                {
					// Assumes ViewModel is a cDateToDateViewModel; any other type throws here.
					var loDateViewModel = (cDateToDateViewModel)ViewModel;
                    loDateViewModel.From = loFrom.Value;
                    loDateViewModel.To = loTo.Value;
                    // Called after both values are stored, so a listener sees the new range; with
                    // no action set, nothing is called.
                    DateSelected?.Invoke();
                    Dismiss();
                }
            };

            goDialogBuilder.SetView(loView);

            return goDialogBuilder.Create();
        }
    }
}
