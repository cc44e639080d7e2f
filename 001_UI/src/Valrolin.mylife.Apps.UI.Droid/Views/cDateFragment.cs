/*
 * Shows a date picker in an alert dialog and, when OK is pressed, writes the picked date to the
 * fragment's view model.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Droid.Services;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
	/// <summary>
	/// Displays a calendar to select a date.
	/// </summary>
    public class cDateFragment : MvxDialogFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Must run before BindingInflate so the inflated layout can bind to the view model.
            EnsureBindingContextSet(savedInstanceState);

            var loView = this.BindingInflate(Resource.Layout.date_control, null);

            var loDialogBuilder = new AlertDialog.Builder(Activity);
            loDialogBuilder.SetTitle(MylifeTranslation.SetDate);
            loDialogBuilder.SetView(loView);

            // The picker is looked up and the view model cast only when the button is clicked. The
            // cast assumes ViewModel is a cDateViewModel and throws InvalidCastException
            // otherwise.
            loDialogBuilder.SetPositiveButton(MylifeTranslation.Ok, (s, a) =>
            {
                var loDateControl = loView.FindViewById<Android.Widget.DatePicker>(Resource.Id.datePickerDateDiag);
                var loViewModel = (cDateViewModel)this.ViewModel;

                loViewModel.Date = loDateControl.DateTime;
            });

            return loDialogBuilder.Create();
        }
    }
}
