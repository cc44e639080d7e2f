using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService;

namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    using System;

    /// <summary>The proxy for the mylifeCloudService.</summary>
    public class cCloudServiceProxy : cBaseProxy
    {
        private const string DEFAULT_CLOUD_SERVICE_PATH = "mylifeCloudService/MylifeMobileCloudService.svc";

        private MylifeCloudServiceClient moClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="cCloudServiceProxy"/> class.
        /// </summary>
        /// <param name="ptEndpointHostAddress">The endpoint host address.</param>
        public cCloudServiceProxy(string ptEndpointHostAddress) : base(ptEndpointHostAddress, DEFAULT_CLOUD_SERVICE_PATH)
        {
            this.Init();
        }

        /// <summary>Initializes the ServiceClient with the given endpoint address.</summary>
        public override void Init()
        {
            base.Init();

            this.moClient = new MylifeCloudServiceClient(ProxyHelper.CreateBinding(), this.Endpoint);
        }

        /// <summary>Async call of the CheckForUpdate method in the MylifeCloudService.</summary>
        /// <param name="ptAuthToken">The legacy auth token.</param>
        /// <param name="piPlatformId">The platform ID.</param>
        /// <param name="ptAppVersion">The app version (like 1.0.0.0).</param>
        /// <param name="ptLanguage">The language (like EN, DE or FR).</param>
        /// <returns>The App-Update Informaion as string representing an XML.</returns>
        public Task<string> CheckForUpdateAsync(string ptAuthToken, int piPlatformId, string ptAppVersion, string ptLanguage)
        {
            return this.CallWebMethod(
                loState => this.moClient.CheckForUpdateAsync(ptAuthToken, piPlatformId, ptAppVersion, ptLanguage, loState),
                (CheckForUpdateCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.CheckForUpdateCompleted += loHandler,
                loHandler => this.moClient.CheckForUpdateCompleted -= loHandler);
        }

        /// <summary>Async call of the GetValrolinDistributorList method in the MylifeCloudService.</summary>
        /// <param name="ptAuthToken">The auth token.</param>
        /// <param name="poLastUpdate">The date time of the las update.</param>
        /// <returns>A list containing all distributors as an xml string.</returns>
        public Task<string> GetValrolinDistributorList(string ptAuthToken, DateTime poLastUpdate)
        {
            return this.CallWebMethod(
                loState => this.moClient.GetValrolinDistributorListAsync( ptAuthToken, poLastUpdate, loState),
                (GetValrolinDistributorListCompletedEventArgs loCompleted) => { return loCompleted.Result; },
                loHandler => this.moClient.GetValrolinDistributorListCompleted += loHandler,
                loHandler => this.moClient.GetValrolinDistributorListCompleted -= loHandler);
        }

        /// <summary>Async call of the InviteUser method in the MylifeCloudService.</summary>
        /// <param name="ptEmailAddress">The email address.</param>
        /// <param name="ptLastName">The lastname.</param>
        /// <param name="ptFirstName">The firstname.</param>
        /// <param name="ptLanguage">The language.</param>
        /// <param name="ptAuthToken">The token.</param>
        /// <returns>boolean success</returns>
        public Task<bool> InviteUser(string ptEmailAddress, string ptLastName, string ptFirstName, string ptLanguage, string ptAuthToken)
        {
            return this.CallWebMethod(
                loState => this.moClient.InviteUserAsync(ptEmailAddress, ptLastName, ptFirstName, ptLanguage, ptAuthToken, loState),
                (InviteUserCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.InviteUserCompleted += loHandler,
                loHandler => this.moClient.InviteUserCompleted -= loHandler);
        }

        /// <summary>Async call of the IsVersionBlocked method in the MylifeCloudService.</summary>
        /// <param name="piAppPlatformId">The platform ID.</param>
        /// <param name="ptAppVersion">The app version (like 1.0.0.0).</param>
        /// <param name="ptLanguage">The language (like EN, DE or FR).</param>
        /// <returns><c>true</c> if the version is blocked; otherwise false.</returns>
        public Task<bool> IsVersionBlockedAsync(int piAppPlatformId, string ptAppVersion, string ptLanguage)
        {
            return this.CallWebMethod(
                loState => this.moClient.IsVersionBlockedAsync(piAppPlatformId, ptAppVersion, ptLanguage, loState),
                (IsVersionBlockedCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.IsVersionBlockedCompleted += loHandler,
                loHandler => this.moClient.IsVersionBlockedCompleted -= loHandler);
        }

        /// <summary>Async call for the GetCountrySelectorUrl method in the MylifeCloudService.</summary>
        /// <returns>The country selector URL.</returns>
        public Task<string> GetCountrySelector()
        {
            return this.CallWebMethod(
                loState => this.moClient.GetCountrySelectorUrlAsync(loState),
                (GetCountrySelectorUrlCompletedEventArgs loCompleted) => { return loCompleted.Result; },
                loHandler => this.moClient.GetCountrySelectorUrlCompleted += loHandler,
                loHandler => this.moClient.GetCountrySelectorUrlCompleted -= loHandler);
        }
    }
}
