namespace Valrolin.mylife.Apps.Services.Cloud
{
    using Valrolin.mylife.Apps.Services.Cloud.DTO;

    using System.Threading.Tasks;

    /// <summary>
    /// Client-side facade over the service contracts. Most patient and sync operations come in
    /// pairs: one overload takes login credentials, the other an auth token already obtained.
    /// </summary>
    public interface iCloudService
    {
        /// <summary>
        /// Executes a method with the users auth token and tries to reauthenticate if it has expired
        /// </summary>
        /// <typeparam name="T">Return type of the method</typeparam>
        /// <param name="ptUserName">username for reauthentication</param>
        /// <param name="ptPassword">password for reauthentication</param>
        /// <param name="poMethod">a task that calls a method with the used auth token</param>
        Task<T> AuthenticateAndRun<T>(string ptUserName, string ptPassword, System.Func<string, Task<T>> poMethod);

#region Authentication

        // authentication MUST be the first method. After performing the successfully the Service
        // stores the token and the token is used for all subsequent calls.
        Task<cAuthDTO> Authenticate(string ptLogin, string ptPassword);
#endregion

#region Account

        /// <summary>
        /// The token is passed explicitly here rather than taken from the one stored by
        /// Authenticate.
        /// </summary>
        Task<bool> Logout(string ptAuthToken);

        Task<bool> CreateAccount(string ptLoginName, string ptPassword,string ptCountry, string ptFirstname ,string ptLastname, string ptLanguage);

        /// <summary>
        /// Several login names are checked in one call.
        /// </summary>
        Task<bool> HasAcceptedTerms2018(string[] ptLogin);

        Task<bool> SetUsersAcceptedTerms2018(string[] ptLogin);

        Task<bool> ResetPassword(string ptLoginName, string ptLanguage);

        /// <summary>
        /// Takes the current credentials rather than a token; ptNewPassword is only the value being
        /// set.
        /// </summary>
        Task<bool> ChangePassword(string ptNewPassword, string ptLanguage, string ptUsername, string ptPassword);

#endregion

        Task<cValrolinDistributorDTO[]> GetValrolinDistributorList(System.DateTime ptLastUpdate);

        /// <summary>
        /// Like IsVersionBlocked and GetCountrySelectorUrl, this takes neither credentials nor a
        /// token.
        /// </summary>
        Task<cApplicationUpdateDTO> CheckForUpdate(string ptLanguage);

        // causes an invitation e-Mail sent to the user. Returns true if Email could be sent
        Task<bool> InviteUser(string ptEmailAddress, string ptLastName, string ptFirstName, string ptLanguage, string ptUsername, string ptPassword);

        Task<bool> IsVersionBlocked(string ptLanguage);

#region Patient

        // Returns the contents of the latest sync-entity of type Patient on the server. The DTO does
        // not contain a synchronization id, since the ids for the single patient are synchronized as
        // part of the general patient list (see below)
        Task<cPatientDTO> GetPatient(System.Guid poPatientId, string ptUsername, string ptPassword);

        Task<bool> SendPatient(cPatientDTO poPatient, string ptUsername, string ptPassword);

        /// <summary>
        /// Token-based counterpart of the overload above.
        /// </summary>
        Task<bool> SendPatient(cPatientDTO poLocalPatient, string ptAuthToken);

        /// <summary>
        /// Creates a new patient
        /// </summary>
        /// <param name="poPatient"></param>
        /// <param name="ptUsername"></param>
        /// <param name="ptPassword"></param>
        Task<cCreatePatientOutDTO> CreatePatient(cPatientDTO poPatient, string ptUsername, string ptPassword);

#endregion

#region Events

        /// <summary>
        /// Takes both the local and the online patient id, while the contract's SyncPumpSettings
        /// takes a single patientId.
        /// </summary>
        Task<System.Collections.Generic.List<cDeviceUploadDTO>> SyncPumpSettings(System.Guid poPatientId, System.Guid poOnlinePatientId, System.Collections.Generic.List<cDeviceUploadDTO> poLocalSettings, string ptUsername, string ptPassword, bool pbSendOnly);

        Task<System.Collections.Generic.List<cDeviceUploadDTO>> SyncPumpSettings(System.Guid poPatientId, System.Guid poOnlinePatientId, System.Collections.Generic.List<cDeviceUploadDTO> loLocalDeviceUploadDtos, string ptAuthToken, bool pbSendOnly);

        /// <summary>
        /// poLastSync may be null, but the contract's lastSync is a non-nullable DateTime, so an
        /// implementation has to choose a value for null.
        /// </summary>
        Task<cSyncSessionDTO> StartSynchronizationAsync(System.Guid poPatientId, System.DateTime? poLastSync, System.DateTime poLocalTime, string ptUserName, string ptPassword);

        Task<cSyncSessionDTO> StartSynchronizationAsync(System.Guid onlineId, System.DateTime? loLastServerSyncTimeStamp, System.DateTime dateTime, string ltAuthToken);

        /// <summary>
        /// Retrieves online patient id of user. Used to check if patient still exists on server.
        /// </summary>
        /// <param name="ptUserName"></param>
        /// <param name="ptPassword"></param>
        /// <returns>online patient id or null if not existing</returns>
        Task<System.Guid?> GetOnlinePatientId(string ptUserName, string ptPassword);

        /// <summary>
        /// Uses account's authToken
        /// Retrieves online patient id of user. Used to check if patient still exists on server.
        /// </summary>
        /// <param name="ltAuthToken"></param>
        /// <returns>online patient id or null if not existing</returns>
        Task<System.Guid?> GetOnlinePatientId(string ltAuthToken);

        /// <summary>
        /// poServerMonths holds several months, but the contract's SyncEvents takes one month
        /// string per call.
        /// </summary>
        Task<System.Collections.Generic.List<cEventDTO>> SyncEvents(System.Guid poPatientId, System.Guid poOnlinePatientId, System.Collections.Generic.List<cEventDTO> poEvents, System.Collections.Generic.List<string> poServerMonths, string ptUsername, string ptPassword, System.Threading.CancellationToken poCancellationToken);

        Task<System.Collections.Generic.List<cEventDTO>> SyncEvents(System.Guid poPatientId, System.Guid poOnlinePatientId, System.Collections.Generic.List<cEventDTO> poEvents, System.Collections.Generic.List<string> poServerMonths, string ptAuthToken, System.Threading.CancellationToken poCancellationToken);

        Task<cPatientDTO> GetPatient(System.Guid onlineId, string ptAuthToken);

        Task<string> GetCountrySelectorUrl();

        /// <summary>
        /// Checks if complete sync is required. This is more restrictive as we don't only check for the current month
        /// but for all months from the oldest event date until now
        /// </summary>
        /// <param name="poOnlinePatientId">patient id for server</param>
        /// <param name="pdtOldestEventDateTimeUTC">oldest available event date</param>
        /// <param name="ptAuthToken">token for authentication</param>
        Task<bool> IsCompleteSyncRequired(System.Guid poOnlinePatientId, System.DateTime pdtOldestEventDateTimeUTC, string ptAuthToken);

#endregion
    }
}
