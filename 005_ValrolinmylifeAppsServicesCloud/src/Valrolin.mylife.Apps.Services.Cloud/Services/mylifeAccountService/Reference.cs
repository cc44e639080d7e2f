namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreateAccountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class ChangePasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ChangePasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class ResetPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ResetPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class HasAcceptedTerms2018CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public HasAcceptedTerms2018CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public class MylifeAccountServiceClient : System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService {
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate onBeginCreateAccountDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate onEndCreateAccountDelegate;
        
        private System.Threading.SendOrPostCallback onCreateAccountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate onBeginChangePasswordDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate onEndChangePasswordDelegate;
        
        private System.Threading.SendOrPostCallback onChangePasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate onBeginResetPasswordDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate onEndResetPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onResetPasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate onBeginHasAcceptedTerms2018Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate onEndHasAcceptedTerms2018Delegate;
        
        private System.Threading.SendOrPostCallback onHasAcceptedTerms2018CompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate onBeginSetUserAcceptedTerms2018Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate onEndSetUserAcceptedTerms2018Delegate;
        
        private System.Threading.SendOrPostCallback onSetUserAcceptedTerms2018CompletedDelegate;
        
        public MylifeAccountServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Occurs when the CreateAccount operation completes.
        /// </summary>
        public event System.EventHandler<CreateAccountCompletedEventArgs> CreateAccountCompleted;

        /// <summary>
        /// Occurs when the ChangePassword operation completes.
        /// </summary>
        public event System.EventHandler<ChangePasswordCompletedEventArgs> ChangePasswordCompleted;

        /// <summary>
        /// Occurs when the ResetPassword operation completes.
        /// </summary>
        public event System.EventHandler<ResetPasswordCompletedEventArgs> ResetPasswordCompleted;

        /// <summary>
        /// Occurs when the HasAcceptedTerms2018 operation completes.
        /// </summary>
        public event System.EventHandler<HasAcceptedTerms2018CompletedEventArgs> HasAcceptedTerms2018Completed;

        /// <summary>
        /// Occurs when the SetUserAcceptedTerms2018 operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetUserAcceptedTerms2018Completed;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.BeginCreateAccount(string loginName, string password, string country, string firstName, string lastName, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateAccount(loginName, password, country, firstName, lastName, culture, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.EndCreateAccount(System.IAsyncResult result) {
            return base.Channel.EndCreateAccount(result);
        }
        
        private System.IAsyncResult OnBeginCreateAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string loginName = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string country = ((string)(inValues[2]));
            string firstName = ((string)(inValues[3]));
            string lastName = ((string)(inValues[4]));
            string culture = ((string)(inValues[5]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).BeginCreateAccount(loginName, password, country, firstName, lastName, culture, callback, asyncState);
        }
        
        private object[] OnEndCreateAccount(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).EndCreateAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateAccountCompleted(object state) {
            if ((this.CreateAccountCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateAccountCompleted(this, new CreateAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateAccountAsync(string loginName, string password, string country, string firstName, string lastName, string culture) {
            this.CreateAccountAsync(loginName, password, country, firstName, lastName, culture, null);
        }
        
        public void CreateAccountAsync(string loginName, string password, string country, string firstName, string lastName, string culture, object userState) {
            if ((this.onBeginCreateAccountDelegate == null)) {
                this.onBeginCreateAccountDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate(this.OnBeginCreateAccount);
            }
            if ((this.onEndCreateAccountDelegate == null)) {
                this.onEndCreateAccountDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate(this.OnEndCreateAccount);
            }
            if ((this.onCreateAccountCompletedDelegate == null)) {
                this.onCreateAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateAccountCompleted);
            }
            base.InvokeAsync(this.onBeginCreateAccountDelegate, new object[] {
                        loginName,
                        password,
                        country,
                        firstName,
                        lastName,
                        culture}, this.onEndCreateAccountDelegate, this.onCreateAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.BeginChangePassword(string loginName, string newPassword, string authToken, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangePassword(loginName, newPassword, authToken, culture, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.EndChangePassword(System.IAsyncResult result) {
            return base.Channel.EndChangePassword(result);
        }
        
        private System.IAsyncResult OnBeginChangePassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string loginName = ((string)(inValues[0]));
            string newPassword = ((string)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            string culture = ((string)(inValues[3]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).BeginChangePassword(loginName, newPassword, authToken, culture, callback, asyncState);
        }
        
        private object[] OnEndChangePassword(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).EndChangePassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangePasswordCompleted(object state) {
            if ((this.ChangePasswordCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangePasswordAsync(string loginName, string newPassword, string authToken, string culture) {
            this.ChangePasswordAsync(loginName, newPassword, authToken, culture, null);
        }
        
        public void ChangePasswordAsync(string loginName, string newPassword, string authToken, string culture, object userState) {
            if ((this.onBeginChangePasswordDelegate == null)) {
                this.onBeginChangePasswordDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate(this.OnBeginChangePassword);
            }
            if ((this.onEndChangePasswordDelegate == null)) {
                this.onEndChangePasswordDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate(this.OnEndChangePassword);
            }
            if ((this.onChangePasswordCompletedDelegate == null)) {
                this.onChangePasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePasswordCompleted);
            }
            base.InvokeAsync(this.onBeginChangePasswordDelegate, new object[] {
                        loginName,
                        newPassword,
                        authToken,
                        culture}, this.onEndChangePasswordDelegate, this.onChangePasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.BeginResetPassword(string loginName, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetPassword(loginName, culture, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.EndResetPassword(System.IAsyncResult result) {
            return base.Channel.EndResetPassword(result);
        }
        
        private System.IAsyncResult OnBeginResetPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string loginName = ((string)(inValues[0]));
            string culture = ((string)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).BeginResetPassword(loginName, culture, callback, asyncState);
        }
        
        private object[] OnEndResetPassword(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).EndResetPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnResetPasswordCompleted(object state) {
            if ((this.ResetPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs)(state));
                this.ResetPasswordCompleted(this, new ResetPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetPasswordAsync(string loginName, string culture) {
            this.ResetPasswordAsync(loginName, culture, null);
        }
        
        public void ResetPasswordAsync(string loginName, string culture, object userState) {
            if ((this.onBeginResetPasswordDelegate == null)) {
                this.onBeginResetPasswordDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate(this.OnBeginResetPassword);
            }
            if ((this.onEndResetPasswordDelegate == null)) {
                this.onEndResetPasswordDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate(this.OnEndResetPassword);
            }
            if ((this.onResetPasswordCompletedDelegate == null)) {
                this.onResetPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetPasswordCompleted);
            }
            base.InvokeAsync(this.onBeginResetPasswordDelegate, new object[] {
                        loginName,
                        culture}, this.onEndResetPasswordDelegate, this.onResetPasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.BeginHasAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHasAcceptedTerms2018(emailAddresses, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.EndHasAcceptedTerms2018(System.IAsyncResult result) {
            return base.Channel.EndHasAcceptedTerms2018(result);
        }
        
        private System.IAsyncResult OnBeginHasAcceptedTerms2018(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<string> emailAddresses = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[0]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).BeginHasAcceptedTerms2018(emailAddresses, callback, asyncState);
        }
        
        private object[] OnEndHasAcceptedTerms2018(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).EndHasAcceptedTerms2018(result);
            return new object[] {
                    retVal};
        }
        
        private void OnHasAcceptedTerms2018Completed(object state) {
            if ((this.HasAcceptedTerms2018Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs)(state));
                this.HasAcceptedTerms2018Completed(this, new HasAcceptedTerms2018CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void HasAcceptedTerms2018Async(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses) {
            this.HasAcceptedTerms2018Async(emailAddresses, null);
        }
        
        public void HasAcceptedTerms2018Async(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, object userState) {
            if ((this.onBeginHasAcceptedTerms2018Delegate == null)) {
                this.onBeginHasAcceptedTerms2018Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate(this.OnBeginHasAcceptedTerms2018);
            }
            if ((this.onEndHasAcceptedTerms2018Delegate == null)) {
                this.onEndHasAcceptedTerms2018Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate(this.OnEndHasAcceptedTerms2018);
            }
            if ((this.onHasAcceptedTerms2018CompletedDelegate == null)) {
                this.onHasAcceptedTerms2018CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnHasAcceptedTerms2018Completed);
            }
            base.InvokeAsync(this.onBeginHasAcceptedTerms2018Delegate, new object[] {
                        emailAddresses}, this.onEndHasAcceptedTerms2018Delegate, this.onHasAcceptedTerms2018CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.BeginSetUserAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetUserAcceptedTerms2018(emailAddresses, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService.EndSetUserAcceptedTerms2018(System.IAsyncResult result) {
            base.Channel.EndSetUserAcceptedTerms2018(result);
        }
        
        private System.IAsyncResult OnBeginSetUserAcceptedTerms2018(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<string> emailAddresses = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[0]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).BeginSetUserAcceptedTerms2018(emailAddresses, callback, asyncState);
        }
        
        private object[] OnEndSetUserAcceptedTerms2018(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService)(this)).EndSetUserAcceptedTerms2018(result);
            return null;
        }
        
        private void OnSetUserAcceptedTerms2018Completed(object state) {
            if ((this.SetUserAcceptedTerms2018Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetUserAcceptedTerms2018Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetUserAcceptedTerms2018Async(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses) {
            this.SetUserAcceptedTerms2018Async(emailAddresses, null);
        }
        
        public void SetUserAcceptedTerms2018Async(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, object userState) {
            if ((this.onBeginSetUserAcceptedTerms2018Delegate == null)) {
                this.onBeginSetUserAcceptedTerms2018Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.BeginOperationDelegate(this.OnBeginSetUserAcceptedTerms2018);
            }
            if ((this.onEndSetUserAcceptedTerms2018Delegate == null)) {
                this.onEndSetUserAcceptedTerms2018Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>.EndOperationDelegate(this.OnEndSetUserAcceptedTerms2018);
            }
            if ((this.onSetUserAcceptedTerms2018CompletedDelegate == null)) {
                this.onSetUserAcceptedTerms2018CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserAcceptedTerms2018Completed);
            }
            base.InvokeAsync(this.onBeginSetUserAcceptedTerms2018Delegate, new object[] {
                        emailAddresses}, this.onEndSetUserAcceptedTerms2018Delegate, this.onSetUserAcceptedTerms2018CompletedDelegate, userState);
        }
        
        protected override Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService CreateChannel() {
            return new MylifeAccountServiceClientChannel(this);
        }
        
        private class MylifeAccountServiceClientChannel : ChannelBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService {
            
            public MylifeAccountServiceClientChannel(System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService.IMylifeAccountService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCreateAccount(string loginName, string password, string country, string firstName, string lastName, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = loginName;
                _args[1] = password;
                _args[2] = country;
                _args[3] = firstName;
                _args[4] = lastName;
                _args[5] = culture;
                System.IAsyncResult _result = base.BeginInvoke("CreateAccount", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCreateAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CreateAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangePassword(string loginName, string newPassword, string authToken, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = loginName;
                _args[1] = newPassword;
                _args[2] = authToken;
                _args[3] = culture;
                System.IAsyncResult _result = base.BeginInvoke("ChangePassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndChangePassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ChangePassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginResetPassword(string loginName, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = loginName;
                _args[1] = culture;
                System.IAsyncResult _result = base.BeginInvoke("ResetPassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndResetPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ResetPassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginHasAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = emailAddresses;
                System.IAsyncResult _result = base.BeginInvoke("HasAcceptedTerms2018", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndHasAcceptedTerms2018(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("HasAcceptedTerms2018", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetUserAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = emailAddresses;
                System.IAsyncResult _result = base.BeginInvoke("SetUserAcceptedTerms2018", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetUserAcceptedTerms2018(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetUserAcceptedTerms2018", _args, result);
            }
        }
    }
}
