/*
 * Implements the app's dialog service on Android by creating dialogs, toasts and progress dialogs
 * and turning their answer callbacks into awaitable tasks. Most *Async methods pass a matching
 * callback-style method to ShowDialogAsync. That method starts the dialog and suspends until the
 * dialog invokes the callback with the user's answer. Progress dialogs are built on the UI thread
 * of the current top activity. They are returned as IDisposable closers that dismiss them. The
 * searching-for-Garvodor dialog is kept in a field, so separate calls can open, update and close
 * the same instance.
 */
using Android.Content;
using Android.Support.V4.App;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Droid.Dialogs;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    public class cDroidDialogService : iUIDialogService
    {
        /// <summary>
        /// Shared by SearchingForGarvodor, SearchingForGarvodorClose and
        /// SearchGarvodorChangeContent; it stays null until SearchingForGarvodor first runs, and
        /// the other two check for that.
        /// </summary>
        private cSearchingForGarvodor lodialogSearchForGarvodor;

        #region private methodes

        /// <summary>
        /// Bridges a callback-style dialog method to a Task. poAction must eventually invoke the
        /// Action&lt;T&gt; it receives; the returned task completes with the value passed to that
        /// callback.
        /// </summary>
        private async Task<T> ShowDialogAsync<T, U>(Action<Action<T>, U> poAction, U poMessage)
        {
            T loResult = default(T);
            // The semaphore is used as a one-shot signal and is disposed when the method returns.
            using (var loSem = new SemaphoreSlim(1, 1))
            {
                // The semaphore is fresh, so this first wait takes its only slot (count 1 to 0)
                // without suspending.
                await loSem.WaitAsync();
                // The callback stores the answer before releasing, so loResult is set by the time
                // the second wait resumes. This holds whether the dialog calls back synchronously
                // (count back to 1 before the next wait) or later.
                poAction(pbResult =>
                {
                    loResult = pbResult;
                    loSem.Release();
                }, poMessage);
                // Suspends until the callback releases the slot; if the dialog never calls back,
                // the returned task never completes.
                await loSem.WaitAsync();
                return loResult;
            }
        }

        #endregion
        /// <summary>
        /// Uses a stock AlertDialog rather than a custom dialog class and completes a
        /// TaskCompletionSource from the button handlers instead of going through ShowDialogAsync.
        /// </summary>
        public Task<bool?> ShowSystemStyleDialogAsync(string ptMessage, string ptTitle, string ptOkButtonContent, string ptCancelButtonContent)
        {
            TaskCompletionSource<bool?> loTcs = new TaskCompletionSource<bool?>();

            // An AlertDialog needs an activity context, so the current top activity is resolved
            // here instead of using Application.Context as the custom dialogs do.
            // SetCancelable(false) means only the two buttons can close it.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity)
                                   .SetTitle(ptTitle)
                                   .SetMessage(ptMessage)
                                   .SetCancelable(false)
                                   .SetPositiveButton(ptOkButtonContent, delegate { loTcs.SetResult(true); })
                                   .SetNegativeButton(ptCancelButtonContent, delegate { loTcs.SetResult(false); });

            builder.Create().Show();

            // The task completes with true for the positive button and false for the negative one;
            // nothing in this method sets it to null.
            return loTcs.Task;
        }

        #region deletePump
        /// <summary>
        /// Callback-style form whose signature fits ShowDialogAsync's Action&lt;Action&lt;T&gt;,
        /// U&gt; parameter; the dialog receives both the answer callback and the message.
        /// </summary>
        public void DeleteDevice(Action<bool> poUserAnswer, string ptMessageText)
        {
            cDeletePumpDialog loDialog = new cDeletePumpDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, ptMessageText);
        }

        public Task<bool> DeleteDeviceAsync(string ptMessageText)
        {
            // Passes the method group DeleteDevice, so the dialog's answer becomes the task's bool
            // result.
            return this.ShowDialogAsync<bool, string>(DeleteDevice, ptMessageText);
        }
        #endregion

        #region DoYouWantToExit


        public void DoYouWantToExit(Action<bool> poUserAnswer, string ptMessageText)
        {
            var loDialog = new DoYouWantToExitDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, ptMessageText);
        }

        public Task<bool> DoYouWantToExitAsync(string ptMessageText)
        {
            return ShowDialogAsync<bool, string>(DoYouWantToExit, ptMessageText);
        }

        #endregion

        #region InfoMessage

        /// <summary>
        /// Shows the dialog with a null callback, so no answer is reported back and the caller does
        /// not wait.
        /// </summary>
        public void ShowInfoMessage(string ptMessageText)
        {

            cMessageDialog loMessageDialog = new cMessageDialog();
            loMessageDialog.OnAttach(Android.App.Application.Context, null, new cMessageDialogModel(ptMessageText, MessageDialogIcon.Info, MylifeTranslation.UI_OK, MessageButtonColor.Green));

        }

        /// <summary>
        /// Waits until the dialog invokes its callback, then returns true whatever value the dialog
        /// passed.
        /// </summary>
        public async Task<bool> ShowInfoMessageAsync(string ptMessageText)
        {
            var complSource = new TaskCompletionSource<bool>();

            cMessageDialog loMessageDialog = new cMessageDialog();
            // The lambda ignores res and completes the source with true.
            loMessageDialog.OnAttach(Android.App.Application.Context, new Action<bool>(res =>
            complSource.SetResult(true)), new cMessageDialogModel(ptMessageText, MessageDialogIcon.Info, MylifeTranslation.UI_OK, MessageButtonColor.Green));
            await complSource.Task;
            // The result is fixed at true; it only signals that the dialog was answered.
            return true;
        }

        #endregion

        #region Warning dialog message

        /// <summary>
        /// Same as ShowInfoMessage except for the warning icon; there is no awaitable form, so the
        /// caller cannot wait for it to close.
        /// </summary>
        public void ShowWarningMessage(string ptMessageText)
        {
            cMessageDialog loMessageDialog = new cMessageDialog();
            loMessageDialog.OnAttach(Android.App.Application.Context, null, new cMessageDialogModel(ptMessageText, MessageDialogIcon.Warning, MylifeTranslation.UI_OK, MessageButtonColor.Green));

        }
        #endregion

        #region Last bolus confirmation

        public Task<bool> LastBolusConfirmationAsync(cLastBolusConfirmationDialogModel pdLastBolus)
        {
            return ShowDialogAsync<bool, cLastBolusConfirmationDialogModel>(LastBolusConfirmation, pdLastBolus);
        }

        public void LastBolusConfirmation(Action<bool> poUserAnswer, cLastBolusConfirmationDialogModel poLastBolus)
        {
            cLastBolusConfirmationDialog loDialog = new cLastBolusConfirmationDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, poLastBolus);
        }
        #endregion

        #region Insert last bolus
        /// <summary>
        /// The dialog receives the message text and its bool answer becomes the task's result.
        /// </summary>
        public Task<bool> InserLastBolusAsync(string ptMessage)
        {
            return ShowDialogAsync<bool, string>(InsertLastBolus, ptMessage);
        }

        private void InsertLastBolus(Action<bool> poUserAnswer, string ptMessage)
        {
            cInserLastBolusDialog loDialog = new cInserLastBolusDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, ptMessage);

        }
        #endregion

        #region InfoPopup

        public void ShowaLogbookInfoPopup(aEventViewModel poEvent)
        {
            cLogbookInfoPopup loInfoPopup = new cLogbookInfoPopup();
            loInfoPopup.OnAttach(Android.App.Application.Context, poEvent);

        }

        #endregion

        #region Pen bolus suggestion

        /// <summary>
        /// Unlike the yes/no dialogs, the answer here is a PenUserValuesToSave object passed back
        /// by the dialog and returned as-is.
        /// </summary>
        public Task<PenUserValuesToSave> AreYouGoingToApplyBolusNowAsync(decimal pdSuggestedBolus)
        {
            return ShowDialogAsync<PenUserValuesToSave, decimal>(AreYouGoingToApplyBolusNow, pdSuggestedBolus);
        }


        private void AreYouGoingToApplyBolusNow(Action<PenUserValuesToSave> poUserAnswer, decimal pdSuggestedBolus)
        {
            cAreYouApplyingNowDialog loDialog = new cAreYouApplyingNowDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, pdSuggestedBolus);
        }

        #endregion

        #region ToastNotification

        /// <summary>
        /// Maps the app's ToastDuration to Android's ToastLength and shows the toast with the
        /// application context.
        /// </summary>
        public void ToastNotification(string ptMessage, ToastDuration peToastDuration)
        {
            Android.Widget.ToastLength leLength;

            IMvxAndroidCurrentTopActivity loMvxTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            // Only ToastDuration.Long maps to a long toast; every other value falls through to
            // Short.
            if (peToastDuration == ToastDuration.Long)
            {
                leLength = Android.Widget.ToastLength.Long;
            }
            else
            {
                leLength = Android.Widget.ToastLength.Short;
            }
            Android.Widget.Toast.MakeText(Android.App.Application.Context, ptMessage, leLength).Show();


        }
        #endregion

        #region CloudSynch

        /// <summary>
        /// Shows a blocking progress dialog with a cancel button and returns a closer that
        /// dismisses it when disposed. The caller's cancellation token source is cancelled when the
        /// button is tapped.
        /// </summary>
        public IDisposable CloudSynchDialog(CancellationTokenSource poCancellationTokenSource)
        {
            IMvxAndroidCurrentTopActivity loMvxTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            ProgressDialog pd = null;
            cDialogCloser loCloser = null;
            // Lets the calling thread block until the UI-thread lambda has built the dialog and
            // assigned loCloser.
            ManualResetEventSlim loEvent = new ManualResetEventSlim(false);

            // Views and dialogs must be created on the UI thread, so all construction happens
            // inside this lambda.
            loMvxTopActivity.Activity.RunOnUiThread(() =>
                {
                    pd = new ProgressDialog(loMvxTopActivity.Activity);

                    Android.Views.View loView = Android.Views.LayoutInflater.From(loMvxTopActivity.Activity).Inflate(Resource.Layout.progressdialog_with_cancel, null);
                    Android.Widget.Button btnCancel = loView.FindViewById<Android.Widget.Button>(Resource.Id.progressdialog_with_cancel_ButtonCancel);
                    btnCancel.Text = MylifeTranslation.UI_Cancel;
                    btnCancel.SetAllCaps(true);
                    TextView ltvCaption = loView.FindViewById<TextView>(Resource.Id.progressdialog_with_cancel_TextViewCaption);
                    ltvCaption.Text = MylifeTranslation.Msg_WaitDuringImportCloud;
                    btnCancel.Click += (send, abs) =>
                    {
                        // Skips a null source and one already cancelled, so repeated taps call
                        // Cancel at most once.
                        if ((poCancellationTokenSource != null) && (!poCancellationTokenSource.IsCancellationRequested))
                        {
                            poCancellationTokenSource.Cancel();
                        }
                    };
                    // Back button and outside touches cannot close the dialog; it goes away only
                    // when the returned closer is disposed.
                    pd.SetCancelable(false);
                    pd.SetCanceledOnTouchOutside(false);
                    pd.Show();

                    // Called after Show because a ProgressDialog installs its own layout when
                    // first shown; setting the content afterwards replaces that layout with the
                    // custom view.
                    pd.SetContentView(loView);

                    loCloser = new cDialogCloser(pd);
                    loEvent.Set();
                });

            // After this wait the lambda has finished, so loCloser is assigned when it is
            // returned.
            loEvent.Wait();
            return loCloser;
        }
        #endregion

        #region PDF Export

        /// <summary>
        /// Same build-on-UI-thread-then-wait pattern as CloudSynchDialog, with a message-only
        /// layout and no cancel button.
        /// </summary>
        public IDisposable PDFExportWaitingDialog()
        {
            IMvxAndroidCurrentTopActivity loMvxTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            ProgressDialog pd = null;
            cDialogCloser loCloser = null;
            ManualResetEventSlim loEvent = new ManualResetEventSlim(false);

            loMvxTopActivity.Activity.RunOnUiThread(() =>
            {
                pd = new ProgressDialog(loMvxTopActivity.Activity);
                Android.Views.View loView = Android.Views.LayoutInflater.From(loMvxTopActivity.Activity).Inflate(Resource.Layout.dialog_pdf_progress, null);
                TextView ltMsg = loView.FindViewById<TextView>(Resource.Id.DialogPdfProgress_TextView_Message);
                ltMsg.Text = MylifeTranslation.UI_PleaseWaitDuringPDFExport;
                pd.SetCancelable(false);
                pd.SetCanceledOnTouchOutside(false);
                pd.Show();

                pd.SetContentView(loView);

                loCloser = new cDialogCloser(pd);
                loEvent.Set();
            });

            loEvent.Wait();
            return loCloser;
        }

        #endregion


        #region Profile

        public void SelectProfile(Action<bool> poUserAnswer, cSelectProfileModel ptMessageText)
        {
            cSelectProfileDialog loDialog = new cSelectProfileDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, ptMessageText);
        }

        public Task<bool> SelectProfileAsync(cSelectProfileModel poProfile)
        {
            return ShowDialogAsync<bool, cSelectProfileModel>(SelectProfile, poProfile);
        }

        /// <summary>
        /// Unlike the other callback-style methods, this one builds the dialog inside RunOnUiThread
        /// on the top activity. ShowDialogAsync still waits for the callback, so the async form
        /// works the same way.
        /// </summary>
        public void cChoosePatientForGarvoDorDialog(Action<cAppProfile> poUserAnswer, cChoosePatientForGarvoDorModel poModel)
        {
            Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity.RunOnUiThread(() =>
            {
                var pbDialog = new cChoosePatientForGarvoDorDialog();
                pbDialog.OnAttach(Android.App.Application.Context, poUserAnswer, poModel);
            });

        }

        public Task<cAppProfile> cChoosePatientForGarvoDorDialogAsync(cChoosePatientForGarvoDorModel poModel)
        {
            // The dialog's callback supplies a cAppProfile, which becomes the task's result.
            return this.ShowDialogAsync<cAppProfile, cChoosePatientForGarvoDorModel>(cChoosePatientForGarvoDorDialog, poModel);
        }

        #endregion

        #region DoYouWantToCalculateNewBolus

        public Task<bool> DoYouWantToCalculateNewBolusAsync(decimal pdOldSuggestedBolus)
        {
            return ShowDialogAsync<bool, decimal>(DoYouWantToCalculateNewBolus, pdOldSuggestedBolus);
        }

        private void DoYouWantToCalculateNewBolus(Action<bool> poUserAnswer, decimal pdOldSuggestedBolus)
        {
            cDoYouWantToReCalculateBolus loDialog = new cDoYouWantToReCalculateBolus();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, pdOldSuggestedBolus);

        }
        #endregion

        #region DeleteProfile

        public void DeleteProfile(Action<bool> poUserAnswer, cSelectProfileModel poProfile)
        {
            cDeleteProfileDialog loDialog = new cDeleteProfileDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, poProfile);
        }


        public Task<bool> DeleteProfileAsync(cSelectProfileModel poProfile)
        {
            return ShowDialogAsync<bool, cSelectProfileModel>(DeleteProfile, poProfile);
        }
        #endregion

        #region MessageDialog
        public Task<bool> MessageDialogAsync(cMessageDialogModel poModel)
        {
            return ShowDialogAsync<bool, cMessageDialogModel>(MessageDialog, poModel);
        }

        private void MessageDialog(Action<bool> poUserAnswer, cMessageDialogModel poModel)
        {
            var loDialog = new cMessageDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer, poModel);
        }
        #endregion

        #region Add Garvodor

        /// <summary>
        /// The dialog takes no input, but ShowDialogAsync requires a message argument, so null is
        /// passed as a placeholder and ignored.
        /// </summary>
        public Task<bool> DoYouWantToAddGarvodorAsync()
        {
            return ShowDialogAsync<bool, object>(DoYouWantToAddGarvodor, null);
        }
        private void DoYouWantToAddGarvodor(Action<bool> poUserAnswer, object dummy)
        {
            cAddGarvodorDialog loDialog = new cAddGarvodorDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);
        }
        #endregion

        #region BolusCalculatorDisabled

        public Task<bool> BolusCalculatorDisabledDialogAsync()
        {
            return ShowDialogAsync<bool, object>(BolusCalculatorDisabledDialog, null);
        }
        private void BolusCalculatorDisabledDialog(Action<bool> poUserAnswer, object dummy)
        {
            cBolusCalculatorDisabledDialog loDialog = new cBolusCalculatorDisabledDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);
        }
        #endregion

        #region ChooseOnlineOrLocalProfileToKeep

        public Task<ChooseOnlineOrLocalProfileToKeep> ChooseOnlineOrLocalProfileToKeepAsync()
        {
            // The same null-placeholder pattern is used here and by every parameterless *Async
            // dialog below.
            return ShowDialogAsync<ChooseOnlineOrLocalProfileToKeep, object>(ChooseOnlineOrLocalProfileToKeep, null);
        }
        private void ChooseOnlineOrLocalProfileToKeep(Action<ChooseOnlineOrLocalProfileToKeep> poUserAnswer, object dummy)
        {
            cChooseOnlineOrLocalProfileToKeepDialog loDialog = new cChooseOnlineOrLocalProfileToKeepDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);
        }
        #endregion
        #region ChooseRateApp

        public Task<ChooseRateApp> ChooseRateAppAsync()
        {
            return ShowDialogAsync<ChooseRateApp, object>(ChooseRateApp, null);
        }
        private void ChooseRateApp(Action<ChooseRateApp> poUserAnswer, object dummy)
        {
            var loDialog = new cRateAppDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);
        }
        #endregion

        #region Not logged in options

        /// <summary>
        /// The public method and the private one share a name. The method-group conversion in the
        /// body picks the private overload, because only it matches
        /// Action&lt;Action&lt;eNotLoggedInOptions&gt;, object&gt;.
        /// </summary>
        public Task<eNotLoggedInOptions> cNotLoggedInOptionsDialog()
        {
            return ShowDialogAsync<eNotLoggedInOptions, object>(cNotLoggedInOptionsDialog, null);
        }
        private void cNotLoggedInOptionsDialog(Action<eNotLoggedInOptions> poUserAnswer, object dummy)
        {
            var loDialog = new cNotLoggedInOptionsDialog();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);
        }
        #endregion

        #region DoYouWantToReadoutGarvodor
        public Task<eWantToReadoutGarvodorAction> DoYouWantToReadoutGarvodorAsync()
        {
            return ShowDialogAsync<eWantToReadoutGarvodorAction, object>(DoYouWantToReadoutGarvodor, null);
        }
        private void DoYouWantToReadoutGarvodor(Action<eWantToReadoutGarvodorAction> poUserAnswer, object pbDummyObject)
        {
            cDoYouWantToReadoutGarvodorAsync loDialog = new cDoYouWantToReadoutGarvodorAsync();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);

        }
        #endregion

        #region GarvoDorNotConnectedToBolusCalc
        public Task<eGarvoDorConnectToBolusCalcResult> GarvoDorNotConnectedToBolusCalcAsync()
        {
            return ShowDialogAsync<eGarvoDorConnectToBolusCalcResult, object>(GarvoDorNotConnectedToBolusCalc, null);
        }
        private void GarvoDorNotConnectedToBolusCalc(Action<eGarvoDorConnectToBolusCalcResult> poUserAnswer, object pbDummyObject)
        {
            cGarvoDorNotConnectToBolusCalc loDialog = new cGarvoDorNotConnectToBolusCalc();
            loDialog.OnAttach(Android.App.Application.Context, poUserAnswer);

        }
        #endregion

        #region SearchingForGarvodor
        /// <summary>
        /// Opens the dialog and keeps it in the field so later calls can change or close it. The
        /// 200 ms delay means awaiting callers resume only after that pause.
        /// </summary>
        public async Task SearchingForGarvodor()
        {
            lodialogSearchForGarvodor = new cSearchingForGarvodor();
            lodialogSearchForGarvodor.OnAttach(Android.App.Application.Context);

            await Task.Delay(200);
        }
        /// <summary>
        /// Does nothing to the dialog if it was never opened. The field is not cleared here, and
        /// awaiting callers are held for 2000 ms.
        /// </summary>
        public async Task SearchingForGarvodorClose()
        {
            if (lodialogSearchForGarvodor != null)
            {
                lodialogSearchForGarvodor.Close();
            }

            await Task.Delay(2000);
        }

        /// <summary>
        /// Updates the open dialog's title and text, or does nothing if none was opened; callers
        /// are held 2000 ms afterwards.
        /// </summary>
        public async Task SearchGarvodorChangeContent(string ptTitle, string ptText)
        {
            if (lodialogSearchForGarvodor != null)
            {
                lodialogSearchForGarvodor.ChangeDialogContent(ptTitle, ptText);
            }

            await Task.Delay(2000);
        }

        #endregion

        #region DevicesBLEList
        /// <summary>
        /// The dialog reports the chosen entry as a string, which DevicesBLEListAsync returns.
        /// </summary>
        public void DevicesBLEList(Action<string> poUserAnswer, List<string> poDevicesList)
        {
            cDevicesListDialog loDialog = new cDevicesListDialog();
            loDialog.OnAttach(Application.Context, poUserAnswer, poDevicesList);
        }
        public Task<string> DevicesBLEListAsync(List<string> poDevicesList)
        {
            return ShowDialogAsync<string, List<string>>(DevicesBLEList, poDevicesList);
        }
        #endregion

        #region ImportFromGarvodor
        /// <summary>
        /// The dialog's lifetime is fixed rather than tied to any import work: it is shown, kept
        /// for 3000 ms, then closed by this method.
        /// </summary>
        public async Task ImportFromGarvodor()
        {
            var lodialog = new cImportFromGarvodor();
            lodialog.OnAttach(Application.Context);

            await Task.Delay(3000);

            lodialog.Close();
        }
        #endregion

        #region ResetPasswortConfirmationDialog

        public Task<bool> ResetPasswortConfirmationDialogAsync(string ptPassword)
        {
            return ShowDialogAsync<bool, string>(ResetPasswordConfirmationDialog, ptPassword);
        }
        private void ResetPasswordConfirmationDialog(Action<bool> poUserAnswer, string ptPassword)
        {
            ResetPasswortConfirmationDialog loDialog = new ResetPasswortConfirmationDialog();
            loDialog.OnAttach(Application.Context, poUserAnswer, ptPassword);
        }
        #endregion

        #region Enable bluetooth dialog

        /// <summary>
        /// Reuses the generic message dialog with a question icon and Yes/No buttons; the task's
        /// bool is whatever cMessageDialog reports for the pressed button.
        /// </summary>
        public Task<bool> EnableBluetoothAsync()
        {
            string ltMessage = MylifeTranslation.UI_EnableBluetooth;
            return ShowDialogAsync<bool, string>(EnableBluetoothDialog,  ltMessage);
        }
        private void EnableBluetoothDialog(Action<bool> poUserAnswer, string ptMessage)
        {
            var loModel = new cMessageDialogModel(ptMessage,  MessageDialogIcon.QuestionMark, MylifeTranslation.UI_Yes, MessageButtonColor.Green, MylifeTranslation.UI_No, MessageButtonColor.Green);
            cMessageDialog loDialog = new cMessageDialog();
            loDialog.OnAttach(Application.Context, poUserAnswer, loModel);
        }
        #endregion

        /// <summary>
        /// Wraps a shown dialog so that callers can close it with Dispose or a using block.
        /// </summary>
        private class cDialogCloser : IDisposable
        {
            private IDialogInterface moDialog;
            public cDialogCloser(IDialogInterface poDialog)
            {
                moDialog = poDialog;
            }
            /// <summary>
            /// Dismisses the dialog if the closer is collected without being disposed.
            /// </summary>
            ~cDialogCloser()
            {
                Dispose();
            }

            public void Dispose()
            {
                // Any exception from Dismiss or Dispose is swallowed, so disposing more than once,
                // including through the finalizer after an explicit Dispose, does not throw.
                try
                {
                    moDialog.Dismiss();
                    moDialog.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object, which a managed type must do to implement a Java interface
    /// such as IDialogInterfaceOnClickListener. It keeps the object passed to its constructor, and
    /// its OnClick takes no action.
    /// </summary>
    class listerner : Java.Lang.Object, IDialogInterfaceOnClickListener
    {
        private object moCancelToken;
        public listerner(object poCancelTokken)
        {
            moCancelToken = poCancelTokken;
        }
        public void OnClick(IDialogInterface dialog, int which)
        {
        }
    }
}
