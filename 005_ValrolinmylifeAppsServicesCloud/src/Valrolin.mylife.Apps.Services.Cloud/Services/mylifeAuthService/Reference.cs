namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MylifeAuthServiceClient : System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService {
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.BeginOperationDelegate onBeginLoginDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.BeginOperationDelegate onBeginLogoutDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.EndOperationDelegate onEndLogoutDelegate;
        
        private System.Threading.SendOrPostCallback onLogoutCompletedDelegate;
        
        public MylifeAuthServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Occurs when the Login operation completes.
        /// </summary>
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;

        /// <summary>
        /// Occurs when the Logout operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService.BeginLogin(int appPlatform, string appVersion, string user, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogin(appPlatform, appVersion, user, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService.EndLogin(System.IAsyncResult result) {
            return base.Channel.EndLogin(result);
        }
        
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int appPlatform = ((int)(inValues[0]));
            string appVersion = ((string)(inValues[1]));
            string user = ((string)(inValues[2]));
            string password = ((string)(inValues[3]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService)(this)).BeginLogin(appPlatform, appVersion, user, password, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService)(this)).EndLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginAsync(int appPlatform, string appVersion, string user, string password) {
            this.LoginAsync(appPlatform, appVersion, user, password, null);
        }
        
        public void LoginAsync(int appPlatform, string appVersion, string user, string password, object userState) {
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        appPlatform,
                        appVersion,
                        user,
                        password}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService.BeginLogout(string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogout(authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService.EndLogout(System.IAsyncResult result) {
            base.Channel.EndLogout(result);
        }
        
        private System.IAsyncResult OnBeginLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string authToken = ((string)(inValues[0]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService)(this)).BeginLogout(authToken, callback, asyncState);
        }
        
        private object[] OnEndLogout(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService)(this)).EndLogout(result);
            return null;
        }
        
        private void OnLogoutCompleted(object state) {
            if ((this.LogoutCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.InvokeAsyncCompletedEventArgs)(state));
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LogoutAsync(string authToken) {
            this.LogoutAsync(authToken, null);
        }
        
        public void LogoutAsync(string authToken, object userState) {
            if ((this.onBeginLogoutDelegate == null)) {
                this.onBeginLogoutDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.BeginOperationDelegate(this.OnBeginLogout);
            }
            if ((this.onEndLogoutDelegate == null)) {
                this.onEndLogoutDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>.EndOperationDelegate(this.OnEndLogout);
            }
            if ((this.onLogoutCompletedDelegate == null)) {
                this.onLogoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutCompleted);
            }
            base.InvokeAsync(this.onBeginLogoutDelegate, new object[] {
                        authToken}, this.onEndLogoutDelegate, this.onLogoutCompletedDelegate, userState);
        }
        
        protected override Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService CreateChannel() {
            return new MylifeAuthServiceClientChannel(this);
        }
        
        private class MylifeAuthServiceClientChannel : ChannelBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService {
            
            public MylifeAuthServiceClientChannel(System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService.IMylifeAuthService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginLogin(int appPlatform, string appVersion, string user, string password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appPlatform;
                _args[1] = appVersion;
                _args[2] = user;
                _args[3] = password;
                System.IAsyncResult _result = base.BeginInvoke("Login", _args, callback, asyncState);
                return _result;
            }
            
            public string EndLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("Login", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLogout(string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("Logout", _args, callback, asyncState);
                return _result;
            }
            
            public void EndLogout(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Logout", _args, result);
            }
        }
    }
}
