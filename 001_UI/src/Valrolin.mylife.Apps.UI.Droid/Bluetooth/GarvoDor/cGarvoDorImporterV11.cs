/*
 * Reads a GarvoDor 1.0/1.1 over BLE by turning the callback-driven cGarvoDorBleV10 singleton into
 * blocking calls. Each operation goes through Request: it swaps in a fresh unset event, starts the
 * operation, and waits until one of the IBleCallback methods stores the payload and status through
 * OnResult and sets the event. ImportDeviceData first runs Connect (connect, discover services,
 * authorize), then stamps the device and phone time, checks that the patient owns the device, and
 * runs the base readout. A refused, failed or timed-out request disconnects and throws
 * cBLED112WaitException, which ImportDeviceData turns into GarvoDorConnectionError. The event,
 * miStatus and mbyValue are shared by all requests, so only one request may be in flight at a
 * time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Android.App;

using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.UI.Droid.Ble.Util;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    /// <summary>
    /// Readout of a GarvoDor 1.0/1.1 over BLE (cGarvoDorBleV10): each request waits for its callback, as in cGarvoDorImporterV15.
    /// </summary>
    public class cGarvoDorImporterV11 : aGarvoDorImporter11, IBleCallback
    {
        /// <summary>
        /// Timeouts in milliseconds: 9 s for each data read or write, 30 s for the authorization
        /// and 15 s each for connecting and discovering services.
        /// </summary>
        private const int TIMEOUT_GARVODOR_DATA_READING = 9000;
        private const int TIMEOUT_GARVODOR_ENC_CONN = 30000;
        private const int TIMEOUT_GARVODOR_CONN = 15000;
        private readonly Activity moActivity;
        /// <summary>
        /// The address form of the serial number, e.g. "10000255" gives 255, hex "0000FF", so
        /// "EC:2A:F0:00:00:FF"; DeviceSerialNumber keeps the string as passed in.
        /// </summary>
        private readonly string moSerialNumber;
        private ManualResetEventSlim moManualResetEvent = new ManualResetEventSlim(false);
        /// <summary>
        /// Zero means success; Request presets -1, so a callback that only sets the event
        /// (OnDeviceDisconnected, OnBondingFinished) leaves the request failed.
        /// </summary>
        private int miStatus;
        /// <summary>
        /// Payload of the last answer; write and connection callbacks store null here.
        /// </summary>
        private byte[] mbyValue;

        public cGarvoDorImporterV11(Activity poActivity, Guid poSelectedPatientId, string ptSerialNumber, string ptVersion, iStorageService poStorageService,
            iGarvoDorConnectionStateService poGarvoDorConnectionStateService, Action<cDeviceImportUiActionEventArgs> poUserActionNeeded, Action<cDialogMessageEventArgs> poProcessMessageBoxRequest)
            : base(poSelectedPatientId, poStorageService, poGarvoDorConnectionStateService, poUserActionNeeded, poProcessMessageBoxRequest)
        {
            moActivity = poActivity;
            DeviceSerialNumber = ptSerialNumber;
            DeviceVersion = ptVersion;
            moSerialNumber = cGarvoDorUtil.ConvertSerialNumber(ptSerialNumber);
        }

        #region cGarvoDorBle Callbacks

        /// <summary>
        /// Payload and status are assigned before Set, so the thread released from Wait in Request
        /// reads this answer's values.
        /// </summary>
        private void OnResult(byte[] pbyValue, int piStatus)
        {
            mbyValue = pbyValue;
            miStatus = piStatus;
            moManualResetEvent.Set();
        }

        public void OnDeviceConnected() { OnResult(null, 0); }
        /// <summary>
        /// Wakes a waiting request without a status, so it fails on miStatus -1 and on
        /// mbIsConnected instead of waiting out its timeout.
        /// </summary>
        public void OnDeviceDisconnected() { moManualResetEvent.Set(); }
        /// <summary>
        /// Maps the discovery outcome onto the status convention: 0 on success, -1 otherwise.
        /// </summary>
        public void OnServicesDiscovered(bool pbSuccess) { OnResult(null, pbSuccess ? 0 : -1); }
        public void OnBondingFinished() { moManualResetEvent.Set(); }
        public void OnEncryptConnection(int piStatus) { OnResult(null, piStatus); }
        public void OnReadMasterSoftwareVersion(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadSupervisorSoftwareVersion(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadSystemDate(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadSystemTime(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnWriteSettingId(int piStatus) { OnResult(null, piStatus); }
        public void OnReadSettingValue(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadAlarmEntryCount(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadEventEntryCount(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnWriteAlarmEntryIndex(int piStatus) { OnResult(null, piStatus); }
        public void OnWriteEventEntryIndex(int piStatus) { OnResult(null, piStatus); }
        public void OnReadAlarmEntryValue(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadEventEntryValue(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadSystemEntryCount(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnReadSystemEntryValue(byte[] pbyData, int piStatus) { OnResult(pbyData, piStatus); }
        public void OnWriteSystemEntryIndex(int piStatus) { OnResult(null, piStatus); }

        #endregion

        #region Abstract Method Implementation

        /// <summary>
        /// Starts a request and waits for its callback; a refused request or a failed answer ends the connection.
        /// </summary>
        private byte[] Request(Func<bool> poRequest, eBLED112ErrorSubject peRequestError, eBLED112ErrorSubject peAnswerError, int piTimeout = TIMEOUT_GARVODOR_DATA_READING)
        {
            // Each request starts with an unset event, so a Set from an earlier answer cannot
            // satisfy this wait; the old event is set first, releasing any thread still waiting on
            // it.
            moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualResetEvent);
            miStatus = -1;
            // A false return means the operation was not started, so no callback will come and
            // waiting is skipped.
            if (!poRequest())
            {
                cGarvoDorBleV10.moInstance.Disconnect(moActivity);
                throw new cBLED112WaitException(peRequestError);
            }

            // Three ways to fail: no callback within the timeout, the link dropped meanwhile, or a
            // non-zero status; each disconnects before throwing.
            if (!moManualResetEvent.Wait(piTimeout) || !cGarvoDorBleV10.moInstance.mbIsConnected || miStatus != 0)
            {
                cGarvoDorBleV10.moInstance.Disconnect(moActivity);
                throw new cBLED112WaitException(peAnswerError);
            }

            return mbyValue;
        }

        protected override byte[] GetSystemDate() => Request(cGarvoDorBleV10.moInstance.ReadSystemDate, eBLED112ErrorSubject.READ_SYSTEMDATE, eBLED112ErrorSubject.SYSTEMDATE);
        protected override byte[] GetSystemTime() => Request(cGarvoDorBleV10.moInstance.ReadSystemTime, eBLED112ErrorSubject.READ_SYSTEMTIME, eBLED112ErrorSubject.SYSTEMTIME);
        protected override byte[] GetAlarmEntryCount() => Request(cGarvoDorBleV10.moInstance.ReadAlarmEntryCount, eBLED112ErrorSubject.READ_ALARMENTRYCOUNT, eBLED112ErrorSubject.ALARMENTRYCOUNT);
        protected override byte[] GetAlarmEntry() => Request(cGarvoDorBleV10.moInstance.ReadAlarmEntryValue, eBLED112ErrorSubject.READ_ALARMENTRYVALUE, eBLED112ErrorSubject.ALARMENTRYVALUE);
        /// <summary>
        /// The entry number is cut to 16 bits before it is sent, e.g. 70000 becomes 4464.
        /// </summary>
        protected override void SetAlarmEntryIndex(int piEventNo) => Request(() => cGarvoDorBleV10.moInstance.WriteAlarmEntryIndex(BitConverter.GetBytes((ushort)piEventNo)), eBLED112ErrorSubject.WRITE_ALARMENTRYINDEX, eBLED112ErrorSubject.ALARMENTRYINDEX);
        protected override byte[] GetEventEntryCount() => Request(cGarvoDorBleV10.moInstance.ReadEventEntryCount, eBLED112ErrorSubject.READ_EVENTENTRYCOUNT, eBLED112ErrorSubject.EVENTENTRYCOUNT);
        protected override byte[] GetEventEntry() => Request(cGarvoDorBleV10.moInstance.ReadEventEntryValue, eBLED112ErrorSubject.READ_EVENTENTRYVALUE, eBLED112ErrorSubject.EVENTENTRYVALUE);
        protected override void SetEventEntryIndex(int piEventNo) => Request(() => cGarvoDorBleV10.moInstance.WriteEventEntryIndex(BitConverter.GetBytes((ushort)piEventNo)), eBLED112ErrorSubject.WRITE_EVENTENTRYINDEX, eBLED112ErrorSubject.EVENTENTRYINDEX);
        protected override void SetSettingId(int piIndex) => Request(() => cGarvoDorBleV10.moInstance.WriteSettingId(piIndex), eBLED112ErrorSubject.WRITE_SETTINGID, eBLED112ErrorSubject.SETTINGID);
        protected override byte[] GetSettingValue() => Request(cGarvoDorBleV10.moInstance.ReadSettingValue, eBLED112ErrorSubject.READ_SETTINGVALUE, eBLED112ErrorSubject.SETTINGVALUE);
        protected override byte[] GetMasterSoftwareVersion() => Request(cGarvoDorBleV10.moInstance.ReadMasterSoftwareVersion, eBLED112ErrorSubject.READ_MASTERSWVERSION, eBLED112ErrorSubject.MASTERSWVERSION);
        protected override byte[] GetSupervisorSoftwareVersion() => Request(cGarvoDorBleV10.moInstance.ReadSupervisorSoftwareVersion, eBLED112ErrorSubject.READ_SUPERVISORSWVERSION, eBLED112ErrorSubject.SUPERVISORSWVERSION);

        protected override void ShowErrorDialog(string ptContent)
        {
        }

        protected override void CloseDeviceConnection()
        {
            cGarvoDorBleV10.moInstance.Disconnect(moActivity);
        }

        protected override DateTime ReadDeviceDateTime()
        {
            return GetDeviceDateTime();
        }

        protected override async Task<eImportResult> ImportDeviceData(CancellationTokenSource poCancellationTokenSource, cDeviceImportData poResultDataSet, iDeviceImportStateNotifier poDeviceImportStateNotifier, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
        {
            try
            {
                // Connect throws cBLED112WaitException on any failed step, which the catch below
                // turns into a connection error.
                Connect();
                // Cancellation is checked only here, once the connection is up and before anything
                // is read.
                if (poCancellationTokenSource.IsCancellationRequested)
                    return eImportResult.ImportNotCompleted;

                // Device time and phone time are taken back to back, and the device time is also
                // handed to the connection state service for this patient.
                poResultDataSet.DeviceDateTimeLocalOnReadout = ReadDeviceDateTime();
                poResultDataSet.PcDateTimeLocalOnReadout = DateTime.Now;
                moGarvoDorConnectionStateService.SetYpospumpDateTime(poResultDataSet.DeviceDateTimeLocalOnReadout, moSelectedPatientId);

                // The ownership check uses the serial number as passed in, not its address form;
                // if it fails, the readout stops and the import counts as not completed.
                if (!await EnsureCurrentPatientOwnsConnectedDevice(DeviceSerialNumber))
                {
                    StopDeviceReadout();
                    return eImportResult.ImportNotCompleted;
                }

                await ExecuteReadDataFromDeviceAsync(poResultDataSet, poCancellationTokenSource.Token, poMobileAppDeviceImportAPI);
            }
            catch (cBLED112WaitException loException)
            {
                // Only wait failures are caught here: the patient's connection state is set to
                // disconnected and the exception is logged; other exceptions propagate.
                moGarvoDorConnectionStateService.SetDisconnected(moSelectedPatientId);
                await cLogger.LogException(this, loException);
                return eImportResult.GarvoDorConnectionError;
            }

            return eImportResult.ImportDeviceDataSuccess;
        }

        /// <summary>
        /// Connects, discovers the services and authorizes the connection.
        /// </summary>
        private void Connect()
        {
            // The importer must be registered as callback before connecting, or the answers the
            // requests wait for would not reach OnResult.
            cGarvoDorBleV10.moInstance.SetCallBack(this);
            moGarvoDorConnectionStateService.SetConnectingState(moSelectedPatientId, true);
            // ConnectToDevice gives no result, so the start counts as accepted; the wait ends with
            // OnDeviceConnected (status 0) or with a disconnect or timeout.
            Request(() => { cGarvoDorBleV10.moInstance.ConnectToDevice(moSerialNumber); return true; }, eBLED112ErrorSubject.NOT_CONNECTION, eBLED112ErrorSubject.NOT_CONNECTION, TIMEOUT_GARVODOR_CONN);
            // The steps run strictly in order, each waiting for its callback: connect, discover
            // services, then authorize.
            Request(cGarvoDorBleV10.moInstance.DiscoverServices, eBLED112ErrorSubject.DISCOVER_SERVICES, eBLED112ErrorSubject.DISCOVER_SERVICES, TIMEOUT_GARVODOR_CONN);
            // Authorization writes the address form of the serial number and gets the longest
            // timeout.
            Request(() => cGarvoDorBleV10.moInstance.EncryptConnection(moSerialNumber), eBLED112ErrorSubject.WRITE_ENCRYPT_CONNECTION, eBLED112ErrorSubject.ENCRYPT_CONNECTION, TIMEOUT_GARVODOR_ENC_CONN);
        }

        #endregion
    }
}
