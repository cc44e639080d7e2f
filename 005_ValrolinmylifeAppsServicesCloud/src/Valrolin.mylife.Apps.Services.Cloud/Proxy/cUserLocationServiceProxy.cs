/*
 * Wraps the event-based calls of a generated user location service client as tasks, covering
 * username lookup, the server and country site for a user or country, adding and deleting entries,
 * and opening and closing the client. The constructor hands the host address and service path to
 * cBaseProxy, then runs Init, which builds one shared client from ProxyHelper's binding and the
 * base Endpoint. Each public method gives the inherited CallWebMethod four delegates: one starts
 * the client call with a state object, one reads the value from the completed event args, and two
 * attach and detach the handler on that operation's completed event.
 */
using System.Threading.Tasks;
using System.ServiceModel;

using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeUserLocationService;

namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    //*****************************************************************************
    /// <summary>
    /// Proxy for gathering information for user location service connection
    /// and call user location functions
    /// </summary>
    public class cUserLocationServiceProxy : cBaseProxy
    {
        /// <summary>
        /// Service path passed to the base constructor with the host address given to this proxy.
        /// </summary>
        private const string DEFAULT_ACCOUNT_SERVICE_PATH = "UserLocationService/MobileUserLocationService.svc";

        /// <summary>
        /// Single client instance shared by every call in this class, replaced each time Init runs.
        /// </summary>
        private UserLocationServiceClient moClient;

        //*********************************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ptEndpointHostAddress">Cloud service address</param>
        public cUserLocationServiceProxy(string ptEndpointHostAddress)
            : base(ptEndpointHostAddress,
                   DEFAULT_ACCOUNT_SERVICE_PATH)
        {
            // Init runs here so that moClient is set before any public method can use it.
            Init();
        }

        //*********************************************************************
        /// <summary>
        /// Initializing client instance
        /// </summary>
        public override void Init()
        {
            // The base initialization runs first, so the Endpoint read on the next line is
            // whatever the base has set by then.
            base.Init();
            // A fresh client is built on each Init call, so calls started afterwards go through
            // the new instance and its events.
            moClient = new UserLocationServiceClient(ProxyHelper.CreateBinding(), Endpoint);
        }

        #region UserExistsAsync

        //*********************************************************************
        /// <summary>
        /// Asynchronously check if a username is already registered in the cloud
        /// </summary>
        /// <param name="ptLogin">name of user</param>
        /// <returns></returns>
        public Task<bool> UserExistsAsync(string ptLogin)
        {
            // The result selector returns the service's boolean from UserExistsCompletedEventArgs
            // unchanged.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.UserExistsAsync(ptLogin, loState); },
                resultSelector: (UserExistsCompletedEventArgs loCompletedArgs) => loCompletedArgs.Result,
                registerCompletedHandler: loHandler => moClient.UserExistsCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.UserExistsCompleted -= loHandler
                );
        }

        #endregion UserExistsAsync

        #region GetUserServerAsync

        //*********************************************************************
        /// <summary>
        /// Async call to get user server location
        /// </summary>
        /// <param name="ptLogin">user name/email</param>
        /// <returns></returns>
        public Task<string> GetUserServerAsync(string ptLogin)
        {
            // The handler is added to and removed from GetUserServerCompleted on the shared
            // client, and the task's value is the string in the event args' Result.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.GetUserServerAsync(ptLogin, loState); },
                resultSelector: (GetUserServerCompletedEventArgs loCompletedArgs) => loCompletedArgs.Result,
                registerCompletedHandler: loHandler => moClient.GetUserServerCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.GetUserServerCompleted -= loHandler
                );
        }

        #endregion GetUserServerAsync

        #region GetUserAsync

        //*********************************************************************
        /// <summary>
        /// get user site country
        /// </summary>
        /// <param name="ptLogin">user name</param>
        /// <returns></returns>
        public Task<string> GetUserAsync(string ptLogin)
        {
            // Same pattern as GetUserServerAsync, but through GetUser and its GetUserCompleted
            // event.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.GetUserAsync(ptLogin, loState); },
                resultSelector: (GetUserCompletedEventArgs loCompletedArgs) => loCompletedArgs.Result,
                registerCompletedHandler: loHandler => moClient.GetUserCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.GetUserCompleted -= loHandler
                );
        }

        #endregion GetUserAsync

        #region AddUserAsync

        //*********************************************************************
        /// <summary>
        /// Save user and country site
        /// </summary>
        /// <param name="pLogin">user name/e-mail</param>
        /// <param name="ptCountry">country isocode</param>
        /// <returns></returns>
        public Task<bool> AddUserAsync(string pLogin, string ptCountry)
        {
            // Both login and country code are forwarded as given, and the task yields the
            // service's boolean Result.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.AddUserAsync(pLogin, ptCountry, loState); },
                resultSelector: (AddUserCompletedEventArgs loCompletedArgs) => loCompletedArgs.Result,
                registerCompletedHandler: loHandler => moClient.AddUserCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.AddUserCompleted -= loHandler
                );
        }

        #endregion AddUserAsync

        #region GetCountryAsync

        //*********************************************************************
        /// <summary>
        /// Returns country site location
        /// </summary>
        /// <param name="ptCountry">country isocode</param>
        /// <returns></returns>
        public Task<string> GetCountryAsync(string ptCountry)
        {
            // Takes a country code rather than a login and yields the string Result of
            // GetCountryCompleted.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.GetCountryAsync(ptCountry, loState); },
                resultSelector: (GetCountryCompletedEventArgs loCompletedArgs) => loCompletedArgs.Result,
                registerCompletedHandler: loHandler => moClient.GetCountryCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.GetCountryCompleted -= loHandler
                );
        }

        #endregion GetCountryAsync

        #region DeleteUserAsync

        //*********************************************************************
        /// <summary>
        /// Async delete user location
        /// </summary>
        /// <param name="pUserId">user login</param>
        /// <returns></returns>
        public Task<bool> DeleteUserAsync(string pUserId)
        {
            // The completed args for this operation carry no Result, so the selector maps a
            // completion whose Error is null to true and any completion carrying an error to
            // false.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.DeleteUserAsync(pUserId, loState); },
                resultSelector: (System.ComponentModel.AsyncCompletedEventArgs loCompletedArgs) => loCompletedArgs.Error == null,
                registerCompletedHandler: loHandler => moClient.DeleteUserCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.DeleteUserCompleted -= loHandler
                );
        }

        #endregion DeleteUserAsync

        #region OpenAsync

        //*********************************************************************
        /// <summary>
        /// Open location service
        /// </summary>
        /// <returns></returns>
        public Task<bool> OpenAsync()
        {
            // Opens the shared client via its OpenAsync and OpenCompleted pair, and reports
            // success as Error being null, the same mapping DeleteUserAsync uses.
            return CallWebMethod(
                beginWebMethod: loState => { moClient.OpenAsync(loState); },
                resultSelector: (System.ComponentModel.AsyncCompletedEventArgs loCompletedArgs) => loCompletedArgs.Error == null,
                registerCompletedHandler: loHandler => moClient.OpenCompleted += loHandler,
                unregisterCompletedHandler: loHandler => moClient.OpenCompleted -= loHandler
                );
        }

        #endregion OpenAsync

        #region CloseAsync

        //*********************************************************************
        /// <summary>
        /// close user location
        /// </summary>
        /// <returns></returns>
        public Task<bool> CloseAsync()
        {
            // Closes the same client instance that Init created, and uses the Error-is-null check
            // for its boolean result.
            return CallWebMethod(
               beginWebMethod: loState => { moClient.CloseAsync(loState); },
               resultSelector: (System.ComponentModel.AsyncCompletedEventArgs loCompletedArgs) => loCompletedArgs.Error == null,
               registerCompletedHandler: loHandler => moClient.CloseCompleted += loHandler,
               unregisterCompletedHandler: loHandler => moClient.CloseCompleted -= loHandler
               );
        }

        #endregion CloseAsync
    }
}
