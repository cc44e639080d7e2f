namespace Valrolin.mylife.Apps.Services.Cloud.Proxy
{
    using System.Collections.ObjectModel;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService;

    /// <summary>The proxy for the mylifeAccountService.</summary>
    public class cAccountServiceProxy : cBaseProxy
    {
        private const string DEFAULT_ACCOUNT_SERVICE_PATH = "mylifeAccountService/MylifeAccountService.svc";

        private MylifeAccountServiceClient moClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="cAccountServiceProxy"/> class.
        /// </summary>
        /// <param name="ptEndpointHostAddress">The endpoint host address.</param>
        public cAccountServiceProxy(string ptEndpointHostAddress) : base(ptEndpointHostAddress, DEFAULT_ACCOUNT_SERVICE_PATH)
        {
            this.Init();
        }

        /// <summary>Initializes the ServiceClient with the given endpoint address.</summary>
        public override void Init()
        {
            base.Init();

            this.moClient = new MylifeAccountServiceClient(ProxyHelper.CreateBinding(), this.Endpoint);
        }

        /// <summary>Async Call for the CreateAccount method in the MylifeAccountService.</summary>
        /// <param name="ptLogin">The username or email address.</param>
        /// <param name="ptPassword">The password.</param>
        /// <param name="ptCountry">The user's country.</param>
        /// <param name="ptFirstName">Firstname of the user.</param>
        /// <param name="ptLastName">Lastname of the user.</param>
        /// <param name="ptLanguage">The user selected lanugage (along with country for email handling).</param>
        /// <returns><c>true</c> if the creation was successful; otherwise <c>false</c>.</returns>
        public Task<bool> CreateAccountAsync(string ptLogin, string ptPassword, string ptCountry, string ptFirstName, string ptLastName, string ptLanguage)
        {
            return this.CallWebMethod(
                loState => this.moClient.CreateAccountAsync(ptLogin, ptPassword, ptCountry, ptFirstName, ptLastName, ptLanguage, loState),
                (CreateAccountCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.CreateAccountCompleted += loHandler,
                loHandler => this.moClient.CreateAccountCompleted -= loHandler
                );
        }

        /// <summary>Async Call for the ChangePassword method in the MylifeAccountService.</summary>
        /// <param name="ptLogin">The username or email address.</param>
        /// <param name="ptNewPassword">The new passsword.</param>
        /// <param name="ptAuthToken">The auth token.</param>
        /// <param name="ptLanguage">The user selected lanugage (along with country for email handling).</param>
        /// <returns><c>true</c> if the password has been changed successfully; otherwise <c>false</c>.</returns>
        public Task<bool> ChangePasswordAsync(string ptLogin, string ptNewPassword, string ptAuthToken, string ptLanguage)
        {
            return this.CallWebMethod(
                loState => this.moClient.ChangePasswordAsync(ptLogin, ptNewPassword, ptAuthToken, ptLanguage, loState),
                (ChangePasswordCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.ChangePasswordCompleted += loHandler,
                loHandler => this.moClient.ChangePasswordCompleted -= loHandler
                );
        }

        /// <summary>Async call for the ResetPassword method of the MylifeAccountService.</summary>
        /// <param name="ptLogin">The username or email address.</param>
        /// <param name="ptLanguage">The user selected lanugage (along with country for email handling).</param>
        /// <returns><c>true</c> if the reset process was successful; otherwise false.</returns>
        public Task<bool> ResetPasswordAsync(string ptLogin, string ptLanguage)
        {
            return this.CallWebMethod(
                loState => this.moClient.ResetPasswordAsync(ptLogin, ptLanguage, loState),
                (ResetPasswordCompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.ResetPasswordCompleted += loHandler,
                loHandler => this.moClient.ResetPasswordCompleted -= loHandler
                );
        }

        /// <summary>Async call for the HasAcceptedTerms2018 method of the MylifeAccountService.</summary>
        /// <param name="ptMails">The user email address.</param>
        /// <returns><c>true</c> if the user has approved the newest terms</returns>
        public Task<bool> HasAcceptedTerms2018(string[] ptMails)
        {
            return this.CallWebMethod(
                loState => this.moClient.HasAcceptedTerms2018Async(new ObservableCollection<string>(ptMails), loState),
                (HasAcceptedTerms2018CompletedEventArgs loCompletedArgs) => { return loCompletedArgs.Result; },
                loHandler => this.moClient.HasAcceptedTerms2018Completed += loHandler,
                loHandler => this.moClient.HasAcceptedTerms2018Completed -= loHandler
                );
        }

        /// <summary>Async call for the SetUserAcceptedTerms2018 method of the MylifeAccountService.</summary>
        /// <param name="ptMails">The user email address.</param>
        /// <returns><c>true</c> once the call has completed successfully.</returns>
        public Task<bool> SetUsersAcceptedTerms2018(string[] ptMails)
        {
            return this.CallWebMethod(
                loState => this.moClient.SetUserAcceptedTerms2018Async(new ObservableCollection<string>(ptMails), loState),
                (System.ComponentModel.AsyncCompletedEventArgs loCompletedArgs) => { return true; },
                loHandler => this.moClient.SetUserAcceptedTerms2018Completed += loHandler,
                loHandler => this.moClient.SetUserAcceptedTerms2018Completed -= loHandler
                );
        }
    }
}
