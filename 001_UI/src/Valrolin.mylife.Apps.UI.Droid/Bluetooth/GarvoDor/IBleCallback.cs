using System;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    /// <summary>
    /// Callbacks for the Garvodor connection: connection state, service discovery, bonding, and the
    /// results of read and write requests. Every request result carries its status, and every read
    /// result also carries the bytes the device returned. Entries and settings are addressed in two
    /// steps: a write reports the index or id being set, and the matching read reports the value,
    /// as with OnWriteAlarmEntryIndex and OnReadAlarmEntryValue.
    /// </summary>
    public interface IBleCallback
    {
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
        /// callback to notify that the supervisor software version is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadSupervisorSoftwareVersion(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the status of encrypting the connection is set
        /// </summary>
        /// <param name="piStatus">status of the request</param>
        void OnEncryptConnection(int piStatus);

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
        /// callback to notify that the id of a init setting of LIN commands is set on the device
        /// </summary>
        /// <param name="piStatus">status of the request</param>
        void OnWriteSettingId(int piStatus);

        /// <summary>
        /// callback to notify that the value of the init setting id is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadSettingValue(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the amount of available alarm entries is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadAlarmEntryCount(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the amount of available event entries is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadEventEntryCount(Byte[] pbyData, int piStatus);

        /// <summary>
        /// callback to notify that the index of a alarm entry is set on the device
        /// </summary>
        /// <param name="piStatus">status of the request</param>
        void OnWriteAlarmEntryIndex(int piStatus);

        /// <summary>
        /// callback to notify that the index of a event entry is set on the device
        /// </summary>
        /// <param name="piStatus">status of the request</param>
        void OnWriteEventEntryIndex(int piStatus);

        /// <summary>
        /// callback to notify that a alarm entry is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadAlarmEntryValue(Byte[] pbyData, int piStatus);

        /// <summary>
        /// System entry counterpart of OnReadAlarmEntryCount and OnReadEventEntryCount. v holds the
        /// data returned by the request and status its status.
        /// </summary>
        void OnReadSystemEntryCount(Byte[] v, int status);

        /// <summary>
        /// System entry counterpart of OnReadAlarmEntryValue and OnReadEventEntryValue, with the
        /// same meaning of v and status.
        /// </summary>
        void OnReadSystemEntryValue(Byte[] v, int status);

        /// <summary>
        /// callback to notify that a event entry is read from the device
        /// </summary>
        /// <param name="pbyData">feedback data of the request</param>
        /// <param name="piStatus">status of the request</param>
        void OnReadEventEntryValue(Byte[] pbyData, int piStatus);

        /// <summary>
        /// Reports that the index of a system entry is set on the device, before its value is read
        /// through OnReadSystemEntryValue.
        /// </summary>
        void OnWriteSystemEntryIndex(int piStatus);
    }
}
