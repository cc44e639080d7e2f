/*
 * Dialog fragment that binding-inflates the date and time layout into an alert dialog with a
 * translated title and an OK button. The time picker is switched to 24-hour display. The binding
 * context is ensured before inflating so that bindings in the layout attach to this fragment's
 * view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    public class cDateAndTimeFragment : MvxDialogFragment
    {
	    /// <summary>
	    /// Set only by OnCreateDialog, from the picker found in the inflated layout.
	    /// </summary>
	    private MvxTimePicker moTimePicker;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            var loView = this.BindingInflate(Resource.Layout.date_and_time_control, null);
	        moTimePicker = loView.FindViewById<MvxTimePicker>(Resource.Id.timePicker);
	        moTimePicker.SetIs24HourView(Java.Lang.Boolean.True);

            var loDialogBuilder = new AlertDialog.Builder(Activity);
            loDialogBuilder.SetTitle(MylifeTranslation.SetDateAndTime);
            loDialogBuilder.SetView(loView);

            loDialogBuilder.SetPositiveButton(MylifeTranslation.Ok, (s, a) =>
            {
            });

            return loDialogBuilder.Create();
        }

    }
}
