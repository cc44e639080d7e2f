/*
 * Shows the most recent suggested bolus with its insulin unit and asks whether to calculate a new
 * one, reporting true for calculate and false for back. OnAttach inflates the layout and sets
 * translated texts. It formats the suggested amount, wires both buttons to the stored callback and
 * dismiss, and shows a non-cancelable AlertDialog on the top activity.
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
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cDoYouWantToReCalculateBolus : MvxDialogFragment
    {
        private Action<Boolean> moFunction;
        
        public void OnAttach(Context poContext, Action<Boolean> poFunction, Decimal pdSuggestedBolus)
        {
            base.OnAttach(poContext);
            
            // Captured by the handlers. It is assigned at Create, before Show, so it exists when a
            // click arrives.
            AlertDialog loDialog = null;          

            moFunction = poFunction;
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_ReCalculate, null);

            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loLastCalcMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtLastCalculationMessage);
            var loYes = loLayoutInflater.FindViewById<Button>(Resource.Id.btnYes);
            var loNo = loLayoutInflater.FindViewById<Button>(Resource.Id.btnNo);            
            var loSuggestionTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.valSuggestion);
            var loInsulinUnites = loLayoutInflater.FindViewById<TextView>(Resource.Id.lblInsulinUnites);

            loYes.Text = MylifeTranslation.UI_CalculateNewBolus;
            loLastCalcMessageTextView.Text = MylifeTranslation.UI_YourRecentCalculationWas;
            loNo.Text = MylifeTranslation.UI_Back;
            loInsulinUnites.Text = MylifeTranslation.InsulinUnit;

            // The decimal is formatted by cDecimalStringConverter for display only. The callback
            // never receives it.
            loSuggestionTextView.Text = Valrolin.mylife.Apps.Services.Common.Converters.cDecimalStringConverter.ToString(pdSuggestedBolus);

            // Calculate reports true and back reports false. Each calls back before dismissing.
            loYes.Click += (s, args) =>
            {
                moFunction(true);              
                loDialog.Dismiss();
            };

            loNo.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };

            // Not cancelable, so the user must pick calculate or back to close it.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}
