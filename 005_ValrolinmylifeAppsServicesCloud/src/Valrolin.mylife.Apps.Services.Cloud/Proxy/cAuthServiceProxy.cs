namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService;

    /// <summary>The proxy for the MylifeMobileAuthService.</summary>
    public class cAuthServiceProxy : cBaseProxy
    {
        private const string DEFAULT_AUTH_SERVICE_PATH = "mylifeAuthService/MylifeMobileAuthService.svc";

        private MylifeAuthServiceClient moClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="cAuthServiceProxy"/> class.
        /// </summary>
        /// <param name="ptEnpointHostAddress">The endpoint host address.</param>
        public cAuthServiceProxy(string ptEnpointHostAddress) : base(ptEnpointHostAddress, DEFAULT_AUTH_SERVICE_PATH)
        {
            this.Init();
        }

        /// <summary>Initializes the ServiceClient with the given endpoint address.</summary>
        public override void Init()
        {
            base.Init();

            this.moClient = new MylifeAuthServiceClient(ProxyHelper.CreateBinding(), this.Endpoint);
        }

        /// <summary>Async Call for the Login method of the MylifeAuthService.</summary>
        /// <param name="piPlatformId">The platform ID.</param>
        /// <param name="ptVersion">The app version (like 1.0.0.0).</param>
        /// <param name="ptLogin">The user login (username, E-Mail, Login).</param>
        /// <param name="ptPassword">The password.</param>
        /// <returns>The AuthToken; or <c>null</c> if the login could not be performed.</returns>
        public Task<string> LoginAsync(int piPlatformId, string ptVersion, string ptLogin, string ptPassword)
        {
            return this.CallWebMethod(
                loState => this.moClient.LoginAsync(piPlatformId, ptVersion, ptLogin, ptPassword, loState),
                (LoginCompletedEventArgs loCompletedArg) => { return loCompletedArg.Result; },
                loHandler => this.moClient.LoginCompleted += loHandler,
                loHandler => this.moClient.LoginCompleted -= loHandler
                );
        }

        /// <summary>Async call for the Logout method of the MylifeAuthService.</summary>
        /// <param name="ptToken">The legacy auth token.</param>
        /// <returns><c>true</c> if the logout was successful; otherwise <c>false</c>.</returns>
        public Task<bool> LogoutAsync(string ptToken)
        {
            return this.CallWebMethod(
                loState => this.moClient.LogoutAsync(ptToken, loState),
                (System.ComponentModel.AsyncCompletedEventArgs loCompletedArg) => { return true; },
                loHandler => this.moClient.LogoutCompleted += loHandler,
                loHandler => this.moClient.LogoutCompleted -= loHandler);
        }
    }
}
