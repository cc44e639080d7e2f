namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetValrolinDistributorListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetValrolinDistributorListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class CheckForUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CheckForUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class InviteUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InviteUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IsVersionBlockedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public IsVersionBlockedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetCountrySelectorUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCountrySelectorUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public class MylifeCloudServiceClient : System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService {
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate onBeginGetValrolinDistributorListDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate onEndGetValrolinDistributorListDelegate;
        
        private System.Threading.SendOrPostCallback onGetValrolinDistributorListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate onBeginCheckForUpdateDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate onEndCheckForUpdateDelegate;
        
        private System.Threading.SendOrPostCallback onCheckForUpdateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate onBeginInviteUserDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate onEndInviteUserDelegate;
        
        private System.Threading.SendOrPostCallback onInviteUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate onBeginIsVersionBlockedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate onEndIsVersionBlockedDelegate;
        
        private System.Threading.SendOrPostCallback onIsVersionBlockedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate onBeginGetCountrySelectorUrlDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate onEndGetCountrySelectorUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetCountrySelectorUrlCompletedDelegate;
        
        public MylifeCloudServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Occurs when the GetValrolinDistributorList operation completes.
        /// </summary>
        public event System.EventHandler<GetValrolinDistributorListCompletedEventArgs> GetValrolinDistributorListCompleted;

        /// <summary>
        /// Occurs when the CheckForUpdate operation completes.
        /// </summary>
        public event System.EventHandler<CheckForUpdateCompletedEventArgs> CheckForUpdateCompleted;

        /// <summary>
        /// Occurs when the InviteUser operation completes.
        /// </summary>
        public event System.EventHandler<InviteUserCompletedEventArgs> InviteUserCompleted;

        /// <summary>
        /// Occurs when the IsVersionBlocked operation completes.
        /// </summary>
        public event System.EventHandler<IsVersionBlockedCompletedEventArgs> IsVersionBlockedCompleted;

        /// <summary>
        /// Occurs when the GetCountrySelectorUrl operation completes.
        /// </summary>
        public event System.EventHandler<GetCountrySelectorUrlCompletedEventArgs> GetCountrySelectorUrlCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.BeginGetValrolinDistributorList(string authToken, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetValrolinDistributorList(authToken, lastUpdate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.EndGetValrolinDistributorList(System.IAsyncResult result) {
            return base.Channel.EndGetValrolinDistributorList(result);
        }
        
        private System.IAsyncResult OnBeginGetValrolinDistributorList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string authToken = ((string)(inValues[0]));
            System.DateTime lastUpdate = ((System.DateTime)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).BeginGetValrolinDistributorList(authToken, lastUpdate, callback, asyncState);
        }
        
        private object[] OnEndGetValrolinDistributorList(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).EndGetValrolinDistributorList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetValrolinDistributorListCompleted(object state) {
            if ((this.GetValrolinDistributorListCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetValrolinDistributorListCompleted(this, new GetValrolinDistributorListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetValrolinDistributorListAsync(string authToken, System.DateTime lastUpdate) {
            this.GetValrolinDistributorListAsync(authToken, lastUpdate, null);
        }
        
        public void GetValrolinDistributorListAsync(string authToken, System.DateTime lastUpdate, object userState) {
            if ((this.onBeginGetValrolinDistributorListDelegate == null)) {
                this.onBeginGetValrolinDistributorListDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate(this.OnBeginGetValrolinDistributorList);
            }
            if ((this.onEndGetValrolinDistributorListDelegate == null)) {
                this.onEndGetValrolinDistributorListDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate(this.OnEndGetValrolinDistributorList);
            }
            if ((this.onGetValrolinDistributorListCompletedDelegate == null)) {
                this.onGetValrolinDistributorListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetValrolinDistributorListCompleted);
            }
            base.InvokeAsync(this.onBeginGetValrolinDistributorListDelegate, new object[] {
                        authToken,
                        lastUpdate}, this.onEndGetValrolinDistributorListDelegate, this.onGetValrolinDistributorListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.BeginCheckForUpdate(string authToken, int appPlatform, string appVersion, string language, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckForUpdate(authToken, appPlatform, appVersion, language, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.EndCheckForUpdate(System.IAsyncResult result) {
            return base.Channel.EndCheckForUpdate(result);
        }
        
        private System.IAsyncResult OnBeginCheckForUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string authToken = ((string)(inValues[0]));
            int appPlatform = ((int)(inValues[1]));
            string appVersion = ((string)(inValues[2]));
            string language = ((string)(inValues[3]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).BeginCheckForUpdate(authToken, appPlatform, appVersion, language, callback, asyncState);
        }
        
        private object[] OnEndCheckForUpdate(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).EndCheckForUpdate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckForUpdateCompleted(object state) {
            if ((this.CheckForUpdateCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckForUpdateCompleted(this, new CheckForUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckForUpdateAsync(string authToken, int appPlatform, string appVersion, string language) {
            this.CheckForUpdateAsync(authToken, appPlatform, appVersion, language, null);
        }
        
        public void CheckForUpdateAsync(string authToken, int appPlatform, string appVersion, string language, object userState) {
            if ((this.onBeginCheckForUpdateDelegate == null)) {
                this.onBeginCheckForUpdateDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate(this.OnBeginCheckForUpdate);
            }
            if ((this.onEndCheckForUpdateDelegate == null)) {
                this.onEndCheckForUpdateDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate(this.OnEndCheckForUpdate);
            }
            if ((this.onCheckForUpdateCompletedDelegate == null)) {
                this.onCheckForUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckForUpdateCompleted);
            }
            base.InvokeAsync(this.onBeginCheckForUpdateDelegate, new object[] {
                        authToken,
                        appPlatform,
                        appVersion,
                        language}, this.onEndCheckForUpdateDelegate, this.onCheckForUpdateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.BeginInviteUser(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInviteUser(emailAddress, lastName, firstName, ptLanguage, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.EndInviteUser(System.IAsyncResult result) {
            return base.Channel.EndInviteUser(result);
        }
        
        private System.IAsyncResult OnBeginInviteUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string emailAddress = ((string)(inValues[0]));
            string lastName = ((string)(inValues[1]));
            string firstName = ((string)(inValues[2]));
            string ptLanguage = ((string)(inValues[3]));
            string authToken = ((string)(inValues[4]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).BeginInviteUser(emailAddress, lastName, firstName, ptLanguage, authToken, callback, asyncState);
        }
        
        private object[] OnEndInviteUser(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).EndInviteUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInviteUserCompleted(object state) {
            if ((this.InviteUserCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs)(state));
                this.InviteUserCompleted(this, new InviteUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InviteUserAsync(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken) {
            this.InviteUserAsync(emailAddress, lastName, firstName, ptLanguage, authToken, null);
        }
        
        public void InviteUserAsync(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken, object userState) {
            if ((this.onBeginInviteUserDelegate == null)) {
                this.onBeginInviteUserDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate(this.OnBeginInviteUser);
            }
            if ((this.onEndInviteUserDelegate == null)) {
                this.onEndInviteUserDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate(this.OnEndInviteUser);
            }
            if ((this.onInviteUserCompletedDelegate == null)) {
                this.onInviteUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInviteUserCompleted);
            }
            base.InvokeAsync(this.onBeginInviteUserDelegate, new object[] {
                        emailAddress,
                        lastName,
                        firstName,
                        ptLanguage,
                        authToken}, this.onEndInviteUserDelegate, this.onInviteUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.BeginIsVersionBlocked(int appPlatformId, string appVersion, string language, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsVersionBlocked(appPlatformId, appVersion, language, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.EndIsVersionBlocked(System.IAsyncResult result) {
            return base.Channel.EndIsVersionBlocked(result);
        }
        
        private System.IAsyncResult OnBeginIsVersionBlocked(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int appPlatformId = ((int)(inValues[0]));
            string appVersion = ((string)(inValues[1]));
            string language = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).BeginIsVersionBlocked(appPlatformId, appVersion, language, callback, asyncState);
        }
        
        private object[] OnEndIsVersionBlocked(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).EndIsVersionBlocked(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsVersionBlockedCompleted(object state) {
            if ((this.IsVersionBlockedCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs)(state));
                this.IsVersionBlockedCompleted(this, new IsVersionBlockedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsVersionBlockedAsync(int appPlatformId, string appVersion, string language) {
            this.IsVersionBlockedAsync(appPlatformId, appVersion, language, null);
        }
        
        public void IsVersionBlockedAsync(int appPlatformId, string appVersion, string language, object userState) {
            if ((this.onBeginIsVersionBlockedDelegate == null)) {
                this.onBeginIsVersionBlockedDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate(this.OnBeginIsVersionBlocked);
            }
            if ((this.onEndIsVersionBlockedDelegate == null)) {
                this.onEndIsVersionBlockedDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate(this.OnEndIsVersionBlocked);
            }
            if ((this.onIsVersionBlockedCompletedDelegate == null)) {
                this.onIsVersionBlockedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsVersionBlockedCompleted);
            }
            base.InvokeAsync(this.onBeginIsVersionBlockedDelegate, new object[] {
                        appPlatformId,
                        appVersion,
                        language}, this.onEndIsVersionBlockedDelegate, this.onIsVersionBlockedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.BeginGetCountrySelectorUrl(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCountrySelectorUrl(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService.EndGetCountrySelectorUrl(System.IAsyncResult result) {
            return base.Channel.EndGetCountrySelectorUrl(result);
        }
        
        private System.IAsyncResult OnBeginGetCountrySelectorUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).BeginGetCountrySelectorUrl(callback, asyncState);
        }
        
        private object[] OnEndGetCountrySelectorUrl(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService)(this)).EndGetCountrySelectorUrl(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCountrySelectorUrlCompleted(object state) {
            if ((this.GetCountrySelectorUrlCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCountrySelectorUrlCompleted(this, new GetCountrySelectorUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCountrySelectorUrlAsync() {
            this.GetCountrySelectorUrlAsync(null);
        }
        
        public void GetCountrySelectorUrlAsync(object userState) {
            if ((this.onBeginGetCountrySelectorUrlDelegate == null)) {
                this.onBeginGetCountrySelectorUrlDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.BeginOperationDelegate(this.OnBeginGetCountrySelectorUrl);
            }
            if ((this.onEndGetCountrySelectorUrlDelegate == null)) {
                this.onEndGetCountrySelectorUrlDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>.EndOperationDelegate(this.OnEndGetCountrySelectorUrl);
            }
            if ((this.onGetCountrySelectorUrlCompletedDelegate == null)) {
                this.onGetCountrySelectorUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCountrySelectorUrlCompleted);
            }
            base.InvokeAsync(this.onBeginGetCountrySelectorUrlDelegate, null, this.onEndGetCountrySelectorUrlDelegate, this.onGetCountrySelectorUrlCompletedDelegate, userState);
        }
        
        protected override Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService CreateChannel() {
            return new MylifeCloudServiceClientChannel(this);
        }
        
        private class MylifeCloudServiceClientChannel : ChannelBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService {
            
            public MylifeCloudServiceClientChannel(System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService.IMylifeCloudService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetValrolinDistributorList(string authToken, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = authToken;
                _args[1] = lastUpdate;
                System.IAsyncResult _result = base.BeginInvoke("GetValrolinDistributorList", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetValrolinDistributorList(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetValrolinDistributorList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCheckForUpdate(string authToken, int appPlatform, string appVersion, string language, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authToken;
                _args[1] = appPlatform;
                _args[2] = appVersion;
                _args[3] = language;
                System.IAsyncResult _result = base.BeginInvoke("CheckForUpdate", _args, callback, asyncState);
                return _result;
            }
            
            public string EndCheckForUpdate(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("CheckForUpdate", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInviteUser(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = emailAddress;
                _args[1] = lastName;
                _args[2] = firstName;
                _args[3] = ptLanguage;
                _args[4] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("InviteUser", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndInviteUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("InviteUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsVersionBlocked(int appPlatformId, string appVersion, string language, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appPlatformId;
                _args[1] = appVersion;
                _args[2] = language;
                System.IAsyncResult _result = base.BeginInvoke("IsVersionBlocked", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsVersionBlocked(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsVersionBlocked", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCountrySelectorUrl(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetCountrySelectorUrl", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetCountrySelectorUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetCountrySelectorUrl", _args, result)));
                return _result;
            }
        }
    }
}
