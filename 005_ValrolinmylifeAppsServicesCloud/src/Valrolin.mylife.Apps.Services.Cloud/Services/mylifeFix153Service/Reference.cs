namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IsCompleteSyncRequiredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public IsCompleteSyncRequiredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public class MylifeFix153ServiceClient : System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service {
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.BeginOperationDelegate onBeginIsCompleteSyncRequiredDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.EndOperationDelegate onEndIsCompleteSyncRequiredDelegate;
        
        private System.Threading.SendOrPostCallback onIsCompleteSyncRequiredCompletedDelegate;
        
        public MylifeFix153ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Occurs when the IsCompleteSyncRequired operation completes.
        /// </summary>
        public event System.EventHandler<IsCompleteSyncRequiredCompletedEventArgs> IsCompleteSyncRequiredCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service.BeginIsCompleteSyncRequired(System.Guid patientId, System.DateTime pdtOldestEventDateTimeUTC, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsCompleteSyncRequired(patientId, pdtOldestEventDateTimeUTC, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service.EndIsCompleteSyncRequired(System.IAsyncResult result) {
            return base.Channel.EndIsCompleteSyncRequired(result);
        }
        
        private System.IAsyncResult OnBeginIsCompleteSyncRequired(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            System.DateTime pdtOldestEventDateTimeUTC = ((System.DateTime)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service)(this)).BeginIsCompleteSyncRequired(patientId, pdtOldestEventDateTimeUTC, authToken, callback, asyncState);
        }
        
        private object[] OnEndIsCompleteSyncRequired(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service)(this)).EndIsCompleteSyncRequired(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsCompleteSyncRequiredCompleted(object state) {
            if ((this.IsCompleteSyncRequiredCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.InvokeAsyncCompletedEventArgs)(state));
                this.IsCompleteSyncRequiredCompleted(this, new IsCompleteSyncRequiredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsCompleteSyncRequiredAsync(System.Guid patientId, System.DateTime pdtOldestEventDateTimeUTC, string authToken) {
            this.IsCompleteSyncRequiredAsync(patientId, pdtOldestEventDateTimeUTC, authToken, null);
        }
        
        public void IsCompleteSyncRequiredAsync(System.Guid patientId, System.DateTime pdtOldestEventDateTimeUTC, string authToken, object userState) {
            if ((this.onBeginIsCompleteSyncRequiredDelegate == null)) {
                this.onBeginIsCompleteSyncRequiredDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.BeginOperationDelegate(this.OnBeginIsCompleteSyncRequired);
            }
            if ((this.onEndIsCompleteSyncRequiredDelegate == null)) {
                this.onEndIsCompleteSyncRequiredDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>.EndOperationDelegate(this.OnEndIsCompleteSyncRequired);
            }
            if ((this.onIsCompleteSyncRequiredCompletedDelegate == null)) {
                this.onIsCompleteSyncRequiredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsCompleteSyncRequiredCompleted);
            }
            base.InvokeAsync(this.onBeginIsCompleteSyncRequiredDelegate, new object[] {
                        patientId,
                        pdtOldestEventDateTimeUTC,
                        authToken}, this.onEndIsCompleteSyncRequiredDelegate, this.onIsCompleteSyncRequiredCompletedDelegate, userState);
        }
        
        protected override Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service CreateChannel() {
            return new MylifeFix153ServiceClientChannel(this);
        }
        
        private class MylifeFix153ServiceClientChannel : ChannelBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service {
            
            public MylifeFix153ServiceClientChannel(System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service.IMylifeFix153Service> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginIsCompleteSyncRequired(System.Guid patientId, System.DateTime pdtOldestEventDateTimeUTC, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = pdtOldestEventDateTimeUTC;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("IsCompleteSyncRequired", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsCompleteSyncRequired(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsCompleteSyncRequired", _args, result)));
                return _result;
            }
        }
    }
}
