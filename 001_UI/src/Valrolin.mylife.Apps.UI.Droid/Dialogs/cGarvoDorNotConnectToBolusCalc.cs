/*
 * Tells the user that a device is not connected for the bolus calculation, and reports Connect,
 * SkipConnect or Cancel. OnAttach inflates the layout and sets translated texts. It wires three
 * buttons to those results, each followed by dismiss. Last, it shows a non-cancelable AlertDialog
 * on the current top activity.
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
    public class cGarvoDorNotConnectToBolusCalc : MvxDialogFragment
    {
        private Action<eGarvoDorConnectToBolusCalcResult> moFunction;
        
        public void OnAttach(Context poContext, Action<eGarvoDorConnectToBolusCalcResult> poFunction)
        {
            base.OnAttach(poContext);
            
            AlertDialog loDialog = null;
           
            moFunction = poFunction;
            
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_GarvoDorNotConnectToBolusCalc, null);

            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            // The local names run opposite to the ids. lbBtnYesAdd holds the btnNoAdd view and
            // gets the skip text. lbBtnNoAdd holds btnYesAdd and gets the connect text. Keep the
            // text and the handler on the same variable when changing either.
            var lbMessageView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtYesAdd);
            var lbBtnYesAdd = loLayoutInflater.FindViewById<Button>(Resource.Id.btnNoAdd);
            var lbBtnNoAdd = loLayoutInflater.FindViewById<Button>(Resource.Id.btnYesAdd);
            var lbBtnCancel = loLayoutInflater.FindViewById<Button>(Resource.Id.btnCancel);

            
            lbBtnNoAdd.Text = MylifeTranslation.Msg_ConnectGarvoDor;
            lbBtnYesAdd.Text = MylifeTranslation.Msg_SkipConnectionAndWithoutIob;
            lbMessageView.Text = MylifeTranslation.Msg_GarvoDor15StateNotConnectedInBolusCalc;
            lbBtnCancel.Text = MylifeTranslation.UI_GarvodorReadoutCancel;
            // The skip button reports SkipConnect, the connect button reports Connect, and cancel
            // reports Cancel. Each calls back before dismissing.
            lbBtnYesAdd.Click += (s, args) =>
            {
                moFunction(eGarvoDorConnectToBolusCalcResult.SkipConnect);
                loDialog.Dismiss();
            };

            lbBtnNoAdd.Click += (s, args) =>
            {
                moFunction(eGarvoDorConnectToBolusCalcResult.Connect);
                loDialog.Dismiss();
            };

            lbBtnCancel.Click += (s, args) =>
            {
                moFunction(eGarvoDorConnectToBolusCalcResult.Cancel);
                loDialog.Dismiss();
            };

            // Not cancelable, so one of the three results is always chosen before the dialog
            // closes by the user's hand.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}
