using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Cloud account, login and synchronization for the UI. Automatic sync reports through
    /// OnAutomaticSync, while StartManualSync returns the same eAutomaticSyncResult directly, so
    /// both paths can share result handling. CancelAndSuspend works per patient, but ResumeAllSyncs
    /// takes no id and resumes every suspended sync, so resuming after one patient's suspension
    /// also resumes any others. Login has two forms: LoginDuringSetup takes a local patient id and
    /// LoginFinishedSetup a cPatient. Both report their outcome as eLoginState, so each listed
    /// state needs handling in the UI. HasAcceptedTerms2018 and SetUsersAcceptedTerms2018 take the
    /// login as a params array, so they also compile with no argument at all. CreateAccount expects
    /// the flags listed in its comment to be checked beforehand. It returns only a bool, so the
    /// reason for a failure is not passed back to the caller.
    /// </summary>
    public interface iUIOnlineAccountService
    {
        /// <summary>
        /// Event that is fired if the automatic synchronization is started and/or returned a certain result.
        /// </summary>
        event EventHandler<UIOnlineAccountService.eAutomaticSyncResult> OnAutomaticSync;

        /// <summary>
        /// /// Start the automatic synchronization. If the User starts the App
        /// and if the last syncDate is older than the StartupSyncTimeInSeconds the Opensync process is started.
        /// In any other case this function is not doing anything:
        /// - User not logged in
        /// - Last sync is < StartupSyncTimeInSeconds (1 day)
        /// </summary>
        /// <param name="poPatientId">Patient_ID</param>
        /// <param name="pbCheckTimeSpan"></param>
        Task StartRestrictedAutomaticSync(Guid poPatientId, bool pbCheckTimeSpan = true);

        /// <summary>
        /// Start the manual synchronization each time the button in the UI is pressed
        /// </summary>
        /// <returns>NoUserException, NoNetworkException, Successful</returns>
        Task<UIOnlineAccountService.eAutomaticSyncResult> StartManualSync(Guid lastSelectedPatient);

        /// <summary>
        /// Create the new user in the cloud. All fields in the cNewAccountEntity must be filled and correct validation must be applied!
        /// The following flags must be set before running the create account process:
        /// - Check if all fields are filled and have a correct value (according email address, language, ...)
        /// - Check that the flag IsEmailAddressClaimed is set, if the user want to use the email address for login + recovery
        /// - Check that the flag Is16YearsOld is set, if the user is 16 or older (13 years in the US and Canada)
        /// - Check that the flag CloudTermsAccepted is set, if the user has accepted the terms for the cloud
        /// - Check that the flag DSGVOTermsAccepted is set, if the user has accepted the terms for the usage of private data
        /// </summary>
        /// <param name="ptNewAccountEntity"></param>
        /// <returns>true account created, false if not</returns>
        Task<bool> CreateAccount(cNewAccountEntity ptNewAccountEntity);

        /// <summary>
        /// Get a list of all possible countries returned from the backend.
        /// </summary>
        /// <returns>country list</returns>
        Task<List<string>> GetCountries();

        /// <summary>
        /// Get a list of all available distributors sorted by Order and DistributorCode.
        /// If the cloud returns an error, an empty list will be returned.
        /// </summary>
        /// <returns>distributors list</returns>
        Task<List<cDistributor>> GetDistributors();

        /// <summary>
        /// Fetch the patient's AcceptedTerms2018-flag from the backend.
        /// </summary>
        /// <returns>Does the user have a subscribed account and has he already accepted all terms (agb/dse)?</returns>
        Task<bool> HasAcceptedTerms2018(params string[] ptLogin);

        /// <summary>
        /// Sends a flag that the user has accepted the new Terms (AGB/DSE) to the backend.
        /// </summary>
        /// <returns>Method has been executed successfully</returns>
        Task<bool> SetUsersAcceptedTerms2018(params string[] ptLogin);

        /// <summary>
        /// Creates a patient on the online service.
        /// </summary>
        /// <param name="poPatientId">Id of patient (in local db) to expose to the cloud</param>
        /// <returns>true patient was created.</returns>
        Task<bool> CreatePatient(Guid poPatientId, string ptAccountCreationPassword);

        /// <summary>
        /// Change the password for the test user
        /// </summary>
        /// <param name="ptNewPassword">new password</param>
        /// <param name="ptLanguage">account language</param>
        /// <param name="ptLogin">old login</param>
        /// <param name="ptPassword">old password</param>
        /// <returns></returns>
        Task<bool> ChangePassword(string ptNewPassword, string ptLanguage, string ptLogin, string ptPassword);


        /// <summary>
        /// Trigger the reset password process. Two actions are taken:
        /// - a new password is created and sended to the users email address (the email address is the user id)
        /// - set the flag IsPasswordReset to true to execute an automatic refresh during the next successful login
        /// </summary>
        /// <param name="ptLogin"></param>
        /// <param name="ptLanguage"></param>
        /// <returns></returns>
        Task<bool> ResetPassword(string ptLogin, string ptLanguage);

        /// <summary>
        /// Login to the backend.
        /// Check if the Username is available and check if the matching email address is valid using refference https://code.msdn.microsoft.com/silverlight/Regex-Email-Validation-1f863690 (Address Validator)
        /// </summary>
        /// <param name="poPatientIdLocal">usable patient id for usage limited during setup wizard</param>
        /// <param name="piAppProfileId">AppProfileId of the user.</param>
        /// <param name="ptLogin">login</param>
        /// <param name="ptPassword">password</param>
        /// <returns>LoginState.Ok if login success, <para/>
        /// LoginState.WrongUsernamePassword, <para/>
        /// LoginState.WrongVersion,<para/>
        /// LoginState.MissingProfileKey = Password or Username has not the correct length or the (valid) email address is missing in the online profile. The user needs to contact MyCarelink to fix this problem, <para/>
        /// LoginState.NotActivated, <para/>
        /// LoginState.NoMobileAccess, <para/>
        /// LoginState.Network, <para/>
        /// LoginState.DeviceWithDuplicatedSerialNumber, <para/>
        /// LoginState.ConnectionProblem, <para/>
        /// LoginState.AccountDeactivated, <para/>
        /// LoginState.EmailAdressNotValidated<para/>
        /// </returns>
        Task<UIOnlineAccountService.eLoginState> LoginDuringSetup(Guid poPatientIdLocal, Guid piAppProfileId, string ptLogin, string ptPassword);

        /// <summary>
        /// Login to the backend.
        /// Check if the Username is available and check if the matching email address is valid using refference https://code.msdn.microsoft.com/silverlight/Regex-Email-Validation-1f863690 (Address Validator)
        /// </summary>
        /// <param name="poPatientProfile">patient of the finished setup</param>
        /// <param name="piAppProfileId">AppProfileId of the user.</param>
        /// <param name="ptLogin">login</param>
        /// <param name="ptPassword">password</param>
        /// <returns>
        /// LoginState.Ok if login success, <para/>
        /// LoginState.WrongUsernamePassword, <para/>
        /// LoginState.WrongVersion,<para/>
        /// LoginState.MissingProfileKey = Password or Username has not the correct length or the (valid) email address is missing in the online profile. The user needs to contact MyCarelink to fix this problem, <para/>
        /// LoginState.NotActivated, <para/>
        /// LoginState.NoMobileAccess, <para/> 
        /// LoginState.Network, <para/> 
        /// LoginState.DeviceWithDuplicatedSerialNumber, <para/>
        /// LoginState.ConnectionProblem, <para/>
        /// LoginState.AccountDeactivated, <para/>
        /// LoginState.EmailAdressNotValidated<para/>
        /// </returns>
        Task<UIOnlineAccountService.eLoginState> LoginFinishedSetup(cPatient poPatientProfile, Guid piAppProfileId, string ptLogin, string ptPassword);

        /// <summary>
        /// Trys to the retrieve the patient id from the cloud for the given user credentials.
        /// </summary>
        /// <param name="ptUserName">Name of the pt user.</param>
        /// <param name="ptPassword">The pt password.</param>
        /// <returns></returns>
        Task<Guid?> GetOnlinePatientId(string ptUserName, string ptPassword);

        /// <summary>
        /// Check if any update is available. Therefore the method connects to playStore and queries the actual version name.<para/>
        /// This is only queried once per day.
        /// </summary>
        /// <returns>true: An update is available<br>false:App is aon the latest version or any error</br></returns>
        Task<bool> IsUpdateAvailable();

        /// <summary>
        /// Checks whether the installed app version is blocked.
        /// </summary>
        Task<bool> IsVersionBlocked();

        /// <summary>
        /// Synchronizes the distributor list from the cloud with the data in the local database if the last synchronization is longer ago than 24h.
        /// </summary>
        Task SynchronizeDistributorList();

        /// <summary>
        /// Cancels and suspends the synchronization queue. If the sync is currently active the task will be canceled and have to wait for pending calculations.
        /// When the sync has completely finished the UIService.SyncProgressEvent will be fired with a remaining count of 0 (-1 in exceptional cases).
        /// </summary>
        Task CancelAndSuspend(Guid poPatientId);

        /// <summary>
        /// Resumes all suspended synchronizations.
        /// </summary>
        void ResumeAllSyncs();
    }
}
