/*
 * Reads data from a Bluetooth insulin-style pump on Android. It checks that Bluetooth is on, looks
 * up the patient's active device, runs a cMobileAppDeviceImportAPI import and turns the outcome
 * into a toast or an info message. BackgroundPumpReading and StartReading share state: the
 * background read stores its result in moImportResult and sets moManualResetEventPump in its
 * finally block. When StartReading does not start its own import, it waits on that event and
 * reuses the stored result. Other members handle device discovery with serial-number conversion,
 * picking an importer by pump version, duplicate-pump checks across patients, time dialogs and
 * disconnecting.
 */
using Android.Bluetooth;
using Android.Runtime;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15;
using Valrolin.mylife.Apps.UI.Droid.Views;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    public class cGarvodorImportService : iGarvodorImportService
    {
        #region Constructor

        /// <summary>
        /// The services are kept in fields for the lifetime of the instance, and system details are
        /// logged once per instance.
        /// </summary>
        public cGarvodorImportService(
            iStorageService poStorageService,
            iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
            iUIPatientService poUIPatientService,
            iUIDialogService poUIDialogService,
            iDeviceListHolderService poDeviceListHolderService)
        {
            // Captures whichever activity is on top when the service is built; that activity is
            // later handed to cDiscoverGarvoDor and to the importers.
            var loService = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            moActivity = loService.Activity;
            moStorageService = poStorageService;
            moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
            moUIPatientService = poUIPatientService;
            moUIDialogService = poUIDialogService;
            WriteLogInfoAboutSystem();
        }

        #endregion Constructor

        #region Implementation of iGarvodorImportService

        /// <summary>
        /// Returns true only when the import result is Success. The searching dialog opened here is
        /// closed in the finally block, so it also closes on early returns and exceptions.
        /// </summary>
        public async Task<bool> StartReading(Guid poPatientId)
        {
            cTutorialView.WriteLogFile("StartReading Pump  Start", "\n\n **DateTime = " + DateTime.Now + "\n\n", "pump_log.txt");
            await moUIDialogService.SearchingForGarvodor();
            // The static helper flag is set on every foreground read; BackgroundPumpReading does
            // not touch it.
            cDeviceImportHelper.mbNeedExceededTimeActionDialog = true;
            bool lbImportResult = false;
            // If the patient type is not a pump type, this ImportNotCompleted default is never
            // replaced, and the not-completed message is shown.
            var loImportResult = new cImportResult(eImportResult.ImportNotCompleted);
            try
            {
                // When Bluetooth is unsupported or the user declines to enable it, the method
                // returns false below without any message, though the finally block still closes
                // the dialog.
                var loEnableBluetoothResult = await EnableBluetooth();
                cTutorialView.WriteLogFile("StartReading ", " EnableBluetoothResult: " + loEnableBluetoothResult.ToString(), "pump_log.txt");

                if (loEnableBluetoothResult == eEnableBluetoothResult.Success)
                {
                    // The work runs on a thread-pool thread, so the blocking Wait further down
                    // holds that thread and not the caller's.
                    await Task.Run(async () =>
                    {
                        var loService = Mvx.Resolve<iUIPatientService>();
                        cPatientType loType = await loService.GetPatientType(poPatientId);
                        cPatientDevice loActiveDevice = await loService.GetActiveDevice(poPatientId);
                        eGarvoDorVersion loPumpVersion = loActiveDevice.Version;

                        if (loType.IsGarvodor)
                        {
                            eConnectionState loConnectionState = moGarvoDorConnectionStateService.GetConnectionState().Item1;
                            cTutorialView.WriteLogFile("PumpVersion: ", loPumpVersion.ToString(), "pump_log.txt");
                            cTutorialView.WriteLogFile("StartReading ", "SerialNumber = " + loActiveDevice.SerialNumber, "pump_log.txt");

                            // A fresh import starts when the pump connected less than five minutes
                            // ago or is version 1.0; otherwise the result of the background read
                            // is used.
                            if (loConnectionState == eConnectionState.ConnectedLessThan5Min || loPumpVersion == eGarvoDorVersion.GarvoDor_10)
                            {
                                var MobileAppDeviceImportAPIV1 = new cMobileAppDeviceImportAPI(this, moStorageService);
                                MobileAppDeviceImportAPIV1.ImportStateChangedEvent += ChangeDialog;
                                loImportResult = await MobileAppDeviceImportAPIV1.ExecuteImportProcedure(poPatientId);
                            }
                            else
                            {
                                // Blocks until BackgroundPumpReading reaches its finally and calls
                                // Set. The event is never reset here. Once it has been set, later
                                // waits return at once with whatever result was last stored.
                                moManualResetEventPump.Wait();
                                loImportResult = moImportResult;
                            }
                        }
                    });
                }
                else
                {
                    return lbImportResult;
                }

                // Results not handled by the switch, such as ImportNotCompleted, keep this message
                // and leave the return value false.
                string lsMessage = MylifeTranslation.UI_GarvodorImportNotCompleted;
                switch (loImportResult.ImportResult)
                {
                    case eImportResult.Success:
                        lsMessage = MylifeTranslation.UI_GarvodorImportSuccess;
                        lbImportResult = true;
                        moGarvoDorConnectionStateService.DoNotConnectPump = false;
                        break;

                    // BluetoothOff returns false with no message and skips the closing log entry,
                    // while the finally block still closes the dialog.
                    case eImportResult.BluetoothOff:
                        lbImportResult = false;
                        return lbImportResult;

                    case eImportResult.GarvoDorConnectionError:
                        lbImportResult = false;
                        lsMessage = MylifeTranslation.UI_GarvoDorConnectionError;
                        break;

                    case eImportResult.RunBolusPumpVersionError:
                        lbImportResult = false;
                        lsMessage = MylifeTranslation.UI_ImportRunBolusPumpVersionError;
                        break;
                }

                // Success gets a short toast, while every failure path reaching here gets an info
                // message.
                if (lbImportResult)
                {
                    moUIDialogService.ToastNotification(lsMessage);
                }
                else
                {
                    moUIDialogService.ShowInfoMessage(lsMessage);
                }
            }
            finally
            {
                await moUIDialogService.SearchingForGarvodorClose();
            }

            // This summary is logged only when neither early return was taken.
            string lsLogInfo = ("IsConnected =" + loImportResult.IsConnected);
            lsLogInfo += (" ImportResult =" + loImportResult.ImportResult);
            lsLogInfo += (" TimeDifferenceInSeconds =" + loImportResult.TimeDifferenceInSeconds);
            lsLogInfo += (" GarvodorVersion =" + loImportResult.GarvodorVersion);

            cTutorialView.WriteLogFile("StartReading  Pump Ende", "\n\n loImportResult = " + lsLogInfo + "\n\n", "pump_log.txt");
            return lbImportResult;
        }

        /// <summary>
        /// Starts each run with a fresh unsignalled event and an ImportNotCompleted result, so a
        /// StartReading that waits from now on gets this run's outcome. The finally block signals
        /// the event even if the import throws.
        /// </summary>
        public async Task<cImportResult> BackgroundPumpReading(Guid poPatientId)
        {
            cTutorialView.WriteLogFile
                ("BackgroundPumpReading  Start", "\n\n** DateTime = " + DateTime.Now + "\n\n", "pump_log.txt");
            moManualResetEventPump = new System.Threading.ManualResetEventSlim(false);
            moImportResult = new cImportResult(eImportResult.ImportNotCompleted);
            cTutorialView.WriteLogFile("BackgroundPumpReading", "IsBluetoothEnabled = " + IsBluetoothEnabled().ToString(), "pump_log.txt");

            try
            {
            if (IsBluetoothEnabled())
            {
                var loService = Mvx.Resolve<iUIPatientService>();
                var loType = await loService.GetPatientType(poPatientId);
                cPatientDevice loActiveDevice = await loService.GetActiveDevice(poPatientId);
                eGarvoDorVersion loPumpVersion = loActiveDevice.Version;
                cTutorialView.WriteLogFile("BackgroundPumpReading", "PumpVersion = " + loPumpVersion, "pump_log.txt");
                cTutorialView.WriteLogFile("BackgroundPumpReading", "SerialNumber = " + loActiveDevice.SerialNumber, "pump_log.txt");

                // For a patient type that is not a pump, the result stays ImportNotCompleted and
                // DoNotConnectPump is left unchanged.
                if (loType.IsGarvodor)
                {
                    var loMobileAppDeviceImportAPI = new cMobileAppDeviceImportAPI(this, moStorageService);
                    loMobileAppDeviceImportAPI.ImportStateChangedEvent += ChangeDialog;
                    moImportResult = await loMobileAppDeviceImportAPI.ExecuteImportProcedure(poPatientId);

                    // Any outcome other than Success sets DoNotConnectPump; a disabled Bluetooth
                    // adapter sets it in the else branch below as well.
                    if (moImportResult.ImportResult != eImportResult.Success)
                    {
                        moGarvoDorConnectionStateService.DoNotConnectPump = true;
                    }
                }
            }
            else
            {
                moGarvoDorConnectionStateService.DoNotConnectPump = true;
            }
            }
            finally
            {
                moManualResetEventPump.Set();
            }
            string lsLogInfo = ("IsConnected =" + moImportResult.IsConnected);
            lsLogInfo += (" ImportResult =" + moImportResult.ImportResult);
            lsLogInfo += (" TimeDifferenceInSeconds =" + moImportResult.TimeDifferenceInSeconds);

            cTutorialView.WriteLogFile("BackgroundPumpReading  Ende", "\n\n moImportResult = " + lsLogInfo + "\n\n", "pump_log.txt");

            // Returns the shared field, which a waiting StartReading also reads.
            return moImportResult;
        }

        /// <summary>
        /// Compares exact runtime types, so subclasses of cMobileAppDeviceImportAPI are ignored.
        /// Only the ReadingData state changes the searching dialog, swapping its title and text.
        /// </summary>
        private void ChangeDialog(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(cMobileAppDeviceImportAPI))
            {
                var loState = ((cMobileAppDeviceImportAPI)sender).CurrentImportState;
                if (loState == eImportState.ReadingData)
                {
                    string lsTitle = MylifeTranslation.UI_ReadDataGarvodorTitle;
                    string lsSubText = MylifeTranslation.UI_ReadDataGarvodorText;
                    moUIDialogService.SearchGarvodorChangeContent(lsTitle, lsSubText);
                }
            }
        }

        /// <summary>
        /// For input starting with that prefix, the part after the first nine characters is read as
        /// hex and added to 10000000. For example, "EC:2A:F0:00:01:0A" gives "00010A", which is
        /// 266, so the method returns "10000266". Null gives null.
        /// </summary>
        private string ConvertSerialNumber(string ptDeviceSerialNumber)
        {
            if (ptDeviceSerialNumber == null)
            {
                return null;
            }

            if (ptDeviceSerialNumber.StartsWith("EC:2A:F0"))
            {
                string lsConvertedPart = ptDeviceSerialNumber.Substring(9).Replace(":", "");
                int liResult;
                // If the remainder is not valid hex, the original string is returned unchanged by
                // the last line.
                if (int.TryParse(lsConvertedPart, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out liResult))
                {
                    int liNewConvert = 10000000 + liResult;
                    string lsResult = liNewConvert.ToString();
                    return lsResult;
                }
            }

            return ptDeviceSerialNumber;
        }

        /// <summary>
        /// Each discovered serial is passed through ConvertSerialNumber; a null discovery result
        /// gives null instead of an empty list.
        /// </summary>
        public async Task<List<string>> DiscoverDevices(Guid poPatientId)
        {
            var loDiscoverDevicesResult = await new cDiscoverGarvoDor(moActivity, moGarvoDorConnectionStateService, poPatientId).DiscoverDevices();

            return loDiscoverDevicesResult?.Select(ltSN => ConvertSerialNumber(ltSN))?.ToList();
        }

        /// <summary>
        /// A missing adapter gives BluetoothNotSupported, and an adapter that is already on gives
        /// Success. Otherwise the user is asked first: agreeing turns the adapter on, and declining
        /// gives BluetoothDenied.
        /// </summary>
        public async Task<eEnableBluetoothResult> EnableBluetooth()
        {
            BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            if (bluetoothAdapter == null)
            {
                Console.WriteLine("then Bluetooth is not supported");
                return eEnableBluetoothResult.BluetoothNotSupported;
            }
            else
            {
                if (!bluetoothAdapter.IsEnabled)
                {
                    var loResult = await moUIDialogService.EnableBluetoothAsync();
                    if (loResult)
                    {
                        // After Enable is requested, the loop spins until the adapter reports
                        // enabled, so Success is returned only once IsEnabled is true.
                        bluetoothAdapter.Enable();
                        do
                        {
                        } while (!bluetoothAdapter.IsEnabled);
                        return eEnableBluetoothResult.Success;
                    }
                }
                else
                {
                    return eEnableBluetoothResult.Success;
                }
                return eEnableBluetoothResult.BluetoothDenied;
            }
        }

        /// <summary>
        /// Unlike EnableBluetooth, this never prompts the user; a device without an adapter counts
        /// as disabled.
        /// </summary>
        private bool IsBluetoothEnabled()
        {
            BluetoothAdapter bluetoothAdapter = null;
            bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            if (bluetoothAdapter == null)
            {
                return false;
            }
            else
            {
                return bluetoothAdapter.IsEnabled;
            }
        }

        /// <summary>
        /// Returns null when the active device is not a pump. Version 1.0 gets the V11 importer,
        /// and every other version gets the V15 importer. Both importers receive empty callbacks.
        /// </summary>
        public async Task<cDeviceImporter> GetDeviceImporter(Guid poPatientId)
        {
            var loService = await moUIPatientService.GetActiveDevice(poPatientId);
            if (loService.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR)
            {
                if (loService.Version == eGarvoDorVersion.GarvoDor_10)
                {
                    return new cGarvoDorImporterV11(moActivity, poPatientId, loService.SerialNumber, loService.VersionDetailled, moStorageService, moGarvoDorConnectionStateService, t => { }, t => { });
                }
                return new cGarvoDorImporterV15(moActivity, poPatientId, loService.SerialNumber, loService.VersionDetailled, moStorageService, moGarvoDorConnectionStateService, t => { }, t => { });
            }
            return null;
        }

        /// <summary>
        /// Returns false and shows a warning as soon as any other patient has a device with the
        /// same serial. The current patient's own devices are skipped, so selecting a pump they
        /// already own passes. The serial comparison is ordinal and case-sensitive.
        /// </summary>
        public async Task<bool> CheckPatientsForPump(string psSelectedSerienNumber, Guid poCurentPatientid)
        {
            var loPatientIds = await moUIPatientService.GetPatientIds();
            foreach (var loPatientId in loPatientIds)
            {
                var loDevicesFromService = await moUIPatientService.GetDevices(loPatientId);
                foreach (var loDevice in loDevicesFromService)
                {
                    if (loDevice.SerialNumber.Equals(psSelectedSerienNumber) && poCurentPatientid != loPatientId)
                    {
                        var loPatient = await moUIPatientService.GetPatient(loPatientId);
                        Console.WriteLine("Pump -> Profile " + loPatient.LastName);
                        moUIDialogService.ShowWarningMessage(MylifeTranslation.Msg_GarvodorAlreadyExists);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows a question dialog with an import button and a cancel button, both grey, and
        /// returns the dialog's boolean answer.
        /// </summary>
        public async Task<bool> ExceededTimeUserActionDialog()
        {
            string lsMessage = string.Format(MylifeTranslation.Msg_GarvodorTimeWarning);
            var loDialogModel = new cMessageDialogModel(lsMessage, MessageDialogIcon.QuestionMark, MylifeTranslation.UI_TimeExceededImport, MessageButtonColor.Grey, MylifeTranslation.UI_TimeExceededCancel, MessageButtonColor.Grey);
            var loResult = await moUIDialogService.MessageDialogAsync(loDialogModel);
            return loResult;
        }

        /// <summary>
        /// Returns null in two cases: silently when Bluetooth cannot be enabled, or with a
        /// connection-error warning when the version could not be read.
        /// </summary>
        public async Task<string> GetGarvoDorVersion(string ptSerialNumber, Guid poPatientId)
        {
            var loResult = await EnableBluetooth();
            cTutorialView.WriteLogFile("StartReading ", " EnableBluetoothResult: " + loResult.ToString(), "pump_log.txt");
            if (loResult != eEnableBluetoothResult.Success)
            {
                return null;
            }

            var lsVersion = await new cDiscoverGarvoDor(moActivity, moGarvoDorConnectionStateService, poPatientId).GetGarvoDorVersion(ptSerialNumber);
            if (lsVersion == null)
            {
                moUIDialogService.ShowWarningMessage(MylifeTranslation.UI_GarvoDorConnectionError);
            }

            return lsVersion;
        }

        /// <summary>
        /// Reads the V15 BLE singleton and returns false when no instance exists yet.
        /// </summary>
        public bool IsGarvoDorConnected15()
        {
            cGarvoDorBleV15 loBleV15 = cGarvoDorBleV15.moInstance;
            return loBleV15 != null && loBleV15.IsGarvoDorConnected();
        }

        public async Task ShowWarningTimeDialog()
        {
            string lsMessage = string.Format(MylifeTranslation.Msg_GarvodorTimeError);
            await moUIDialogService.MessageDialogAsync(new cMessageDialogModel(lsMessage, MessageDialogIcon.Warning, MylifeTranslation.UI_OK, MessageButtonColor.Green));
        }

        /// <summary>
        /// The dialog appears only for spans shorter than a day, formatted as hours and minutes.
        /// For example, 2 hours 5 minutes shows "02:05"; a span of one day or more shows nothing.
        /// </summary>
        public async Task ShowTimeChangedEventDialog(TimeSpan poTimeSpan)
        {
            if (poTimeSpan.Days < 1)
            {
                string lsTimeSpan = string.Format("{0:hh\\:mm}", poTimeSpan);
                string lsMessage = string.Format(MylifeTranslation.Msg_GarvodorChangeEventFounded, lsTimeSpan);
                await moUIDialogService.MessageDialogAsync(new cMessageDialogModel(lsMessage, MessageDialogIcon.Warning, MylifeTranslation.UI_OK, MessageButtonColor.Green));
            }
        }

        /// <summary>
        /// The log records the service's current DoNotConnectPump value, not the parameter. After
        /// the state is marked disconnected and the shared BLE adapter disconnects, a false
        /// parameter clears DoNotConnectPump. A true parameter sets CancelConnection and leaves
        /// DoNotConnectPump as it was.
        /// </summary>
        public void DisconectPump(Guid poPatientId, bool mbDoNotConnectPump = false)
        {
            cTutorialView.WriteLogFile("DisconectPump  ", "mbDoNotConnectPump = " + moGarvoDorConnectionStateService.DoNotConnectPump, "pump_log.txt");

            moGarvoDorConnectionStateService.SetDisconnected(poPatientId);
            cBleAdapter.Instance.Disconnect();
            if (!mbDoNotConnectPump)
            {
                moGarvoDorConnectionStateService.DoNotConnectPump = false;
            }
            else
            {
                moGarvoDorConnectionStateService.CancelConnection = true;
            }
        }

        #endregion Implementation of iGarvodorImportService

        #region Fields

        /// <summary>
        /// The top activity captured in the constructor; it is not refreshed if the top activity
        /// changes later.
        /// </summary>
        private Android.App.Activity moActivity;

        private iStorageService moStorageService;
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
        private iUIPatientService moUIPatientService;
        private iUIDialogService moUIDialogService;
        /// <summary>
        /// Written by BackgroundPumpReading and read by StartReading once the event has been set.
        /// </summary>
        private cImportResult moImportResult;

        /// <summary>
        /// Created anew by each BackgroundPumpReading call and waited on by StartReading.
        /// </summary>
        private System.Threading.ManualResetEventSlim moManualResetEventPump;

        #endregion Fields

        /// <summary>
        /// Appends the SDK level, incremental build string, device name, model, product and current
        /// time to pump_log.txt.
        /// </summary>
        private void WriteLogInfoAboutSystem()
        {
            string ltLogInfo = "system-infos:";
            ltLogInfo += "\n OS Version: " + Android.OS.Build.VERSION.SdkInt;
            ltLogInfo += "\n OS API Level: " + Android.OS.Build.VERSION.Incremental;
            ltLogInfo += "\n Device: " + Android.OS.Build.Device;
            ltLogInfo += "\n Model (and Product): " + Android.OS.Build.Model + " (" + Android.OS.Build.Product + ")";
            ltLogInfo += "\n DateTime = " + DateTime.Now;

            cTutorialView.WriteLogFile("System: ", ltLogInfo, "pump_log.txt");
        }
    }
}
