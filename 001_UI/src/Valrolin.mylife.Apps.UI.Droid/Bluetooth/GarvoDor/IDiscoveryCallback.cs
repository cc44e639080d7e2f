using System;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    /// <summary>
    /// Discovery results plus a subset of the IBleCallback callbacks, declared with the same
    /// signatures: connection, services, bonding, master version, date, time and encryption.
    /// </summary>
    public interface IDiscoveryCallback
    {
        /// <summary>
        /// Device discovery has completed and no pairable device could be found.
        /// </summary>
        void onDeviceDiscoveryFinished();

        /// <summary>
        /// Device discovery found a bluetooth device with the GarvoDor given DiscoveryUUID
        /// </summary>
        void onDeviceDiscovered(String ptAddress);


        /// <summary>
        /// callback to notify that a connection with Garvodor is established
        /// </summary>
        void OnDeviceConnected();

        /// <summary>
        /// callback to notify that there is no connection with the Garvodor
        /// </summary>
        void OnDeviceDisconnected();

        /// <summary>
        /// callback to notify that the services are discovered
        /// </summary>
        /// <param name="pbSuccess"> true if the service discovering was successful, otherwise false </param>   
        void OnServicesDiscovered(Boolean pbSuccess);

        /// <summary>
        /// callback to notify that the bonding is finished
        /// </summary>
        void OnBondingFinished();

        /// <summary>
        /// callback to notify that the master software version is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadMasterSoftwareVersion(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the system date is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadSystemDate(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the system time is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadSystemTime(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the status of encrypting the connection is set
        /// </summary>
        /// <param name="status">status of the request</param>
        void OnEncryptConnection(int status);
    }
}
