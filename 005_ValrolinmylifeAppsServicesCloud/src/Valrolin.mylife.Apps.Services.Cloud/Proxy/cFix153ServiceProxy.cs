namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service;

    /// <summary>The proxy for the mylifeFix153Service.</summary>
    public class cFix153ServiceProxy : cBaseProxy
    {
        private const string DEFAULT_SYNC_SERVICE_PATH = "mylifeFix153Service/MylifeMobileFix153Service.svc";

        private MylifeFix153ServiceClient moClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="cFix153ServiceProxy"/> class.
        /// </summary>
        /// <param name="ptEndpointHostAddress">The endpoint host address.</param>
        public cFix153ServiceProxy(string ptEndpointHostAddress) : base(ptEndpointHostAddress, DEFAULT_SYNC_SERVICE_PATH)
        {
            this.Init();
        }

        /// <summary>Initializes the ServiceClient with the given endpoint address.</summary>
        public override void Init()
        {
            base.Init();

            this.moClient = new MylifeFix153ServiceClient(ProxyHelper.CreateBinding(), this.Endpoint);
        }

        /// <summary>Async call for IsCompleteSyncRequired method in the mylifeFix153Service.</summary>
        /// <param name="poPatientId">The Patient ID.</param>
        /// <param name="pdtOldestEventDateTimeUTC">The oldest event date time in UTC.</param>
        /// <param name="ptAuthToken">The auth token.</param>
        /// <returns>True if a full sync is required, otherwise false.</returns>
        public Task<bool> IsCompleteSyncRequiredAsync(Guid poPatientId, DateTime pdtOldestEventDateTimeUTC, string ptAuthToken)
        {
            return this.CallWebMethod(
                loState => this.moClient.IsCompleteSyncRequiredAsync(poPatientId, pdtOldestEventDateTimeUTC, ptAuthToken, loState),
                (IsCompleteSyncRequiredCompletedEventArgs loCompleted) => { return loCompleted.Result; },
                loHandler => this.moClient.IsCompleteSyncRequiredCompleted += loHandler,
                loHandler => this.moClient.IsCompleteSyncRequiredCompleted -= loHandler
                );
        }
    }
}
