using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

using Android.Bluetooth;
using Android.Content;

using Valrolin.mylife.Apps.UI.Droid.Bluetooth;
using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;

namespace Valrolin.mylife.Apps.UI.Droid.Ble.BLED112.Device
{
    /// <summary>
    /// Abstract class which represents a BLE device reached through the BluetoothGatt of cBleAdapter.
    /// It keeps the connection state and the discovered characteristics and hands the GATT callbacks on to the registered callback.
    /// </summary>
    public abstract class aBleDevice : BluetoothGattCallback
    {
        /// <summary>
        /// The UUIDs are upper case because OnServicesDiscovered stores its keys upper cased, and
        /// lookups compare them exactly.
        /// </summary>
        public const string MASTER_SOFTWARE_VERSION_UUID = "669A0C20-0008-969E-E211-FCBEB0147BC5";
        public const string AUTHORIZATION_PASSWORD_UUID = "669A0C20-0008-969E-E211-FCBEB2147BC5";
        public const string SYSTEM_DATE_UUID = "669A0C20-0008-969E-E211-FCBEC63B7BC5";
        public const string SYSTEM_TIME_UUID = "669A0C20-0008-969E-E211-FCBEC73B7BC5";

        /// <summary>
        /// True while the device is connected.
        /// </summary>
        public bool mbIsConnected;

        /// <summary>
        /// Discovered characteristics by upper case UUID.
        /// </summary>
        protected Dictionary<string, BluetoothGattCharacteristic> moCharacteristics = new Dictionary<string, BluetoothGattCharacteristic>();

        /// <summary>
        /// Either field may be null. SetCallBack fills whichever interface the object implements,
        /// and every use in this class goes through ?. for that reason.
        /// </summary>
        protected IDiscoveryCallback mBleDiscoveryCallBack;
        protected IBleCallback mBleCallBack;

        /// <summary>
        /// Sets the callback (an IBleCallback or an IDiscoveryCallback) that receives the results.
        /// </summary>
        public void SetCallBack(object poCallBack)
        {
            // An object that implements neither interface clears both fields. One that implements
            // both gets each connection and discovery notification twice, once through each field.
            mBleCallBack = poCallBack as IBleCallback;
            mBleDiscoveryCallBack = poCallBack as IDiscoveryCallback;
        }

        /// <summary>
        /// Scans for devices for the given time; each device found goes to the discovery callback.
        /// </summary>
        public async Task StartDeviceDiscovery(int piTimeout)
        {
            // The timeout is set on the shared adapter singleton, so it also applies to any later
            // scan.
            cBleAdapter.Instance.DeviceScanTimeout = piTimeout;
            await cBleAdapter.Instance.StartScanningForDevices(mBleDiscoveryCallBack);
        }

        public void ConnectToDevice(string ptAddress)
        {
            cBleAdapter.Instance.ConnectToDevice(ptAddress, this);
        }

        public bool DiscoverServices()
        {
            return cBleAdapter.Instance.DiscoverServices();
        }

        /// <summary>
        /// Authorizes the connection by writing the password (the device address) to the device.
        /// </summary>
        public bool EncryptConnection(string ptSerialNumber)
        {
            BluetoothGattCharacteristic loCharacteristic;
            // Returns false without writing when services were not discovered or the password
            // characteristic is absent. The text is sent as ASCII bytes.
            return moCharacteristics.TryGetValue(AUTHORIZATION_PASSWORD_UUID, out loCharacteristic)
                && cBleAdapter.Instance.WriteCharacteristic(loCharacteristic, Encoding.ASCII.GetBytes(ptSerialNumber));
        }

        public bool IsGarvoDorConnected()
        {
            // Both the GATT callback state and the adapter must report a connection.
            return mbIsConnected && cBleAdapter.Instance.IsConnected();
        }

        public abstract bool CreateBond(Context poContext);

        public abstract void Disconnect(Context poContext);

        public abstract bool ReadMasterSoftwareVersion();

        public abstract bool ReadSystemTime();

        public abstract bool ReadSystemDate();

        public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
            // Every state other than Connected, including connecting and disconnecting, is
            // reported as a disconnection. The status is not looked at.
            mbIsConnected = (newState == ProfileState.Connected);
            if (mbIsConnected)
            {
                mBleCallBack?.OnDeviceConnected();
                mBleDiscoveryCallBack?.OnDeviceConnected();
            }
            else
            {
                mBleCallBack?.OnDeviceDisconnected();
                mBleDiscoveryCallBack?.OnDeviceDisconnected();
            }
        }

        public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
        {
            foreach (BluetoothGattService loService in gatt.Services)
            {
                foreach (BluetoothGattCharacteristic loCharacteristic in loService.Characteristics)
                {
                    // Keys are upper cased to match the UUID constants. When a UUID appears in
                    // several services, the last one found is kept. Entries are added or replaced
                    // here and never removed.
                    moCharacteristics[loCharacteristic.Uuid.ToString().ToUpper()] = loCharacteristic;
                }
            }
            // Characteristics are stored even when the status is not Success. Only the flag passed
            // on tells the callback whether discovery succeeded.
            mBleCallBack?.OnServicesDiscovered(status == GattStatus.Success);
            mBleDiscoveryCallBack?.OnServicesDiscovered(status == GattStatus.Success);
        }
    }
}
