/*
 * Wraps the phone's Bluetooth adapter as one shared instance that runs timed LE scans and holds a
 * single GATT connection. A scan reports each new address once to an IDiscoveryCallback and,
 * unless stopped early, signals the end after DeviceScanTimeout milliseconds. After
 * ConnectToDevice stores the GATT handle, the service, bond, read and write methods all act on
 * that one connection. The lock keeps the scan's timer and StopScanningForDevices from both ending
 * the same scan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Bluetooth;
using Android.Content;
using Android.Util;

using Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor;
using Valrolin.mylife.Apps.UI.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth
{

    /// <summary>
    /// Class which represents the BlueTooth Adapter of the device.
    /// </summary>
    public class cBleAdapter : Java.Lang.Object, BluetoothAdapter.ILeScanCallback
    {
        /// <summary>
        /// Singelton instance
        /// </summary>
        public static cBleAdapter Instance = new cBleAdapter();

        /// <summary>
        /// Private, so the static Instance is the only object; the adapter is taken from the
        /// BluetoothManager system service when that instance is created.
        /// </summary>
        private cBleAdapter()
        {
            Android.Content.Context loContext = Android.App.Application.Context;        
            moBluetoothAdapter = ((BluetoothManager)loContext.GetSystemService(Android.App.Application.BluetoothService)).Adapter;
            mbIsScanning = false;
        }

        private BluetoothGatt moBluetoothGatt;
        protected BluetoothAdapter moBluetoothAdapter;
        private Hashtable moDiscoveredDevices;
        /// <summary>
        /// Scan length in milliseconds, 10000 by default, read and changed through
        /// DeviceScanTimeout.
        /// </summary>
        private int miTimeout = 10000;
        protected bool mbIsScanning;
        private IDiscoveryCallback moDiscoveryCallback;

        /// <summary>
        /// Guards mbIsScanning so the delayed end of StartScanningForDevices and an explicit
        /// StopScanningForDevices decide one after the other whether the scan is still running.
        /// </summary>
        private readonly object moSyncLock = new object();

        public int DeviceScanTimeout
        {
            get { return miTimeout; }
            set { miTimeout = value; }
        }

        public ICollection<BluetoothDevice> GetBondedDevices()
        {
            return moBluetoothAdapter.BondedDevices;
        }

        public ICollection<BluetoothDevice> getBondedDevices()
        {
            return moBluetoothAdapter.BondedDevices;
        }

        private BluetoothDevice GetRemoteDevice(string ptAddress)
        {
            return moBluetoothAdapter.GetRemoteDevice(ptAddress);
        }

        public async Task StartScanningForDevices(IDiscoveryCallback poDiscoveryCallback)
        {
            // Each scan starts with an empty address table and the new callback, so addresses seen
            // in an earlier scan are reported again.
            moDiscoveredDevices = new Hashtable();
            moDiscoveryCallback = poDiscoveryCallback;
            this.mbIsScanning = true;
            
            moBluetoothAdapter.StartLeScan(this);

            // The scan ends only after this delay; with the default of 10000 the finish callback
            // comes about 10 s later, unless StopScanningForDevices ran first and cleared
            // mbIsScanning, in which case onDeviceDiscoveryFinished is not called.
            await Task.Delay(miTimeout);            

            lock (moSyncLock)
            {
                if (mbIsScanning)
                {
                    mbIsScanning = false;
                    moBluetoothAdapter.StopLeScan(this);
                    moDiscoveryCallback.onDeviceDiscoveryFinished();
                }
            }
        }

        public void StopScanningForDevices()
        {
            lock (moSyncLock)
            {
                // Clearing the flag under the lock makes the pending timer in
                // StartScanningForDevices skip its stop and its finish callback.
                mbIsScanning = false;
                moBluetoothAdapter.StopLeScan(this);
            }
        }

        /// <summary>
        /// Method returns the current available services of the device.
        /// </summary>
        /// <returns>Object list which represent the available Services</returns>
        public IList<BluetoothGattService> GetServices()
        {
            // Uses the handle set by ConnectToDevice; before any connection moBluetoothGatt is
            // null and this throws NullReferenceException.
            return moBluetoothGatt.Services;
        }


        /// <summary>
        /// Method for closing the connection to a GATT server
        /// </summary>
        internal void CloseConnection()
        {
            System.Console.WriteLine("CloseConnection ");
            try
            {
                // Any exception from Close, including a NullReferenceException when no connection
                // was made, is caught and written to the console, so CloseConnection never throws.
                moBluetoothGatt.Close();
                cTutorialView.WriteLogFile("CloseConnection ", "moBluetoothGatt.Close() ","pump_log.txt");

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("CloseConnection Exception " + ex.Message);
            }
        }

        public void ConnectToDevice(string ptAddress, BluetoothGattCallback poCallback)
        {
            // autoConnect is false; connection and GATT events go to poCallback, and the returned
            // handle becomes the one all later calls use.
            moBluetoothGatt = GetRemoteDevice(ptAddress).ConnectGatt(Android.App.Application.Context, false, poCallback);
        }

        public bool DiscoverServices()
        {
            return moBluetoothGatt.DiscoverServices();
        }

        public void OnLeScan(BluetoothDevice bleDevice, int rssi, byte[] scanRecord)
        {
            // The table is keyed by address, so repeated advertisements of one device during a
            // scan reach the callback only once.
            if (!moDiscoveredDevices.ContainsKey(bleDevice.Address))
            {
                moDiscoveredDevices.Add(bleDevice.Address, bleDevice.Address);
                moDiscoveryCallback.onDeviceDiscovered(bleDevice.Address);
            }
        }

        public bool IsConnected()

        {
            // Asks the BluetoothManager for the real GATT connection state of the stored device
            // instead of keeping a flag; false when no connection was ever made.
            if (moBluetoothGatt != null)
                return ((BluetoothManager)Android.App.Application.Context.GetSystemService(Android.App.Application.BluetoothService)).GetConnectionState(moBluetoothGatt.Device, ProfileType.Gatt) == ProfileState.Connected;
            else
                return false;
        }

        /// <summary>
        /// Disconnect from the connected device.
        /// </summary>
        public void Disconnect()
        {
            if (moBluetoothGatt != null)
            {
                System.Console.WriteLine("Disconnect Device");
                cTutorialView.WriteLogFile("Disconnect", "Disconnect Device", "pump_log.txt");
                // Only disconnects; the handle is kept, and CloseConnection is the separate call
                // that closes it.
                moBluetoothGatt.Disconnect();

            }
        }
        public bool CreateBond()
        {
            return moBluetoothGatt.Device.CreateBond();
        }
        public bool ReadCharacteristic(BluetoothGattCharacteristic poCharacteristic)
        {
            return moBluetoothGatt.ReadCharacteristic(poCharacteristic);
        }

        public bool WriteCharacteristic(BluetoothGattCharacteristic poCharacteristic, byte[] pbyValue)
        {
            // The value is stored on the characteristic first; if that is refused, no write is
            // started and false is returned.
            if (!poCharacteristic.SetValue(pbyValue))
            {
                return false;
            }

            return moBluetoothGatt.WriteCharacteristic(poCharacteristic);
        }

        public void RemoveBound(BluetoothDevice bluetoothDevice)
        {
            // removeBond is looked up on the device's Java class by name with no parameters and
            // invoked through reflection.
            Java.Lang.Reflect.Method m = bluetoothDevice.Class.GetMethod("removeBond", null);
            m.Invoke(bluetoothDevice, null);
        }
    }
}
