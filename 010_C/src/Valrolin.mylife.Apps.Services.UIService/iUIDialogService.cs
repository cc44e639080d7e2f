using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Several dialogs exist in two forms: a void method that reports the answer only through an
    /// Action&lt;Boolean&gt; callback, and an async method returning Task&lt;Boolean&gt;. With the
    /// void form the answer is available only inside the callback. Dialogs that return IDisposable
    /// (cloud sync and PDF export waiting) leave disposal to the caller. Dispose them in a using
    /// statement or finally block so a failed sync or export still closes them. The Garvodor search
    /// dialog is driven by three separate calls to show it, change its content and close it, so
    /// every SearchingForGarvodor needs a matching SearchingForGarvodorClose. ShowWarningMessage
    /// and ToastNotification return nothing to await.
    /// </summary>
    public interface iUIDialogService
    {
        /// <summary>
        /// Shows a dialog when GarvoDor is not connected to bolus calculator
        /// </summary>
        Task<eGarvoDorConnectToBolusCalcResult> GarvoDorNotConnectedToBolusCalcAsync();

        /// <summary>
        /// Do you want to delete the device? dialog
        /// </summary>
        /// <param name="poUserAnswer">user's answer</param>
        void DeleteDevice(Action<Boolean> poUserAnswer, string ptMessageText);

        /// <summary>
        /// Do you want to delete the device? async dialog
        /// </summary>
        /// <returns>true or false</returns>
        Task<Boolean> DeleteDeviceAsync(string ptMessageText);

        /// <summary>
        /// Do you want to exit dialog
        /// </summary>
        /// <param name="poUserAnswer">user's answer</param>
        void DoYouWantToExit(Action<Boolean> poUserAnswer, string ptMessageText);

        /// <summary>
        /// Do you want to exit async dialog
        /// </summary>
        /// <returns>true or false</returns>
        Task<Boolean> DoYouWantToExitAsync(string ptMessageText);

        /// <summary>
        /// Info message dialog
        /// </summary>
        /// <param name="ptMessageText">the message text</param>
        void ShowInfoMessage(string ptMessageText);

        /// <summary>
        /// Info message async dialog
        /// </summary>
        /// <returns>allways true</returns>
        Task<Boolean> ShowInfoMessageAsync(string ptMessageText);

        /// <summary>
        /// Warning message dialog
        /// </summary>
        /// <param name="ptMessageText">the message text</param>
        void ShowWarningMessage(string ptMessageText);

        /// <summary>
        /// Shows the last bolus confirmation dialog.
        /// </summary>
        /// <param name="pdLastBolus"></param>
        /// <returns></returns>
        Task<Boolean> LastBolusConfirmationAsync(cLastBolusConfirmationDialogModel pdLastBolus);

        /// <summary>
        /// Shows the ask for inserting last bolus dialog.
        /// </summary>
        /// <param name="ptMessage"></param>
        /// <returns></returns>
        Task<Boolean> InserLastBolusAsync(string ptMessage);

        /// <summary>
        /// Shows the usual ask for enabling bluetooth dialog.
        /// </summary>
        /// <returns></returns>
        Task<Boolean> EnableBluetoothAsync();

        /// <summary>
        /// Are you sure you are going to apply a bolus?
        /// </summary>
        /// <returns></returns>
        Task<PenUserValuesToSave> AreYouGoingToApplyBolusNowAsync(decimal pdSuggestedBolus);

        /// <summary>
        /// Shows a android toast notification.
        /// </summary>
        /// <param name="ptMessage"></param>
        /// <param name="peToastDuration"></param>
        void ToastNotification(string ptMessage, ToastDuration peToastDuration = ToastDuration.Short);

        /// <summary>
        /// Lets the user choose the profile for the GarvoDor.
        /// </summary>
        /// <returns></returns>
        Task<cAppProfile> cChoosePatientForGarvoDorDialogAsync(cChoosePatientForGarvoDorModel poModel);

        /// <summary>
        /// Shows the Cloud Sync dialog. The Dispose function must be called after synching is completed to release the resources and close the dialog.
        /// </summary>
        /// <param name="poCancellationTokenSource">The cancellation token source.</param>
        /// <returns></returns>
        IDisposable CloudSynchDialog(System.Threading.CancellationTokenSource poCancellationTokenSource);

        /// <summary>
        /// Selects the profile.
        /// </summary>
        /// <param name="poProfile">The po profile.</param>
        /// <returns></returns>
        Task<Boolean> SelectProfileAsync(cSelectProfileModel poProfile);

        /// <summary>
        /// Dos you want to calculate a new bolus?
        /// </summary>
        /// <param name="pdOldSuggestedBolus">bolus</param>
        /// <returns></returns>
        Task<Boolean> DoYouWantToCalculateNewBolusAsync(decimal pdOldSuggestedBolus);

        /// <summary>
        /// PDFs the export waiting dialog.
        /// </summary>
        /// <returns></returns>
        IDisposable PDFExportWaitingDialog();

        /// <summary>
        /// Dos you want to readout garvodor? async
        /// </summary>
        /// <returns>YES, NO, CANCEL</returns>
        Task<eWantToReadoutGarvodorAction> DoYouWantToReadoutGarvodorAsync();

        /// <summary>
        /// Searchings for garvodor.
        /// </summary>
        /// <returns></returns>
        Task SearchingForGarvodor();

        /// <summary>
        /// Searches the garvodor change content.
        /// </summary>
        /// <param name="ptTitle">The title.</param>
        /// <param name="ptText">The text.</param>
        /// <returns></returns>
        Task SearchGarvodorChangeContent(string ptTitle, string ptText);

        /// <summary>
        /// Searchings for garvodor close.
        /// </summary>
        /// <returns></returns>
        Task SearchingForGarvodorClose();

        /// <summary>
        /// Devices the BLE list async.
        /// Will take the given string list and show them in a Select item dialog.
        /// </summary>
        /// <param name="poDevicesList">The po devices list.</param>
        /// <returns>returns the selected item or null</returns>
        Task<String> DevicesBLEListAsync(List<String> poDevicesList);

        /// <summary>
        /// Imports the From garvodor.
        /// </summary>
        /// <returns></returns>
        Task ImportFromGarvodor();

        /// <summary>
        /// Deletes the profile async.
        /// </summary>
        /// <param name="poProfile">The po profile.</param>
        /// <returns></returns>
        Task<Boolean> DeleteProfileAsync(cSelectProfileModel poProfile);

        /// <summary>
        /// Generic dialog whose entire content comes from cMessageDialogModel. The bool result is
        /// the only outcome the caller gets back.
        /// </summary>
        Task<bool> MessageDialogAsync(cMessageDialogModel poModel);

        /// <summary>
        /// Yes or no only. Unlike DoYouWantToReadoutGarvodorAsync there is no cancel result, so any
        /// dismissal ends up as one of the two Boolean values.
        /// </summary>
        Task<Boolean> DoYouWantToAddGarvodorAsync();

        /// <summary>
        /// Bolus command button is disabled if the bolus calculator is disabled.
        /// </summary>
        /// <returns></returns>
        Task<Boolean> BolusCalculatorDisabledDialogAsync();

        /// <summary>
        /// Overwrites the online or local profile dialog
        /// </summary>
        /// <returns></returns>
        Task<ChooseOnlineOrLocalProfileToKeep> ChooseOnlineOrLocalProfileToKeepAsync();

        /// <summary>
        /// Choose to rate app or not rate app.
        /// </summary>
        /// <returns>Positive -> rate app, Negative -> do not rate app</returns>
        Task<ChooseRateApp> ChooseRateAppAsync();

        /// <summary>
        /// Shows the reset passwort dialog.
        /// </summary>
        /// <returns></returns>
        Task<Boolean> ResetPasswortConfirmationDialogAsync(string ptPassword);

        /// <summary>
        /// Displays the 'not logged in' options dialog.
        /// </summary>
        Task<eNotLoggedInOptions> cNotLoggedInOptionsDialog();
    }
}
