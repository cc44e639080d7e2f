using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.ServiceModel;

using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService;

namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    //*****************************************************************************
    /// <summary>
    /// Proxy for gathering information for cloud connection
    /// and call synchronization functions
    /// </summary>
    public class cSyncServiceProxy : cBaseProxy
    {
        private const string DEFAULT_SYNC_SERVICE_PATH = "mylifeSyncService/MylifeMobileSyncService.svc";

        private MylifeSyncServiceClient moClient;

        //*********************************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ptEndpointHostAddress">Cloud service address</param>
        public cSyncServiceProxy(string ptEndpointHostAddress)
            : base(ptEndpointHostAddress,
                   DEFAULT_SYNC_SERVICE_PATH)
        {
            Init();
        }

        //*********************************************************************
        /// <summary>
        /// Initializing client instance
        /// </summary>
        public override void Init()
        {
            base.Init();
            moClient = new MylifeSyncServiceClient(ProxyHelper.CreateBinding(), Endpoint);
        }

        #region SyncPatientList

        //*********************************************************************
        /// <summary>
        /// Sending list of patient id to delete and getting the list of
        /// patient id's to create locally
        /// </summary>
        /// <param name="poPatientsToDelete">List of patient id to delete</param>
        /// <param name="poPatientsLocal">Local existing patient across all apps</param>
        /// <param name="ptAuthToken">user authentication token</param>
        /// <returns></returns>
        public Task<string> SyncPatientList(ObservableCollection<Guid> poPatientsToDelete,
                                            ObservableCollection<Guid> poPatientsLocal,
                                            string ptAuthToken)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.SyncPatientListAsync(poPatientsToDelete, poPatientsLocal, ptAuthToken, loState); },
                resultSelector: (SyncPatientListCompletedEventArgs loCompletedArg) => loCompletedArg.Result,
                registerCompletedHandler: loHandler => moClient.SyncPatientListCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.SyncPatientListCompleted -= loHandler
                );
        }

        #endregion SyncPatientList

        #region StartSynchronizationAsync

        //*********************************************************************
        /// <summary>
        /// Start the sync process
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <param name="poLastSync"></param>
        /// <param name="poLocalTime"></param>
        /// <param name="ptAuthToken"></param>
        /// <returns></returns>
        public Task<string> StartSynchronizationAsync(Guid poPatientId, DateTime? poLastSync, DateTime poLocalTime, string ptAuthToken)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.StartSynchronizationAsync(poPatientId, (poLastSync == null) ? DateTime.MinValue.AddDays(7) : (DateTime)poLastSync, poLocalTime, ptAuthToken, loState); },
                resultSelector: (StartSynchronizationCompletedEventArgs loCompletedArg) => loCompletedArg.Result,
                registerCompletedHandler: loHandler => moClient.StartSynchronizationCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.StartSynchronizationCompleted -= loHandler
                );
        }

        #endregion StartSynchronizationAsync

        #region SyncEvents

        //*********************************************************************
        /// <summary>
        /// Starting synchronization all events for a specific month
        /// </summary>
        /// <param name="poPatientId">patient id</param>
        /// <param name="ptMonth">month</param>
        /// <param name="paLocalEvents">local event list</param>
        /// <param name="ptAuthToken">user aunthentication token</param>
        /// <returns></returns>
        public Task<byte[]>
            SyncEvents(Guid poPatientId,
                       string ptMonth,
                       byte[] paLocalEvents,
                       string ptAuthToken)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.SyncEventsAsync(poPatientId, ptMonth, paLocalEvents, ptAuthToken, loState); },
                resultSelector: (SyncEventsCompletedEventArgs loCompleted) => loCompleted.Result,
                registerCompletedHandler: loHandler => moClient.SyncEventsCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.SyncEventsCompleted -= loHandler
                );
        }

        #endregion SyncEvents

        #region SyncPumpSettings

        //*********************************************************************
        /// <summary>
        /// Starting Synchronization all pump settings
        /// </summary>
        /// <param name="poPatientId">patientt id</param>
        /// <param name="paLocalPumpSettings">local pump settings</param>
        /// <param name="ptAuthToken">user authentication token</param>
        /// <returns></returns>
        public Task<byte[]>
            SyncPumpSettings(Guid poPatientId,
                             byte[] paLocalPumpSettings,
                             string ptAuthToken)
        {
            return CallWebMethod(
                        beginWebMethod: loState => { moClient.SyncPumpSettingsAsync(poPatientId, paLocalPumpSettings, ptAuthToken, loState); },
                        resultSelector: (SyncPumpSettingsCompletedEventArgs loCompleted) => loCompleted.Result,
                        registerCompletedHandler: loHandler => moClient.SyncPumpSettingsCompleted += loHandler,
                        unregisterCompletedHandler: loHandler => moClient.SyncPumpSettingsCompleted -= loHandler
                        );
        }

        #endregion SyncPumpSettings

        #region SendPatient

        //*********************************************************************
        /// <summary>
        /// Asynchronously send a patient to the cloud.
        /// </summary>
        /// <param name="paPatientData"></param>
        /// <param name="ptAuthToken">user authentication token</param>
        /// <returns></returns>
        public Task<bool> SendPatient(byte[] paPatientData, string ptAuthToken)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.SendPatientAsync(paPatientData, ptAuthToken, loState); },
                resultSelector: (System.ComponentModel.AsyncCompletedEventArgs loCompleted) => true,
                registerCompletedHandler: loHandler => moClient.SendPatientCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.SendPatientCompleted -= loHandler
                );
        }

        #endregion SendPatient

        #region GetPatient

        //*********************************************************************
        /// <summary>
        /// Asynchronously retrieve a patient from the cloud.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <param name="ptAuthToken"></param>
        /// <returns></returns>
        public Task<byte[]> GetPatient(Guid poPatientId, string ptAuthToken)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.GetPatientAsync(poPatientId, ptAuthToken, loState); },
                resultSelector: (GetPatientCompletedEventArgs loCompleted) => loCompleted.Result,
                registerCompletedHandler: loHandler => moClient.GetPatientCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.GetPatientCompleted -= loHandler
                );
        }

        #endregion GetPatient

        #region CreatePatient

        //*********************************************************************
        /// <summary>
        /// Create patient account and upload patient info
        /// </summary>
        /// <param name="paPatientFile">patient info</param>
        /// <param name="ptUsername">username</param>
        /// <param name="ptPassword">password</param>
        /// <param name="piPlattform">plattform id</param>
        /// <param name="ptVersion">app version</param>
        /// <returns></returns>
        public Task<string> CreatePatient(byte[] paPatientFile, string ptUsername, string ptPassword, int piPlattform, string ptVersion)
        {
            return CallWebMethod(
                beginWebMethod: loState => { moClient.CreatePatientByCredentialsAsync(paPatientFile, ptUsername, ptPassword, piPlattform, ptVersion, loState); },
                resultSelector: (CreatePatientByCredentialsCompletedEventArgs loCompleted) => loCompleted.Result,                
                registerCompletedHandler: loHandler => moClient.CreatePatientByCredentialsCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.CreatePatientByCredentialsCompleted -= loHandler
                );
        }

        #endregion CreatePatient
    }
}
