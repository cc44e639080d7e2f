using System;

using Android.Bluetooth;

using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112;
using Valrolin.mylife.Apps.UI.Droid.Ble.BLED112.Device;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor15
{
    /// <summary>
    /// Abstract class which represents a GarvoDorBLE device.
    /// GarvoDor devices are using a BLE stack from SiLabs -> BLED112 -> so the standard BluetoothGatt class 
    /// has to be used for manipulation of characteristics (read/write). (there might be other devices with the same BLE stack thatcan be implemented in this way)
    /// Do only use this class with GarvoDor devices and nothing else.
    /// </summary>
    abstract class aGarvoDorBle : aBleDevice
    {
        /// <summary>
        /// Status of a successful BLE operation.
        /// </summary>
        public const int SUCCESS = 0;

        /// <summary>
        /// Status while waiting for a BLE operation.
        /// </summary>
        public const int WAITING = -1;

        /// <summary>
        /// Is GarvoDor BT address.
        /// </summary>
        public const String GARVODOR_BT_ADDRESS = "EC:2A:F0";

        /// <summary>
        /// Constructor.
        /// </summary>
        protected aGarvoDorBle()
        {
        }        

        /// <summary>
        /// Method to read the alarm memory count from a GarvoDor.
        /// </summary>
        /// <returns></returns>
        public abstract Boolean ReadAlarmEntryCount();

        /// <summary>
        /// Called when a characteristic is written to the BLE device.
        /// Used to proceed export with callback.
        /// </summary>
        /// <param name="gatt">BluetoothGatt</param>
        /// <param name="characteristic">BluetoothGattCharacteristic</param>
        /// <param name="status">GattStatus</param>
        public abstract override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status);

        /// <summary>
        /// Writes a submitted value (must be pbyData.Length  = 2;) to the AlarmEntryIndex memory address of GarvoDor for executing a read operation to receive
        /// the alarm at this index.
        /// </summary>
        /// <param name="pbyData">1 byte index</param>
        /// <returns>True if write operation executed successfully, otherwise false.</returns>
        public abstract Boolean WriteAlarmEntryIndex(byte[] pbyData);

        /// <summary>
        /// Reads the alarm that was previously selected by submitting an index with WriteAlarmEntryIndex.
        /// Data structure for GarvoDor 16 and upwards: 1 Byte indicating the state, 1 Byte the id, 16 byte timestamp.
        /// Data structure for GarvoDor 15 and lower: 1 Byte indicating the state, 1 Byte the id, 2 + 3 byte timestring (together 5 bytes).
        /// </summary>        
        public abstract Boolean ReadAlarmEntryValue();

        /// <summary>
        /// Method to read the event memory count from a GarvoDor.
        /// </summary>
        public abstract Boolean ReadEventEntryCount();

        /// <summary>
        /// Writes a submitted id (must be pbyData.Length  = 2;) to the memory address of GarvoDor for executing a read operation to receive
        /// the event with the passed id.
        /// </summary>
        /// <param name="pbyData">2 byte event id</param>
        /// <returns>True if write operation executed successfully, otherwise false.</returns>
        public abstract Boolean WriteEventEntryIndex(byte[] pbyData);

        /// <summary>
        /// Reads the event that was previously selected by submitting an id with WriteEventEntryIndex.
        /// </summary>
        public abstract Boolean ReadEventEntryValue();

        /// <summary>
        /// Method to read current value of setting.
        /// </summary>
        public abstract Boolean ReadSettingValue();
        
        /// <summary>
        /// Method to write id of settings we want to read.
        /// </summary>
        public abstract Boolean WriteSettingId(Int32 piSettingId);

        /// <summary>
        /// Method to read the supervisor software version.
        /// </summary>
        public abstract Boolean ReadSupervisorSoftwareVersion();
    }
}
