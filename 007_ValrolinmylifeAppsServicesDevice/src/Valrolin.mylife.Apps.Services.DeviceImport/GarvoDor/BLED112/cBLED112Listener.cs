namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
    #region Internal Types

    /// <summary>
    /// This enumeration defines the subjects of the errors that can be reported by the BLED112 after establishing connection.
    /// </summary>
    public enum eBLED112ErrorSubject
    {
        /// <summary>The bled 112 pump is not connected</summary>
        NOT_CONNECTED = 0,

        /// <summary>The bled 112 pump unable to open port</summary>
        OPEN_PORT,

        /// <summary>The bled 112 pump unable to connect</summary>
        CONNECT,

        /// <summary>Unable to get unencrypted connection status</summary>
        UNENCRYPTED_CONNECTION_STATUS,

        /// <summary>Unable to get encrypted connection status</summary>
        ENCRYPTED_CONNECTION_STATUS,

        /// <summary>Unable to encrypt connection</summary>
        ENCRYPT_CONNECTION,

        /// <summary>The bled 112 pump passkey is invalid</summary>
        PASSKEY_INVALID,

        /// <summary>Unable to prepare services</summary>
        PREPARE_SERVICES,

        /// <summary>The bled 112 disconnected prematurely</summary>
        DISCONNECT_PREMATURELY,

        /// <summary>Unable to set authorization password on pump</summary>
        SET_AUTHORIZATION_PASSWORD,

        /// <summary>The bled 112 delete bonding required</summary>
        DELETE_BONDING_REQUIRED,

        /// <summary>The bled 112 delete bonding</summary>
        DELETE_BONDING,

        /// <summary>The bled 112 delete other bonding</summary>
        DELETE_OTHER_BONDING,

        /// <summary>The bled 112 delete bonding no mac address</summary>
        DELETE_BONDING_NO_MAC_ADDRESS,

        /// <summary>The wait for delete bonding</summary>
        WAIT_FOR_DELETE_BONDING,

        /// <summary>The wait for delete other bonding</summary>
        WAIT_FOR_DELETE_OTHER_BONDING,

        /// <summary>The wait for open port</summary>
        WAIT_FOR_OPEN_PORT,

        /// <summary>The wait for start discovery</summary>
        WAIT_FOR_START_DISCOVERY,

        /// <summary>The wait for disconnect device</summary>
        WAIT_FOR_DISCONNECT_DEVICE,

        /// <summary>The wait for connect device</summary>
        WAIT_FOR_CONNECT_DEVICE,

        /// <summary>The wait for encrypt connection</summary>
        WAIT_FOR_ENCRYPT_CONNECTION,

        /// <summary>The wait for prepare services</summary>
        WAIT_FOR_PREPARE_SERVICES,

        /// <summary>The wait for unencrypted connection status</summary>
        WAIT_FOR_UNENCRYPTED_CONNECTION_STATUS,

        /// <summary>The wait for get supervisor sw version</summary>
        WAIT_FOR_GET_SUPERVISOR_SW_VERSION,

        /// <summary>The wait for get master sw version</summary>
        WAIT_FOR_GET_MASTER_SW_VERSION,

        /// <summary>The wait for get system date</summary>
        WAIT_FOR_GET_SYSTEM_DATE,

        /// <summary>The wait for get system time</summary>
        WAIT_FOR_GET_SYSTEM_TIME,

        /// <summary>The wait for get setting value</summary>
        WAIT_FOR_GET_SETTING_VALUE,

        /// <summary>The wait for get alarm entry count</summary>
        WAIT_FOR_GET_ALARM_ENTRY_COUNT,

        /// <summary>The wait for get alarm entry value</summary>
        WAIT_FOR_GET_ALARM_ENTRY_VALUE,

        /// <summary>The wait for get event entry count</summary>
        WAIT_FOR_GET_EVENT_ENTRY_COUNT,

        /// <summary>The wait for get event entry value</summary>
        WAIT_FOR_GET_EVENT_ENTRY_VALUE,

        /// <summary>The wait for get pairing passkey</summary>
        WAIT_FOR_GET_PAIRING_PASSKEY,

        /// <summary>The wait for set authorization password</summary>
        WAIT_FOR_SET_AUTHORIZATION_PASSWORD,

        /// <summary>The wait for set alarm entry index</summary>
        WAIT_FOR_SET_ALARM_ENTRY_INDEX,

        /// <summary>The wait for set setting id</summary>
        WAIT_FOR_SET_SETTING_ID,

        /// <summary>The wait for set event entry index</summary>
        WAIT_FOR_SET_EVENT_ENTRY_INDEX,

        /// <summary>The wait for passkeyrequest or connectionstatuschanged</summary>
        WAIT_FOR_PASSKEYREQUEST_OR_CONNECTIONSTATUSCHANGED,

        /// <summary>The wait for passkey entry</summary>
        WAIT_FOR_PASSKEY_ENTRY,

        /// <summary>The wait for get system entry count</summary>
        WAIT_FOR_GET_SYSTEM_ENTRY_COUNT,

        /// <summary>The wait for get system entry value</summary>
        WAIT_FOR_GET_SYSTEM_ENTRY_VALUE,

        /// <summary>The wait for set system entry index</summary>
        WAIT_FOR_SET_SYSTEM_ENTRY_INDEX,

        /// <summary>The get event entry count</summary>
        GET_EVENT_ENTRY_COUNT,

        /// <summary>The set event entry index</summary>
        SET_EVENT_ENTRY_INDEX,

        /// <summary>The get event entry value</summary>
        GET_EVENT_ENTRY_VALUE,

        /// <summary>The port already open</summary>
        PORT_ALREADY_OPEN,

        /// <summary>The passkey cancelled</summary>
        PASSKEY_CANCELLED,

        /// <summary>The passkey timeout</summary>
        PASSKEY_TIMEOUT,

        /// <summary>The get system date</summary>
        GET_SYSTEM_DATE,

        /// <summary>The get system time</summary>
        GET_SYSTEM_TIME,

        /// <summary>The get alarm entry count</summary>
        GET_ALARM_ENTRY_COUNT,

        /// <summary>The set alarm entry index</summary>
        SET_ALARM_ENTRY_INDEX,

        /// <summary>The get alarm entry value</summary>
        GET_ALARM_ENTRY_VALUE,

        /// <summary>The get setting value</summary>
        GET_SETTING_VALUE,

        /// <summary>The set setting id</summary>
        SET_SETTING_ID,

        /// <summary>The get master sw version</summary>
        GET_MASTER_SW_VERSION,

        /// <summary>The get supervisor sw version</summary>
        GET_SUPERVISOR_SW_VERSION,

        /// <summary>The get system entry count</summary>
        GET_SYSTEM_ENTRY_COUNT,

        /// <summary>The set system entry index</summary>
        SET_SYSTEM_ENTRY_INDEX,

        /// <summary>The get system entry value</summary>
        GET_SYSTEM_ENTRY_VALUE,

        // the Android BLE readout of 001_UI (cDiscoverGarvoDor, cGarvoDorImporterV15, cGarvoDorImporterV11)
        ALARMENTRYCOUNT, ALARMENTRYINDEX, ALARMENTRYVALUE, BLE_CONNECT_FAILED, BLE_DISCOVERY_FAILED, BLE_ENCRYPTION_FAILED, BLE_ENCRYPTION_FAILED_FALLBACK, BLE_READING_DATE_FAILED, BLE_READING_MASTER_VERSION_FAILED, BLE_READING_SYSTEMDATE_FAILED, BLE_READING_SYSTEMTIME_FAILED, BLE_READING_TIME_FAILED, BLE_READING_VERSION_FAILED, DISCOVER_SERVICES, EVENTENTRYCOUNT, EVENTENTRYINDEX, EVENTENTRYVALUE, MASTERSWVERSION, NOT_CONNECTION, READ_ALARMENTRYCOUNT, READ_ALARMENTRYVALUE, READ_EVENTENTRYCOUNT, READ_EVENTENTRYVALUE, READ_MASTERSWVERSION, READ_SETTINGVALUE, READ_SUPERVISORSWVERSION, READ_SYSTEMDATE, READ_SYSTEMENTRYCOUNT, READ_SYSTEMENTRYVALUE, READ_SYSTEMTIME, SETTINGID, SETTINGVALUE, SUPERVISORSWVERSION, SYSTEMDATE, SYSTEMENTRYCOUNT, SYSTEMENTRYINDEX, SYSTEMENTRYVALUE, SYSTEMTIME, WRITE_ALARMENTRYINDEX, WRITE_ENCRYPT_CONNECTION, WRITE_EVENTENTRYINDEX, WRITE_SETTINGID, WRITE_SYSTEMENTRYINDEX
    }
    #endregion Internal Types
}
