using System;
using System.Runtime.InteropServices;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
    /// <summary>
    /// This class defines all functions of the DLL interface to the BLED112.
    /// </summary>
    public static class cBLED112DLLInterface
    {
        #region constants

        /// <summary>
        /// This constant defines the name of the DLL that is used to operate the BLED112.
        /// </summary>
        public const string DDL_FILE = "BLED112.dll";

        #endregion constants

        #region dll interface functions

        /// <summary>Definition of the callback that is called when the Delete Bonding has been executed.</summary>
        /// <param name="value">Status of the Delete Bonding Execution 0: Okay </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DeleteBondingRspCallback(Int32 value);

        /// <summary>Definition of the callback that is called when the Connect Device has been executed.</summary>
        /// <param name="value">Connection Status - 1: Okay | Other: Connection Failure </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ConnectDeviceRspCallback(Int32 value);

        /// <summary>Definition of the callback that is called during the connection (before encryption) to inform about current status.</summary>
        /// <param name="value">connection status value - 2: Ready | Other: Status undefined or not connection </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ConnectionStatusCallback(Int32 value);

        /// <summary>Definition of the callback that is called when the Disconnect Device has been executed.</summary>
        /// <param name="value">Connection Status 0: Okay </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DisconnectDeviceRspCallback(Int32 value);
        
        /// <summary>The disconnect evt device callback type.</summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DisconnectDeviceEvtCallback(Int32 value);

        /// <summary>Definition of the callback that is called the Discovery procedure has been told to start discovering devices.</summary>
        /// <param name="value">Response from Discovery Procedure Start 0: Okay </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DiscoveryRspCallback(Int32 value);

        ///<summary>Definition of the callback that is called when a new device has been discovered.</summary>
        ///<param name = "value">Discovery procedure return status 0: Okay | Other: Not Used </param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DiscoveryEvtCallback(Int32 value);

        ///<summary>Definition of the callback that is called when the start of encryption procedure had been executed.</summary>
        ///<param name="value">0: Okay | Other: Encryption Failure</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void EncryptStartCallback(Int32 value);

        /// <summary>Definition of the callback that is called if the port has been successfully opened.</summary>
        /// <param name="value">-1: Port opened 0: Port opened but dongle not prepared Other: Port not opened</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void OpenPortAndPrepareDongleCallback(Int32 value);

        ///<summary>Definition of the callback that is called to request the 6 digits passkey</summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PasskeyRequestCallback();

        /// <summary>Definition of the callback that is called if the services and characteristics are prepared.</summary>
        /// <param name="len">Number of prepared characteristics</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PrepareServicesAndCharacteristicsCallback(Int32 len);

        ///<summary>Definition of the callback that is called if the data from adapter has arrived.</summary>
        ///<param name = "value">0: Success | Other: Fail</param>
        ///<param name = "data">Data from BLE adapter</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ReadValueEvtCallback(Int32 value, IntPtr data);

        ///<summary>Definition of the callback that is called if the read operation has been successfully processed</summary>
        ///<param name= "value"> 0: Success | Other: Fail</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ReadValueRspCallback(Int32 value);

        /// <summary>Definition of the callback that is called if the data is sent to device.</summary>
        /// <param name="value">0: Success | Other: Fail</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteValueEvtCallback(Int32 value);

        /// <summary>Definition of the callback that is called if the data is sent to BLE adapter.</summary>
        /// <param name="value">0: Success | Other: Fail</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteValueRspCallback(Int32 value);

        ///<summary>Function that performs a system reset to the BLED112 connected by USB.</summary>
        [DllImport(DDL_FILE)]
        public static extern void systemReset();

        /// <summary>Function that deletes the bonding of the peripheral specified by parameter.</summary>
        /// <param name="deleteBondingRspCallback"> Callback that is called when function returns</param>
        [DllImport(DDL_FILE)]
        public static extern Int32 deleteBonding([MarshalAs(UnmanagedType.FunctionPtr)] DeleteBondingRspCallback deleteBondingRspCallback);

        /// <summary>Function that purges/deletes bondings of other peripherals.</summary>
        /// <param name="deleteBondingRspCallback"> Callback that is called when function returns</param>
        [DllImport(DDL_FILE)]
        public static extern Int32 deleteOtherBonding([MarshalAs(UnmanagedType.FunctionPtr)] DeleteBondingRspCallback deleteBondingRspCallback);

        /// <summary>Function that starts the discovery of new devices.</summary>
        /// <param name="discoveryRspCallback">Callback that is called when the discovery task request has been acknowledged</param>
        /// <param name="discoveryEvtCallback">Callback that is called when a new device has been discovered</param>
        [DllImport(DDL_FILE)]
        public static extern void startDiscovery([MarshalAs(UnmanagedType.FunctionPtr)] DiscoveryRspCallback discoveryRspCallback, [MarshalAs(UnmanagedType.FunctionPtr)] DiscoveryEvtCallback discoveryEvtCallback);

        /// <summary>Function that stops the discovery of new devices.</summary>
        [DllImport(DDL_FILE)]
        public static extern void stopDiscovery();

        /// <summary>Function that opens a port to BLED112 adapter and prepare the dongle for operation.</summary>
        /// <param name="callbackPointer">-1: Port opened 0: Port opened but dongle not prepared Other: Port not opened</param>
        [DllImport(DDL_FILE)]
        public static extern void openPortAndPrepareDongle([MarshalAs(UnmanagedType.FunctionPtr)] OpenPortAndPrepareDongleCallback callbackPointer);

        /// <summary>Function that closes an opened serial port (after the USB has been unplugged).</summary>
        [DllImport(DDL_FILE)]
        public static extern void closePortAndRelease();

        /// <summary>Function that disconnect a device specified by its serial number.</summary>
        /// <param name="disconnectRspDeviceCallbackRef">disconnect callback</param>
        [DllImport(DDL_FILE)]
        public static extern void disconnectDevice([MarshalAs(UnmanagedType.FunctionPtr)] DisconnectDeviceRspCallback disconnectRspDeviceCallbackRef);

        ///<summary>Function that connects a device specified by its attributes.</summary>
        ///<param name = "serialNr">Serial Number of Device</param>
        ///<param name = "connectDeviceRspCallback">Callback that is called when the connection request is acknowledged by the responsible device</param>
        ///<param name = "connectionStatusCallback">Callback that is called while Device is connecting before the connection in encrypted mode</param>
        ///<param name = "disconnectEvtDeviceCallback">Callback that is called when the device disconnects</param>
        [DllImport(DDL_FILE)]
        public static extern void connectDevice([MarshalAs(UnmanagedType.I4)] Int32 serialNr, [MarshalAs(UnmanagedType.FunctionPtr)] ConnectDeviceRspCallback connectDeviceRspCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ConnectionStatusCallback connectionStatusCallback, [MarshalAs(UnmanagedType.FunctionPtr)] DisconnectDeviceEvtCallback disconnectEvtDeviceCallback);

        ///<summary>Function that starts the encryption of the connection.</summary>
        ///<param name="encryptStartCallback">Callback that is called when the start of encryption has been acknowledged by the device</param>
        ///<param name="passkeyRequestCallback">Callback that is called when the device request the user to enter a 6 digits passkey</param>
        [DllImport(DDL_FILE)]
        public static extern void encryptConnection([MarshalAs(UnmanagedType.FunctionPtr)] EncryptStartCallback encryptStartCallback, [MarshalAs(UnmanagedType.FunctionPtr)] PasskeyRequestCallback passkeyRequestCallback);

        /// <summary>Function that enters the passkey (6 digits) to BLED112 to continue encrypted connection.</summary>
        /// <param name="passkey">Entered passkey value</param>
        [DllImport(DDL_FILE)]
        public static extern void passkeyEntry([MarshalAs(UnmanagedType.I4)] Int32 passkey);

        /// <summary>Function that prepares services and characteristics after encryption has finished.</summary>
        /// <param name="prepareServicesAndCharacteristicsCallback">Callback that is called when the services and characteristics are prepared</param>
        [DllImport(DDL_FILE)]
        public static extern void prepareServicesAndCharacteristics([MarshalAs(UnmanagedType.FunctionPtr)] PrepareServicesAndCharacteristicsCallback prepareServicesAndCharacteristicsCallback);

        /// <summary>Function that fills a buffer with the supervisor software version.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when the supervisor software version has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the supervisor software version request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getSupervisorSoftwareVersion([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that fills a buffer with the master software version.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when the master software version has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the master software version request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getMasterSoftwareVersion([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that writes the authorization password to pump and get the writing status (accepted or denied).</summary>
        /// <param name="writeValueEvtCallback">Callback that is called when the write operation is performed</param>
        /// <param name="writeValueRspCallback">Callback that is called when the write operation is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void setAuthorizationPassword([MarshalAs(UnmanagedType.FunctionPtr)] WriteValueEvtCallback writeValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueRspCallback writeValueRspCallback);

        /// <summary>Function that reads the pump system date.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when the system date has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the system date request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getSystemDate([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that reads the pump system time.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when the system time has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the system time request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getSystemTime([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that fills a buffer with chosen setting value.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new setting value has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the setting selection is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getSettingValue([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that selects the setting from which the data is required.</summary>
        /// <param name="settingId">Id of the  setting interested</param>
        /// <param name="writeValueEvtCallback">Callback that is called when a new setting has been selected</param>
        /// <param name="writeValueRspCallback">Callback that is called when the setting selection is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void setSettingId([MarshalAs(UnmanagedType.I4)] Int32 settingId, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueEvtCallback writeValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueRspCallback writeValueRspCallback);

        /// <summary>Function that fills a buffer with alarm entry counter.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new alarm entry data has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the alarm entry counter request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getAlarmEntryCount([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that selects the alarm entry from which the data is required.</summary>
        /// <param name="buffer">Buffer that is used to send count or index or setting id</param>
        /// <param name="bufferLen">Buffer langth</param>
        /// <param name="writeValueEvtCallback">Callback that is called when a new alarm entry has been selected</param>
        /// <param name="writeValueRspCallback">Callback that is called when the alarm entry selection is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void setAlarmEntryIndex([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, [MarshalAs(UnmanagedType.I4)] Int32 bufferLen, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueEvtCallback writeValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueRspCallback writeValueRspCallback);

        /// <summary>Function that fills a buffer with alarm entry value.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new alarm entry value has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the alarm entry value request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getAlarmEntryValue([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that fills a buffer with pump event entry counter.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new event entry data has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the event entry counter request is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getEventEntryCount([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>Function that selects the event entry from which the data is required.</summary>
        /// <param name="buffer">buffer that is used to send event index and counter</param>
        /// <param name="bufferLen">Buffer langth</param>
        /// <param name="writeValueEvtCallback">Callback that is called when a new event entry has been selected</param>
        /// <param name="writeValueRspCallback">Callback that is called when the event entry selection is acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void setEventEntryIndex([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, [MarshalAs(UnmanagedType.I4)] Int32 bufferLen, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueEvtCallback writeValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] WriteValueRspCallback writeValueRspCallback);

        /// <summary>Function that fills a buffer with pump event entry value.</summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new pump event entry data has been received</param>
        /// <param name="readValueRspCallback">Callback that is called when the read pump event entry data request has been acknowledged</param>
        [DllImport(DDL_FILE)]
        public static extern void getEventEntryValue([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>
        /// Function that fills a buffer with pump Pairing passkey.
        /// </summary>
        /// <param name="readValueEvtCallback">Callback that is called when a new data is received from pump</param>
        /// <param name="readValueRspCallback">Callback that is called when the data is loaded from pump</param>
        [DllImport(DDL_FILE)]
        public static extern void getPairingPasskey([MarshalAs(UnmanagedType.FunctionPtr)] ReadValueEvtCallback readValueEvtCallback, [MarshalAs(UnmanagedType.FunctionPtr)] ReadValueRspCallback readValueRspCallback);

        /// <summary>
        /// Checks whether dongle is connected or not.
        /// </summary>
        /// <returns>Non-zero if connected | 0 if not</returns>
        [DllImport(DDL_FILE)]
        public static extern Int32 isBLED112Connected();

        #endregion
    }
}
