/*
 * Finds GarvoDor devices by LE scan, keeping only addresses with the GarvoDor prefix, and reads a
 * device's software version over the shared cBleAdapter. Every BLE step is asynchronous: the
 * calling thread starts it, then blocks on a ManualResetEventSlim that the matching callback sets
 * after storing result bytes in mbyValue and the status in miStatus. For the GarvoDor_15
 * generation it also checks bonding, encrypts the link, reads the device date and time, and passes
 * that time to the connection state service. A failed step throws cBLED112WaitException, which
 * ReadPumpVersion logs before marking the patient disconnected and returning null; its finally
 * block disconnects in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Threading;

using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Util;


using Java.Util;

using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15;
using Valrolin.mylife.Apps.UI.Droid.Ble.Util;
using Valrolin.mylife.Apps.UI.Droid.Ble.BLED112.Device;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112;
using Valrolin.mylife.Apps.UI.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth
{
    /// <summary>
    /// Implementation of Discovery BLE connection for GarvoDor.
    /// </summary>
    class cDiscoverGarvoDor : aBleDevice, IDiscoveryCallback, IBluetoothBroadcastReceiverCallback
    {
        /// <summary>
        /// Timeout for connection
        /// </summary>
        private static readonly int TIMEOUT_GARVODOR_ENC_CONN = 0x7530;
        /// <summary>
        /// Timeout for connection
        /// </summary>
        private static readonly int TIMEOUT_GARVODOR_CONN = 15000;
        /// <summary>
        /// Timeout for data reading over BLE.
        /// </summary>
        private static readonly int TIMEOUT_GARVODOR_DATA_READING = 9000;

        /// <summary>
        /// Link to app activity.
        /// </summary>
        private Context moActivity;

        /// <summary>
        /// List of the found GarvoDor devices.
        /// </summary>
        private List<String> moDiscoveredDevices = new List<String>();

        /// <summary>
        /// String with GarvoDor serial number.
        /// </summary>
        private String moSerialNumber;

        /// <summary>
        /// Semaphore used to wait for android bounding result.
        /// </summary>
        private ManualResetEventSlim moManualResetEventBounding;

        /// <summary>
        /// Semaphore used to wait for result.
        /// </summary>
        private ManualResetEventSlim moManualResetEvent = new ManualResetEventSlim();

        /// <summary>
        /// Services Found flag was received.
        /// </summary>
        private Boolean mbServicesDiscovered = false;

        /// <summary>
        /// Link to broadcast receiver object for bond event
        /// </summary>
        private cBluetoothBroadcastReceiver moBluetoothBroadcastReceiver;

        /// <summary>
        /// Buffer for values read from ble device.
        /// </summary>
        private byte[] mbyValue;

        /// <summary>
        /// Status of ble reading operation.
        /// </summary>
        private int miStatus;

        /// <summary>
        /// Semaphore used to wait for result.
        /// </summary>
        private ManualResetEventSlim moManualResetEventDateTime;


        /// <summary>
        /// Receives the disconnected state, the device date and time and the DoNotConnectPump flag
        /// for moPatientId.
        /// </summary>
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
        private Guid moPatientId;
        /// <summary>
        /// Set by OnDeviceConnected; replaced before each connection attempt in ReadPumpVersion.
        /// </summary>
        private ManualResetEventSlim moManualConnectionResetEvent;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="poContext"></param>
        public cDiscoverGarvoDor(Context poContext, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, Guid poPatientId)
        {
            // The context is used for registering and unregistering the bond broadcast receiver.
            moActivity = poContext;
            moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
            moPatientId = poPatientId;
            // SetCallBack(this) is repeated in ReadPumpVersion before each connection.
            SetCallBack(this);
        }

        /// <summary>
        /// Method to discover GarvoDors.
        /// </summary>
        /// <returns>List with discovered devices.</returns>
        public async Task<List<String>> DiscoverDevices()
        {
            List<String> loDiscoveredDevices = new List<String>();

            // Scans for 10000 ms; onDeviceDiscovered fills moDiscoveredDevices during the scan.
            await StartDeviceDiscovery(10000);
            var lmDiscoveredDevices = moDiscoveredDevices;
            cTutorialView.WriteLogFile("discover device ", "count =" + lmDiscoveredDevices?.Count, "pump_log.txt");
            if (lmDiscoveredDevices != null && (!loDiscoveredDevices.Any()))
            {
                // Returns a separate copy with null entries removed, so a caller changing the list
                // does not change moDiscoveredDevices.
                loDiscoveredDevices.AddRange(lmDiscoveredDevices);
                loDiscoveredDevices.RemoveAll((loEntry => null == loEntry));
            }
            return loDiscoveredDevices;
        }

        /// <summary>
        /// Method to read the pump version, called during scan
        /// </summary>
        /// <param name="ptSerialNumber">Serial number of GarvoDor.</param>
        /// <returns>GarvoDor software version string.</returns>
        public async Task<String> GetGarvoDorVersion(String ptSerialNumber)
        {
            String ltVersion = null;
            // ReadPumpVersion blocks on wait handles for many seconds, so it runs on a thread-pool
            // thread; the result is null when any step failed.
            await Task.Run(async () =>
            {
                ltVersion = ReadPumpVersion(ptSerialNumber);
            });
            cTutorialView.WriteLogFile("GetGarvoDorVersion ", ltVersion, "pump_log.txt");
            return ltVersion;
        }


        /// <summary>
        /// Method to read out GarvoDor version.
        /// </summary>
        /// <param name="ptSerialNumber"></param>
        /// <returns></returns>
        private String ReadPumpVersion(String ptSerialNumber)
        {
            try
            {
                // Drops any existing connection and marks the patient disconnected before
                // connecting anew; the 900 ms pause gives the disconnect time before the next
                // connect.
                cBleAdapter.Instance.Disconnect();
                moGarvoDorConnectionStateService.SetDisconnected(moPatientId);
                Thread.Sleep(900);
                // The converted serial number is the address used for connecting, for the bonded
                // check and for encryption.
                moSerialNumber = cGarvoDorUtil.ConvertSerialNumber(ptSerialNumber);
                SetCallBack(this);

                // Up to 3 attempts, each waiting TIMEOUT_GARVODOR_CONN (15000 ms) for
                // OnDeviceConnected; if none connects, about 45 s pass before BLE_CONNECT_FAILED
                // is thrown.
                int liConnetionTry = 3;
                while (liConnetionTry > 0)
                {
                    // A fresh event per attempt, so a Set left from an earlier attempt cannot
                    // count as a connection.
                    moManualConnectionResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualConnectionResetEvent);
                    System.Console.WriteLine("liConnetionTry =" + liConnetionTry);
                    ConnectToDevice(moSerialNumber);

                    if (moManualConnectionResetEvent.Wait(TIMEOUT_GARVODOR_CONN))
                    {
                        break;
                    }
                    else
                    {
                        liConnetionTry--;
                        if (liConnetionTry == 0)
                        {
                            Disconnect(moActivity);
                            cGarvoDorUtil.ReleaseManualResetEvent(moManualConnectionResetEvent);

                            throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_CONNECT_FAILED, 0);
                        }
                    }
                }
                // Fresh event before discovery; OnServicesDiscovered sets it, but so does
                // OnDeviceDisconnected, which is why mbIsConnected and mbServicesDiscovered are
                // checked after the wait returns.
                moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualResetEvent);
                // Discover Services
                if (!DiscoverServices())
                {
                    Disconnect(moActivity);
                    cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                    throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_DISCOVERY_FAILED, 0);
                }

                if (!moManualResetEvent.Wait(TIMEOUT_GARVODOR_CONN) || !mbIsConnected || !mbServicesDiscovered)
                {
                    Disconnect(moActivity);
                    cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                    throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_DISCOVERY_FAILED, 0);
                }
                // New event for the version read, since the previous one is already set.
                moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualResetEvent);

                // Read master software version.
                miStatus = aGarvoDorBle.WAITING;
                // miStatus was set to WAITING (-1) so only the read callback can turn it into
                // SUCCESS (0).
                if (!ReadMasterSoftwareVersion())
                {
                    Disconnect(moActivity);
                    cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                    throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_MASTER_VERSION_FAILED, 0);
                }

                // Three ways to fail: no callback within 9000 ms, a disconnect woke the wait, or
                // the GATT read status was not zero.
                if (!moManualResetEvent.Wait(TIMEOUT_GARVODOR_DATA_READING) || !mbIsConnected || miStatus != aGarvoDorBle.SUCCESS)
                {
                    Disconnect(moActivity);
                    cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                    throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_VERSION_FAILED, 0);
                }

                // Item1 is the version text returned to the caller, Item2 the device generation
                // that decides whether the extra steps below run.
                Tuple<String, eGarvoDorVersion> loVersionTuple = cDeviceImportHelper.ConvertMasterSoftwareVersion(mbyValue);
                String ltGarvoDorVersion = loVersionTuple.Item1;

                // Other generations return the version right after the read, without bonding,
                // encryption or time reading.
                if (loVersionTuple.Item2 == eGarvoDorVersion.GarvoDor_15)
                {

                    // IsDeviceBonded sets moManualResetEvent itself before returning, so the
                    // untimed Wait after it returns at once.
                    moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualResetEvent);
                    Boolean lbIsBonded = IsDeviceBonded(moSerialNumber);
                    moManualResetEvent.Wait();
                    if (!lbIsBonded)
                    {
                        // The bonding event must exist before CreateBond, since OnBondingFinished
                        // sets it when the bond broadcast reports Bonded.
                        moManualResetEventBounding = new ManualResetEventSlim(false);
                        if (!CreateBond(moActivity))
                        {
                            Disconnect(moActivity);
                            cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventBounding);

                            throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_CONNECT_FAILED, 0);
                        }
                        // The result of this 30000 ms wait is ignored; only a lost connection
                        // fails here, so after a timeout the flow still goes on to encryption.
                        moManualResetEventBounding.Wait(30000);
                        if (!mbIsConnected)
                        {
                            Disconnect(moActivity);
                            cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventBounding);

                            throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_CONNECT_FAILED, 0);
                        }
                    }
                    // Encryption.                 
                    SetEcnryption();
                    // ReadDateTime throws on any failed read, which lands in the catch below.
                    var ldDate = ReadDateTime();
                    moGarvoDorConnectionStateService.SetYpospumpDateTime(ldDate, moPatientId);
                    // Cleared only after the device time was read and stored.
                    moGarvoDorConnectionStateService.DoNotConnectPump = false;
                }
               
                cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "MasterSoftwareVersion =" + ltGarvoDorVersion, "pump_log.txt");
                return ltGarvoDorVersion;
            }
            catch (Exception ex)
            {
                // Errors are logged and the patient marked disconnected; the method then falls
                // through to return null.
                cTutorialView.WriteLogFile("cDiscoverGarvoDor ", ex, "pump_log.txt");
                cLogger.LogException(this, ex);
                moGarvoDorConnectionStateService.SetDisconnected(moPatientId);
            }
            finally
            {
                // Runs on success and failure alike; failure paths have already called Disconnect
                // once, so this is a second call.
                Disconnect(moActivity);
            }
            return null;
        }



        /// <summary>
        /// Method to read SystemDate and SystemTime and combine them to DateTime.
        /// </summary>
        /// <returns></returns>
        private DateTime ReadDateTime()
        {
            // A new unset event that OnReadSystemDate sets.
            moManualResetEventDateTime = new ManualResetEventSlim(false);

            // Read systemdate.
            miStatus = aGarvoDorBle.WAITING;
            if (!ReadSystemDate())
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventDateTime);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_SYSTEMDATE_FAILED, 0);
            }

            if (!moManualResetEventDateTime.Wait(TIMEOUT_GARVODOR_DATA_READING) || !mbIsConnected || miStatus != aGarvoDorBle.SUCCESS)
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventDateTime);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_DATE_FAILED, 0);
            }
            // Get SystemDate.
            byte[] lbyValueSystemDate = mbyValue;
            // Year, month and day are taken from the date bytes at the same positions that
            // OnReadSystemDate logs.
            int liYear = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemDate, 2);
            int liMonth = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemDate, 2, 1);
            int liDay = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemDate, 3, 1);

            // The date read already set the previous event, so a new one is needed for the time
            // read.
            moManualResetEventDateTime = new ManualResetEventSlim(false);

            // Read systemtime.
            miStatus = aGarvoDorBle.WAITING;
            if (!ReadSystemTime())
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventDateTime);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_SYSTEMTIME_FAILED, 0);
            }

            if (!moManualResetEventDateTime.Wait(TIMEOUT_GARVODOR_DATA_READING) || !mbIsConnected || miStatus != aGarvoDorBle.SUCCESS)
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEventDateTime);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_READING_TIME_FAILED, 0);
            }
            // Get SystemTime.
            byte[] lbyValueSystemTime = mbyValue;
            int liHour = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemTime, 1);
            int liMinute = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemTime, 1, 1);
            int liSecond = aGarvoDorImporter.GetCharValueAsNumber(lbyValueSystemTime, 2, 1);
            // Values that make no valid date or time make the DateTime constructor throw
            // ArgumentOutOfRangeException, which ReadPumpVersion catches; the result is in local
            // time.
            return new DateTime(liYear, liMonth, liDay, liHour, liMinute, liSecond, DateTimeKind.Local);
        }

        /// <summary>
        /// Encrypts ble connection
        /// </summary>
        private void SetEcnryption()
        {
            // Completion comes back when a write to the AUTHORIZATION_PASSWORD_UUID characteristic
            // reaches OnEncryptConnection, which sets this event and miStatus.
            moManualResetEvent = cGarvoDorUtil.ReleaseManualResetEventAndGetNewInstance(moManualResetEvent);
            miStatus = aGarvoDorBle.WAITING;
            if (!EncryptConnection(moSerialNumber))
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_ENCRYPTION_FAILED, 0);
            }

            // Waits up to TIMEOUT_GARVODOR_ENC_CONN, 0x7530 or 30000 ms; failing to start uses
            // BLE_ENCRYPTION_FAILED, failing while waiting uses BLE_ENCRYPTION_FAILED_FALLBACK.
            if (!moManualResetEvent.Wait(TIMEOUT_GARVODOR_ENC_CONN) || !mbIsConnected || miStatus != aGarvoDorBle.SUCCESS)
            {
                Disconnect(moActivity);
                cGarvoDorUtil.ReleaseManualResetEvent(moManualResetEvent);

                throw new cBLED112WaitException(eBLED112ErrorSubject.BLE_ENCRYPTION_FAILED_FALLBACK, 0);
            }
        }
        


        #region BLE BOND
        /// <summary>
        /// Create Bond with device.
        /// </summary>
        /// <param name="poContext"></param>
        /// <returns></returns>
        public override bool CreateBond(Context poContext)
        {
            cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "CreateBond()", "pump_log.txt");
            // The bond-state receiver is registered before bonding starts so the change to Bonded
            // reaches BluetoothBroadcastReceiverCallback; Disconnect unregisters it.
            IntentFilter loIntentFilter = new IntentFilter(BluetoothDevice.ActionBondStateChanged);
            moBluetoothBroadcastReceiver = new cBluetoothBroadcastReceiver(this);
            poContext.RegisterReceiver(moBluetoothBroadcastReceiver, loIntentFilter);
            // Returns false when the adapter could not start bonding; the bond result itself
            // arrives later through the broadcast.
            return cBleAdapter.Instance.CreateBond();
        }

        /// <summary>
        /// Disconnect from device.
        /// </summary>
        /// <param name="poContext"></param>
        public override void Disconnect(Context poContext)
        {
            if (moBluetoothBroadcastReceiver != null)
            {
                // The reference is cleared after unregistering, so the second Disconnect call from
                // finally does not unregister the same receiver again.
                poContext.UnregisterReceiver(moBluetoothBroadcastReceiver);
                moBluetoothBroadcastReceiver = null;
            }

            cBleAdapter.Instance.Disconnect();
        }

        /// <summary>
        /// Handler for finished bonding.
        /// </summary>
        public void OnBondingFinished()
        {
            cTutorialView.WriteLogFile("cDiscoverGarvoDor", "OnBondingFinished", "pump_log.txt");
            // moManualResetEventBounding is only created in ReadPumpVersion just before
            // CreateBond, which is the only place this receiver is registered.
            moManualResetEventBounding.Set();
        }
        #endregion

        #region BLE CALLBACK

        /// <summary>
        /// Called when a characteristic is read over BLE.
        /// </summary>
        /// <param name="gatt"></param>
        /// <param name="characteristic"></param>
        /// <param name="status"> </param>
        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            // Dispatches by the upper-cased UUID text; reads of any other characteristic are
            // ignored.
            if (characteristic.Uuid.ToString().ToUpper().Equals(MASTER_SOFTWARE_VERSION_UUID))
            {
                mBleDiscoveryCallBack.OnReadMasterSoftwareVersion(characteristic.GetValue(), (Int32)status);
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_TIME_UUID))
            {
                mBleDiscoveryCallBack.OnReadSystemTime(characteristic.GetValue(), (Int32)status);
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_DATE_UUID))
            {
                mBleDiscoveryCallBack.OnReadSystemDate(characteristic.GetValue(), (Int32)status);
            }
        }

        /// <summary>
        /// Called when a characteristic is written over BLE.
        /// </summary>
        /// <param name="gatt"></param>
        /// <param name="characteristic"></param>
        /// <param name="status"> </param>
        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            // Only writes to the authorization password characteristic are passed on; the status
            // reaches OnEncryptConnection.
            if (characteristic.Uuid.ToString().ToUpper().Equals(AUTHORIZATION_PASSWORD_UUID))
            {
                mBleDiscoveryCallBack.OnEncryptConnection((Int32)status);
            }
        }

        #region BLE callback
        public void OnDeviceConnected()
        {
            cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "onDeviceConnected", "pump_log.txt");
            System.Console.WriteLine("onDeviceConnected");
            // Releases the connection wait in ReadPumpVersion's retry loop.
            moManualConnectionResetEvent.Set();
        }

        public void OnDeviceDisconnected()
        {
            System.Console.WriteLine("onDeviceDisconnected");
            // Setting the shared event wakes any step waiting on it early; the waiting code then
            // sees the lost connection through mbIsConnected.
            moManualResetEvent.Set();
        }

        public void onDeviceDiscovered(string ptAddress)
        {
            System.Console.WriteLine("onDeviceDiscover: " + ptAddress);
            // Case-insensitive prefix match through ToUpper; addresses without the GarvoDor prefix
            // are dropped.
            if (ptAddress.ToUpper().StartsWith(aGarvoDorBle.GARVODOR_BT_ADDRESS))
            {
                moDiscoveredDevices.Add(ptAddress);
            }

        }

        public void onDeviceDiscoveryFinished()
        {
            System.Console.WriteLine("onDeviceDiscoveryFinished");
            cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "onDeviceDiscoveryFinished ", "pump_log.txt");
            // Sets the shared event when the scan ends.
            moManualResetEvent.Set();
        }
        #endregion BLE callback

        #region fwversion
        /// <summary>
        /// Handler method for read of master software version.
        /// </summary>
        /// <param name="pbyData"></param>
        public void OnReadMasterSoftwareVersion(byte[] pbyData, int piStatus)
        {
            // Data and status are stored before Set, so the waiting thread reads them only after
            // they are in place.
            mbyValue = pbyData;
            miStatus = piStatus;
            cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "OnReadMasterSoftwareVersion status =" + piStatus, "pump_log.txt");
            moManualResetEvent.Set();
        }


        public void OnServicesDiscovered(Boolean pbSuccess)
        {
            // False here fails the discovery check in ReadPumpVersion even when the wait returned
            // in time.
            mbServicesDiscovered = pbSuccess;
            cTutorialView.WriteLogFile("cDiscoverGarvoDor ", "OnServicesDiscovered status = " + pbSuccess, "pump_log.txt");
            moManualResetEvent.Set();
        }

        public override bool ReadMasterSoftwareVersion()
        {
            // Looks up the characteristic by UUID in moCharacteristics; the result arrives in
            // OnCharacteristicRead.
            return cBleAdapter.Instance.ReadCharacteristic(moCharacteristics[MASTER_SOFTWARE_VERSION_UUID]);
        }

        #endregion

        #region time and date
        /// <summary>
        /// Handle bond receive
        /// </summary>
        /// <param name="intent"></param>
        public void BluetoothBroadcastReceiverCallback(Intent intent)
        {
            if (BluetoothDevice.ActionBondStateChanged.Equals(intent.Action))
            {
                // int.MinValue is the default when the extra is missing and never equals Bonded;
                // other states are ignored, so a failed bond sends no signal and the bonding wait
                // runs its full 30 s.
                int liBondState = intent.GetIntExtra(BluetoothDevice.ExtraBondState, int.MinValue);

                if (liBondState == (int)Bond.Bonded)
                {
                    mBleDiscoveryCallBack.OnBondingFinished();
                }
            }
        }

        /// <summary>
        /// Read system time.
        /// </summary>
        /// <returns></returns>
        public override bool ReadSystemTime()
        {
            return cBleAdapter.Instance.ReadCharacteristic(moCharacteristics[SYSTEM_TIME_UUID]);
        }

        /// <summary>
        /// Read system date.
        /// </summary>
        /// <returns></returns>
        public override bool ReadSystemDate()
        {
            return cBleAdapter.Instance.ReadCharacteristic(moCharacteristics[SYSTEM_DATE_UUID]);
        }
        /// <summary>
        /// Handler method for read of system date.
        /// </summary>
        /// <param name="pbyData"></param>
        public void OnReadSystemDate(byte[] pbyData, int piStatus)
        {
            mbyValue = pbyData;
            miStatus = piStatus;

            if (miStatus == aGarvoDorBle.SUCCESS)
            {
                // Only logs the fields; parsing happens in ReadDateTime.
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 3, 1);
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 2, 1);
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 0, 2);
            }
            // Set even when the status is not SUCCESS, so ReadDateTime sees the failure at once
            // instead of waiting for the timeout.
            moManualResetEventDateTime.Set();
        }

        /// <summary>
        /// Handler method for read of system time.
        /// </summary>
        /// <param name="pbyData"></param>
        public void OnReadSystemTime(byte[] pbyData, int piStatus)
        {
            mbyValue = pbyData;
            miStatus = piStatus;
            if (miStatus == aGarvoDorBle.SUCCESS)
            {
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 0, 1);
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 1, 1);
                cGarvoDorUtil.PrintCharValueAsNumber(pbyData, 2, 1);
            }
            moManualResetEventDateTime.Set();
        }
        #endregion

        #region misc

        /// <summary>
        /// Test if device autobonding is for device.
        /// </summary>
        /// <param name="ptBTAddress"></param>
        /// <returns></returns>
        public Boolean IsDeviceBonded(String ptBTAddress)
        {
            // Compared without case, since the bonded device's address and the converted serial
            // may differ in letter case.
            foreach (BluetoothDevice ldDevice in cBleAdapter.Instance.GetBondedDevices())
            {
                if (ldDevice.Address.Equals(ptBTAddress, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    // Both return paths set moManualResetEvent, which lets the untimed Wait in
                    // ReadPumpVersion go on.
                    moManualResetEvent.Set();
                    return true;
                }
            }

            moManualResetEvent.Set();
            return false;
        }

        /// <summary>
        /// Handler method for ecnryption of connection.
        /// </summary>
        /// <param name="pbyData"></param>
        public void OnEncryptConnection(int piStatus)
        {
            // A write returns no data, only the status that SetEcnryption compares with SUCCESS.
            miStatus = piStatus;
            moManualResetEvent.Set();
        }



        #endregion
        #endregion
    }
}
