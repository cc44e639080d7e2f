/*
 * Adds GATT access for supervisor 1.5 devices on top of aGarvoDorBle. Each Read/Write method looks
 * up a characteristic in moCharacteristics by its UUID string and passes it to the shared
 * cBleAdapter. The asynchronous results come back through OnCharacteristicRead and
 * OnCharacteristicWrite, which match the characteristic's upper-cased UUID and forward the value
 * and status to mBleCallBack. Bonding is tracked outside the GATT object: CreateBond registers a
 * broadcast receiver for bond-state changes, BluetoothBroadcastReceiverCallback handles those
 * intents, and Disconnect unregisters the receiver.
 */
using System;
using Android.Bluetooth;
using Android.Content;
using Android.Runtime;

using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;
using Valrolin.mylife.Apps.UI.Droid.Ble.Util;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15
{
    /// <summary>
    /// Implements IBluetoothBroadcastReceiverCallback so the receiver created in CreateBond can
    /// hand each intent back to this object through BluetoothBroadcastReceiverCallback.
    /// </summary>
    internal class cGarvoDorBleV15 : aGarvoDorBle, IBluetoothBroadcastReceiverCallback
    {

        /// <summary>
        /// These constants are written in upper case because the callbacks compare them against
        /// Uuid.ToString().ToUpper(). A constant containing lower-case letters would never match,
        /// and its results would be dropped silently.
        /// </summary>
        private const string ALARM_ENTRY_COUNT_UUID = "669A0C20-0008-969E-E211-FCBEC83B7BC5";
        private const string ALARM_ENTRY_VALUE_UUID = "669A0C20-0008-969E-E211-FCBECA3B7BC5";
        private const string ALARM_ENTRY_INDEX_UUID = "669A0C20-0008-969E-E211-FCBEC93B7BC5";
        private const string EVENT_ENTRY_COUNT_UUID = "669A0C20-0008-969E-E211-FCBECB3B7BC5";
        private const string EVENT_ENTRY_INDEX_UUID = "669A0C20-0008-969E-E211-FCBECC3B7BC5";
        private const string EVENT_ENTRY_VALUE_UUID = "669A0C20-0008-969E-E211-FCBECD3B7BC5";
        private const string SETTINGS_ID_UUID = "669A0C20-0008-969E-E211-FCBEB3147BC5";
        private const string SETTINGS_VALUE_UUID = "669A0C20-0008-969E-E211-FCBEB4147BC5";
        private const string SUPERVISOR_SOFTWARE_VERSION_UUID = "669A0C20-0008-969E-E211-FCBEB1147BC5";

        /// <summary>
        /// The system-entry UUIDs follow a different pattern from the constants above, but they are
        /// looked up and matched the same way.
        /// </summary>
        private const string SYSTEM_ENTRY_COUNT_UUID = "86A5A431-D442-2C8D-304B-19EE355571FC";
        private const string SYSTEM_ENTRY_INDEX_UUID = "381DDCE9-E934-B4AE-E345-EB87283DB426";
        private const string SYSTEM_ENTRY_VALUE_UUID = "AE3022AF-2EC8-BF88-E64C-DA68C9A3891A";

        // since bonding in supervisor 1.5 is not being done by the BluetoothGatt we need a 
        // bluetooth broadcast receiver to notify us when we are bonded 
        private cBluetoothBroadcastReceiver moBluetoothBroadcastReceiver;

        // Instance -----------------------------------------------
        public static cGarvoDorBleV15 moInstance = new cGarvoDorBleV15();


        // start bonding
        // @param poContext the android context
        public override bool CreateBond(Context poContext)
        {
            // The filter action string has to match the one tested in
            // BluetoothBroadcastReceiverCallback; otherwise the callback receives nothing it acts
            // on.
            IntentFilter oFilter = new IntentFilter("android.bluetooth.device.action.BOND_STATE_CHANGED");
            // Only the latest receiver is kept in the field, because Disconnect unregisters
            // whatever this field holds at that time.
            moBluetoothBroadcastReceiver = new cBluetoothBroadcastReceiver(this);
            poContext.RegisterReceiver(moBluetoothBroadcastReceiver, oFilter);

            // The receiver is registered before the bond is started so that a fast bond-state
            // change is not missed. The returned value is whatever the adapter reports for
            // starting the bond.
            return cBleAdapter.Instance.CreateBond(); ;
        }


        // disconnect from the device
        public override void Disconnect(Context poContext)
        {
            // The null check lets Disconnect run even if CreateBond was never called. Clearing the
            // field afterwards keeps a second Disconnect from unregistering the same receiver
            // twice, which Android rejects.
            if (moBluetoothBroadcastReceiver != null)
            {
                poContext.UnregisterReceiver(moBluetoothBroadcastReceiver);
                moBluetoothBroadcastReceiver = null;
            }

            // The adapter is disconnected whether or not a receiver was registered.
            cBleAdapter.Instance.Disconnect();
        }


        // callback if a characteristic os read
        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            // Incoming UUIDs are upper-cased and compared with the constants in order; the first
            // match forwards the raw bytes and the GATT status, cast to int, to mBleCallBack. A
            // UUID that matches none of the branches produces no callback at all, so a new
            // readable characteristic needs its own branch here.
            if (characteristic.Uuid.ToString().ToUpper().Equals(MASTER_SOFTWARE_VERSION_UUID))
            {
                mBleCallBack.OnReadMasterSoftwareVersion(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_TIME_UUID))
            {
                mBleCallBack.OnReadSystemTime(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_DATE_UUID))
            {
                mBleCallBack.OnReadSystemDate(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(ALARM_ENTRY_COUNT_UUID))
            {
                mBleCallBack.OnReadAlarmEntryCount(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(ALARM_ENTRY_VALUE_UUID))
            {
                mBleCallBack.OnReadAlarmEntryValue(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(EVENT_ENTRY_COUNT_UUID))
            {
                mBleCallBack.OnReadEventEntryCount(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(EVENT_ENTRY_VALUE_UUID))
            {
                mBleCallBack.OnReadEventEntryValue(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SETTINGS_VALUE_UUID))
            {
                mBleCallBack.OnReadSettingValue(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SUPERVISOR_SOFTWARE_VERSION_UUID))
            {
                mBleCallBack.OnReadSupervisorSoftwareVersion(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_ENTRY_COUNT_UUID))
            {
                mBleCallBack.OnReadSystemEntryCount(characteristic.GetValue(), (int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_ENTRY_VALUE_UUID))
            {
                mBleCallBack.OnReadSystemEntryValue(characteristic.GetValue(), (int)status);
                return;
            }
        }




        // read the alarm entry count
        public override bool ReadAlarmEntryCount()
        {
            // Every read method follows this pattern: it fetches the characteristic from
            // moCharacteristics by its UUID key, casts it, and returns the adapter's result for
            // starting the read. The value itself arrives later in OnCharacteristicRead.
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[ALARM_ENTRY_COUNT_UUID]));
        }


        // read the software version of the master
        public override bool ReadMasterSoftwareVersion()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[MASTER_SOFTWARE_VERSION_UUID]));
        }


        // callback if a characteristic was written to the device
        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            // Write completions carry only a status. A completed write to the
            // authorization-password characteristic is reported as OnEncryptConnection rather than
            // as a write event.
            if (characteristic.Uuid.ToString().ToUpper().Equals(AUTHORIZATION_PASSWORD_UUID))
            {
                mBleCallBack.OnEncryptConnection((int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(ALARM_ENTRY_INDEX_UUID))
            {
                mBleCallBack.OnWriteAlarmEntryIndex((int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(EVENT_ENTRY_INDEX_UUID))
            {
                mBleCallBack.OnWriteEventEntryIndex((int)status);
                return;
            }

            else if (characteristic.Uuid.ToString().ToUpper().Equals(SETTINGS_ID_UUID))
            {
                mBleCallBack.OnWriteSettingId((int)status);
                return;
            }
            else if (characteristic.Uuid.ToString().ToUpper().Equals(SYSTEM_ENTRY_INDEX_UUID))
            {
                mBleCallBack.OnWriteSystemEntryIndex((int)status);
                return;
            }
        }


        // read the date of the pump
        public override bool ReadSystemDate()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SYSTEM_DATE_UUID]));
        }


        // read the time of the pump
        public override bool ReadSystemTime()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SYSTEM_TIME_UUID]));
        }


        // write the alarm entry index
        public override bool WriteAlarmEntryIndex(byte[] pbyData)
        {
            // The caller supplies the encoded index bytes, which are passed to the adapter
            // unchanged.
            return (cBleAdapter.Instance.WriteCharacteristic((BluetoothGattCharacteristic)moCharacteristics[ALARM_ENTRY_INDEX_UUID], pbyData));
        }


        // read the alarm entry value
        public override bool ReadAlarmEntryValue()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[ALARM_ENTRY_VALUE_UUID]));
        }


        // read the event entry count
        public override bool ReadEventEntryCount()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[EVENT_ENTRY_COUNT_UUID]));
        }


        // write the event entry count index
        public override bool WriteEventEntryIndex(byte[] pbyData)
        {
            return (cBleAdapter.Instance.WriteCharacteristic((BluetoothGattCharacteristic)moCharacteristics[EVENT_ENTRY_INDEX_UUID], pbyData));
        }


        // read event value from the index
        public override bool ReadEventEntryValue()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[EVENT_ENTRY_VALUE_UUID]));
        }


        // read the setting value from teh connected device
        public override bool ReadSettingValue()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SETTINGS_VALUE_UUID]));
        }


        // write a setting id
        public override bool WriteSettingId(int piSettingId)
        {
            // Unlike the index writers, this method builds its own payload: an 8-byte buffer that
            // cGarvoDorUtil.CreateGLB_SAFE_VAR fills from the setting id. The buffer is then
            // written to the settings-id characteristic, and its completion is reported through
            // OnWriteSettingId.
            byte[] oData = new byte[8];
            cGarvoDorUtil.CreateGLB_SAFE_VAR(piSettingId, oData);
            return (cBleAdapter.Instance.WriteCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SETTINGS_ID_UUID], oData));
        }


        // read the software version of the supervisor
        public override bool ReadSupervisorSoftwareVersion()
        {
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SUPERVISOR_SOFTWARE_VERSION_UUID]));
        }


        // read the system entry count
        public bool ReadSystemEntryCount()
        {
            // The three system-entry methods are not overrides, so they can only be reached
            // through a cGarvoDorBleV15 reference such as moInstance, not through aGarvoDorBle.
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SYSTEM_ENTRY_COUNT_UUID]));
        }


        // write the system entry index
        public bool WriteSystemEntryIndex(byte[] pbyData)
        {
            // The completion of this write is reported to mBleCallBack as OnWriteSystemEntryIndex.
            return (cBleAdapter.Instance.WriteCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SYSTEM_ENTRY_INDEX_UUID], pbyData));
        }


        // read a system entry value
        public bool ReadSystemEntryValue()
        {
            // The value read here is delivered through OnReadSystemEntryValue.
            return (cBleAdapter.Instance.ReadCharacteristic((BluetoothGattCharacteristic)moCharacteristics[SYSTEM_ENTRY_VALUE_UUID]));
        }


        // reeiver call back
        public void BluetoothBroadcastReceiverCallback(Intent poIntent)
        {
            // Intents with any other action are ignored.
            if (poIntent.Action.Equals("android.bluetooth.device.action.BOND_STATE_CHANGED"))
            {
                // If an extra is missing, the int.MinValue default can never equal a Bond value,
                // so a malformed intent triggers no callback.
                int miBondState = poIntent.GetIntExtra("android.bluetooth.device.extra.BOND_STATE", int.MinValue);
                int miPreviousBondState = poIntent.GetIntExtra("android.bluetooth.device.extra.PREVIOUS_BOND_STATE", int.MinValue);

                // OnBondingFinished fires only once the new state is Bonded; every other
                // transition returns without calling back. A failed bond therefore produces no
                // notification from this method.
                if (miBondState == (int)Bond.Bonded)
                {
                    mBleCallBack.OnBondingFinished();
                    return;
                }
                else if (miPreviousBondState == (int)Bond.Bonding)
                {
                    return;
                }
            }
        }
    }
}
