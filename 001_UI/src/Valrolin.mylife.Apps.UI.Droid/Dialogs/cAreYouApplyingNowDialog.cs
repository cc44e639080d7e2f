/*
 * Asks whether the user is applying the suggested bolus now and reports one of three
 * PenUserValuesToSave values. OnAttach inflates the layout and fills translated labels. It formats
 * the suggested bolus for display and wires each button to a value before dismissing. Last, it
 * shows a non-cancelable AlertDialog on the current top activity. The suggested amount is only
 * shown; nothing the user does here changes it or sends it back.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.WeakSubscription;

using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cAreYouApplyingNowDialog : MvxDialogFragment
    {
        /// <summary>
        /// Receives the user's save choice; stored so the button lambdas can call it after OnAttach
        /// has returned.
        /// </summary>
        private Action<PenUserValuesToSave> moFunction;
        
        public void OnAttach(Context poContext, Action<PenUserValuesToSave> poFunction, Decimal pdSuggestedBolus)
        {
            base.OnAttach(poContext);
            
            // Captured by the handlers and assigned at Create, before Show, so it is set when a
            // click arrives.
            AlertDialog loDialog = null;
            
            moFunction = poFunction;
            
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_AreYouApplyingNow, null);
            
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loApplyingTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtApplyingDialog);            
            var loBtnNoSave = loLayoutInflater.FindViewById<Button>(Resource.Id.btnNoSave);
            var loBtnSave = loLayoutInflater.FindViewById<Button>(Resource.Id.btnSave);
            var loBtnCancel = loLayoutInflater.FindViewById<Button>(Resource.Id.btnCancel);
            
            var lsxLabelSuggestBolusFromCalculationTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.ltxSuggestion);
            var loSuggestion = loLayoutInflater.FindViewById<TextView>(Resource.Id.valSuggestion);
            var loInsulinUnites = loLayoutInflater.FindViewById<TextView>(Resource.Id.lblInsulinUnites);

            loBtnSave.Text = MylifeTranslation.UI_SavesBolusToLogbook;
            loBtnNoSave.Text = MylifeTranslation.UI_NoSaveOnlyCarbs;
            loApplyingTextView.Text = MylifeTranslation.UI_AreYouGoingToApplyNow;
            loBtnCancel.Text= MylifeTranslation.UI_Back;
            lsxLabelSuggestBolusFromCalculationTextView.Text = MylifeTranslation.SuggestedBolus;
            loInsulinUnites.Text = MylifeTranslation.InsulinUnit;
            // Formatted by cDecimalStringConverter and shown next to the insulin unit label. The
            // decimal itself is not returned to the caller.
            loSuggestion.Text =  cDecimalStringConverter.ToString(pdSuggestedBolus);


            // The no-save button reports CarbsAndBGOnly, save reports All, and back reports None.
            // This lets the caller tell leaving the dialog apart from declining to log the bolus.
            loBtnNoSave.Click += (s, args) =>
            {
                moFunction(PenUserValuesToSave.CarbsAndBGOnly);
                loDialog.Dismiss();
            };

            loBtnSave.Click += (s, args) =>
            {
                moFunction(PenUserValuesToSave.All);
                loDialog.Dismiss();
            };

            loBtnCancel.Click += (s, args) =>
            {
                moFunction(PenUserValuesToSave.None);
                loDialog.Dismiss();
            };

            // Cancel is off, so one of the three buttons must be pressed to close it.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}
