namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MylifeSyncServiceClient : System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService {
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginStartSynchronizationDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndStartSynchronizationDelegate;
        
        private System.Threading.SendOrPostCallback onStartSynchronizationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSyncEventsDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSyncEventsDelegate;
        
        private System.Threading.SendOrPostCallback onSyncEventsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSyncPatientListDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSyncPatientListDelegate;
        
        private System.Threading.SendOrPostCallback onSyncPatientListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginGetPatientNamesDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndGetPatientNamesDelegate;
        
        private System.Threading.SendOrPostCallback onGetPatientNamesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSyncPumpSettingsDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSyncPumpSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSyncPumpSettingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSendPatientDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSendPatientDelegate;
        
        private System.Threading.SendOrPostCallback onSendPatientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginGetPatientDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndGetPatientDelegate;
        
        private System.Threading.SendOrPostCallback onGetPatientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginCreatePatientDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndCreatePatientDelegate;
        
        private System.Threading.SendOrPostCallback onCreatePatientCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginCreatePatientByCredentialsDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndCreatePatientByCredentialsDelegate;
        
        private System.Threading.SendOrPostCallback onCreatePatientByCredentialsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginGetLastGarvodorSetting15Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndGetLastGarvodorSetting15Delegate;
        
        private System.Threading.SendOrPostCallback onGetLastGarvodorSetting15CompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginGetLastGarvodorSetting11Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndGetLastGarvodorSetting11Delegate;
        
        private System.Threading.SendOrPostCallback onGetLastGarvodorSetting11CompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSendGarvodorData15Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSendGarvodorData15Delegate;
        
        private System.Threading.SendOrPostCallback onSendGarvodorData15CompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSendGarvodorData11Delegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSendGarvodorData11Delegate;
        
        private System.Threading.SendOrPostCallback onSendGarvodorData11CompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginAddDeviceDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndAddDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onAddDeviceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginSendUnioDataDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndSendUnioDataDelegate;
        
        private System.Threading.SendOrPostCallback onSendUnioDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public MylifeSyncServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(MylifeSyncServiceClient.GetBindingForEndpoint(endpointConfiguration), MylifeSyncServiceClient.GetEndpointAddress(endpointConfiguration)) {
        }
        
        public MylifeSyncServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(MylifeSyncServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public MylifeSyncServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(MylifeSyncServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }
        
        public MylifeSyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Gets or sets the HTTP cookie container.
        /// </summary>
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Der CookieContainer kann nicht festgelegt werden. Stellen Sie sicher, dass die B" +
                            "indung ein HttpCookieContainerBindingElement enthält.");
                }
            }
        }

        /// <summary>
        /// Occurs when the StartSynchronization operation completes.
        /// </summary>
        public event System.EventHandler<StartSynchronizationCompletedEventArgs> StartSynchronizationCompleted;

        /// <summary>
        /// Occurs when the SyncEvents operation completes.
        /// </summary>
        public event System.EventHandler<SyncEventsCompletedEventArgs> SyncEventsCompleted;

        /// <summary>
        /// Occurs when the SyncPatientList operation completes.
        /// </summary>
        public event System.EventHandler<SyncPatientListCompletedEventArgs> SyncPatientListCompleted;

        /// <summary>
        /// Occurs when the GetPatientNames operation completes.
        /// </summary>
        public event System.EventHandler<GetPatientNamesCompletedEventArgs> GetPatientNamesCompleted;

        /// <summary>
        /// Occurs when the SyncPumpSettings operation completes.
        /// </summary>
        public event System.EventHandler<SyncPumpSettingsCompletedEventArgs> SyncPumpSettingsCompleted;

        /// <summary>
        /// Occurs when the SendPatient operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendPatientCompleted;

        /// <summary>
        /// Occurs when the GetPatient operation completes.
        /// </summary>
        public event System.EventHandler<GetPatientCompletedEventArgs> GetPatientCompleted;

        /// <summary>
        /// Occurs when the CreatePatient operation completes.
        /// </summary>
        public event System.EventHandler<CreatePatientCompletedEventArgs> CreatePatientCompleted;

        /// <summary>
        /// Occurs when the CreatePatientByCredentials operation completes.
        /// </summary>
        public event System.EventHandler<CreatePatientByCredentialsCompletedEventArgs> CreatePatientByCredentialsCompleted;

        /// <summary>
        /// Occurs when the GetLastGarvodorSetting15 operation completes.
        /// </summary>
        public event System.EventHandler<GetLastGarvodorSetting15CompletedEventArgs> GetLastGarvodorSetting15Completed;

        /// <summary>
        /// Occurs when the GetLastGarvodorSetting11 operation completes.
        /// </summary>
        public event System.EventHandler<GetLastGarvodorSetting11CompletedEventArgs> GetLastGarvodorSetting11Completed;

        /// <summary>
        /// Occurs when the SendGarvodorData15 operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendGarvodorData15Completed;

        /// <summary>
        /// Occurs when the SendGarvodorData11 operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendGarvodorData11Completed;

        /// <summary>
        /// Occurs when the AddDevice operation completes.
        /// </summary>
        public event System.EventHandler<AddDeviceCompletedEventArgs> AddDeviceCompleted;

        /// <summary>
        /// Occurs when the SendUnioData operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendUnioDataCompleted;

        /// <summary>
        /// Occurs when the Open operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <summary>
        /// Occurs when the Close operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginStartSynchronization(System.Guid patientId, System.DateTime lastSync, System.DateTime localTime, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartSynchronization(patientId, lastSync, localTime, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndStartSynchronization(System.IAsyncResult result) {
            return base.Channel.EndStartSynchronization(result);
        }
        
        private System.IAsyncResult OnBeginStartSynchronization(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            System.DateTime lastSync = ((System.DateTime)(inValues[1]));
            System.DateTime localTime = ((System.DateTime)(inValues[2]));
            string authToken = ((string)(inValues[3]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginStartSynchronization(patientId, lastSync, localTime, authToken, callback, asyncState);
        }
        
        private object[] OnEndStartSynchronization(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndStartSynchronization(result);
            return new object[] {
                    retVal};
        }
        
        private void OnStartSynchronizationCompleted(object state) {
            if ((this.StartSynchronizationCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.StartSynchronizationCompleted(this, new StartSynchronizationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientId">用户的ID</param>
        /// <param name="lastSync">上次同步的时间</param>
        /// <param name="localTime">本地手机的时间</param>
        /// <param name="authToken">用户登录返回的令牌</param>
        public void StartSynchronizationAsync(System.Guid patientId, System.DateTime lastSync, System.DateTime localTime, string authToken) {
            this.StartSynchronizationAsync(patientId, lastSync, localTime, authToken, null);
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientId">用户的ID</param>
        public void StartSynchronizationAsync(System.Guid patientId, System.DateTime lastSync, System.DateTime localTime, string authToken, object userState) {
            if ((this.onBeginStartSynchronizationDelegate == null)) {
                this.onBeginStartSynchronizationDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginStartSynchronization);
            }
            if ((this.onEndStartSynchronizationDelegate == null)) {
                this.onEndStartSynchronizationDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndStartSynchronization);
            }
            if ((this.onStartSynchronizationCompletedDelegate == null)) {
                this.onStartSynchronizationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartSynchronizationCompleted);
            }
            base.InvokeAsync(this.onBeginStartSynchronizationDelegate, new object[] {
                        patientId,
                        lastSync,
                        localTime,
                        authToken}, this.onEndStartSynchronizationDelegate, this.onStartSynchronizationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSyncEvents(System.Guid patientId, string month, byte[] localEvents, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSyncEvents(patientId, month, localEvents, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSyncEvents(System.IAsyncResult result) {
            return base.Channel.EndSyncEvents(result);
        }
        
        private System.IAsyncResult OnBeginSyncEvents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            string month = ((string)(inValues[1]));
            byte[] localEvents = ((byte[])(inValues[2]));
            string authToken = ((string)(inValues[3]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSyncEvents(patientId, month, localEvents, authToken, callback, asyncState);
        }
        
        private object[] OnEndSyncEvents(System.IAsyncResult result) {
            byte[] retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSyncEvents(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSyncEventsCompleted(object state) {
            if ((this.SyncEventsCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SyncEventsCompleted(this, new SyncEventsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientId">用户的ID</param>
        /// <param name="month">数据的月份</param>
        /// <param name="localEvents">本地数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SyncEventsAsync(System.Guid patientId, string month, byte[] localEvents, string authToken) {
            this.SyncEventsAsync(patientId, month, localEvents, authToken, null);
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientId">用户的ID</param>
        /// <param name="month">数据的月份</param>
        /// <param name="localEvents">本地数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SyncEventsAsync(System.Guid patientId, string month, byte[] localEvents, string authToken, object userState) {
            if ((this.onBeginSyncEventsDelegate == null)) {
                this.onBeginSyncEventsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSyncEvents);
            }
            if ((this.onEndSyncEventsDelegate == null)) {
                this.onEndSyncEventsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSyncEvents);
            }
            if ((this.onSyncEventsCompletedDelegate == null)) {
                this.onSyncEventsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSyncEventsCompleted);
            }
            base.InvokeAsync(this.onBeginSyncEventsDelegate, new object[] {
                        patientId,
                        month,
                        localEvents,
                        authToken}, this.onEndSyncEventsDelegate, this.onSyncEventsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSyncPatientList(System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete, System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSyncPatientList(patientsToDelete, patientIds, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSyncPatientList(System.IAsyncResult result) {
            return base.Channel.EndSyncPatientList(result);
        }
        
        private System.IAsyncResult OnBeginSyncPatientList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete = ((System.Collections.ObjectModel.ObservableCollection<System.Guid>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds = ((System.Collections.ObjectModel.ObservableCollection<System.Guid>)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSyncPatientList(patientsToDelete, patientIds, authToken, callback, asyncState);
        }
        
        private object[] OnEndSyncPatientList(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSyncPatientList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSyncPatientListCompleted(object state) {
            if ((this.SyncPatientListCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SyncPatientListCompleted(this, new SyncPatientListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientsToDelete">需要删除的ID</param>
        /// <param name="patientIds">用户的ID</param>
        /// <param name="authToken">登录令牌</param>
        public void SyncPatientListAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete, System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds, string authToken) {
            this.SyncPatientListAsync(patientsToDelete, patientIds, authToken, null);
        }
        
        /// <summary>
        /// <para>发起数据同步操作</para>
        /// </summary>
        /// <param name="patientsToDelete">需要删除的ID</param>
        /// <param name="patientIds">用户的ID</param>
        /// <param name="authToken">登录令牌</param>
        public void SyncPatientListAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete, System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds, string authToken, object userState) {
            if ((this.onBeginSyncPatientListDelegate == null)) {
                this.onBeginSyncPatientListDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSyncPatientList);
            }
            if ((this.onEndSyncPatientListDelegate == null)) {
                this.onEndSyncPatientListDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSyncPatientList);
            }
            if ((this.onSyncPatientListCompletedDelegate == null)) {
                this.onSyncPatientListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSyncPatientListCompleted);
            }
            base.InvokeAsync(this.onBeginSyncPatientListDelegate, new object[] {
                        patientsToDelete,
                        patientIds,
                        authToken}, this.onEndSyncPatientListDelegate, this.onSyncPatientListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginGetPatientNames(string ptAuthToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPatientNames(ptAuthToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndGetPatientNames(System.IAsyncResult result) {
            return base.Channel.EndGetPatientNames(result);
        }
        
        private System.IAsyncResult OnBeginGetPatientNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ptAuthToken = ((string)(inValues[0]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginGetPatientNames(ptAuthToken, callback, asyncState);
        }
        
        private object[] OnEndGetPatientNames(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndGetPatientNames(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPatientNamesCompleted(object state) {
            if ((this.GetPatientNamesCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPatientNamesCompleted(this, new GetPatientNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>获取用户的名字</para>
        /// </summary>
        /// <param name="ptAuthToken">登录令牌</param>
        public void GetPatientNamesAsync(string ptAuthToken) {
            this.GetPatientNamesAsync(ptAuthToken, null);
        }
        
        /// <summary>
        /// <para>获取用户的名字</para>
        /// </summary>
        /// <param name="ptAuthToken">登录令牌</param>
        public void GetPatientNamesAsync(string ptAuthToken, object userState) {
            if ((this.onBeginGetPatientNamesDelegate == null)) {
                this.onBeginGetPatientNamesDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginGetPatientNames);
            }
            if ((this.onEndGetPatientNamesDelegate == null)) {
                this.onEndGetPatientNamesDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndGetPatientNames);
            }
            if ((this.onGetPatientNamesCompletedDelegate == null)) {
                this.onGetPatientNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPatientNamesCompleted);
            }
            base.InvokeAsync(this.onBeginGetPatientNamesDelegate, new object[] {
                        ptAuthToken}, this.onEndGetPatientNamesDelegate, this.onGetPatientNamesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSyncPumpSettings(System.Guid patientId, byte[] localPumpSettings, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSyncPumpSettings(patientId, localPumpSettings, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSyncPumpSettings(System.IAsyncResult result) {
            return base.Channel.EndSyncPumpSettings(result);
        }
        
        private System.IAsyncResult OnBeginSyncPumpSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            byte[] localPumpSettings = ((byte[])(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSyncPumpSettings(patientId, localPumpSettings, authToken, callback, asyncState);
        }
        
        private object[] OnEndSyncPumpSettings(System.IAsyncResult result) {
            byte[] retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSyncPumpSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSyncPumpSettingsCompleted(object state) {
            if ((this.SyncPumpSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SyncPumpSettingsCompleted(this, new SyncPumpSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SyncPumpSettingsAsync(System.Guid patientId, byte[] localPumpSettings, string authToken) {
            this.SyncPumpSettingsAsync(patientId, localPumpSettings, authToken, null);
        }
        
        public void SyncPumpSettingsAsync(System.Guid patientId, byte[] localPumpSettings, string authToken, object userState) {
            if ((this.onBeginSyncPumpSettingsDelegate == null)) {
                this.onBeginSyncPumpSettingsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSyncPumpSettings);
            }
            if ((this.onEndSyncPumpSettingsDelegate == null)) {
                this.onEndSyncPumpSettingsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSyncPumpSettings);
            }
            if ((this.onSyncPumpSettingsCompletedDelegate == null)) {
                this.onSyncPumpSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSyncPumpSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSyncPumpSettingsDelegate, new object[] {
                        patientId,
                        localPumpSettings,
                        authToken}, this.onEndSyncPumpSettingsDelegate, this.onSyncPumpSettingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSendPatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendPatient(patientFile, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSendPatient(System.IAsyncResult result) {
            base.Channel.EndSendPatient(result);
        }
        
        private System.IAsyncResult OnBeginSendPatient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] patientFile = ((byte[])(inValues[0]));
            string authToken = ((string)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSendPatient(patientFile, authToken, callback, asyncState);
        }
        
        private object[] OnEndSendPatient(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSendPatient(result);
            return null;
        }
        
        private void OnSendPatientCompleted(object state) {
            if ((this.SendPatientCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendPatientCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发送用户数据</para>
        /// </summary>
        /// <param name="patientFile">用户数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendPatientAsync(byte[] patientFile, string authToken) {
            this.SendPatientAsync(patientFile, authToken, null);
        }
        
        /// <summary>
        /// <para>发送用户数据</para>
        /// </summary>
        /// <param name="patientFile">用户数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendPatientAsync(byte[] patientFile, string authToken, object userState) {
            if ((this.onBeginSendPatientDelegate == null)) {
                this.onBeginSendPatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSendPatient);
            }
            if ((this.onEndSendPatientDelegate == null)) {
                this.onEndSendPatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSendPatient);
            }
            if ((this.onSendPatientCompletedDelegate == null)) {
                this.onSendPatientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendPatientCompleted);
            }
            base.InvokeAsync(this.onBeginSendPatientDelegate, new object[] {
                        patientFile,
                        authToken}, this.onEndSendPatientDelegate, this.onSendPatientCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginGetPatient(System.Guid patientId, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPatient(patientId, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndGetPatient(System.IAsyncResult result) {
            return base.Channel.EndGetPatient(result);
        }
        
        private System.IAsyncResult OnBeginGetPatient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            string authToken = ((string)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginGetPatient(patientId, authToken, callback, asyncState);
        }
        
        private object[] OnEndGetPatient(System.IAsyncResult result) {
            byte[] retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndGetPatient(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPatientCompleted(object state) {
            if ((this.GetPatientCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPatientCompleted(this, new GetPatientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>获取数据的操作</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="authToken">登录令牌</param>
        public void GetPatientAsync(System.Guid patientId, string authToken) {
            this.GetPatientAsync(patientId, authToken, null);
        }
        
        /// <summary>
        /// <para>获取数据的操作</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="authToken">登录令牌</param>
        public void GetPatientAsync(System.Guid patientId, string authToken, object userState) {
            if ((this.onBeginGetPatientDelegate == null)) {
                this.onBeginGetPatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginGetPatient);
            }
            if ((this.onEndGetPatientDelegate == null)) {
                this.onEndGetPatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndGetPatient);
            }
            if ((this.onGetPatientCompletedDelegate == null)) {
                this.onGetPatientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPatientCompleted);
            }
            base.InvokeAsync(this.onBeginGetPatientDelegate, new object[] {
                        patientId,
                        authToken}, this.onEndGetPatientDelegate, this.onGetPatientCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginCreatePatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreatePatient(patientFile, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndCreatePatient(System.IAsyncResult result) {
            return base.Channel.EndCreatePatient(result);
        }
        
        private System.IAsyncResult OnBeginCreatePatient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] patientFile = ((byte[])(inValues[0]));
            string authToken = ((string)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginCreatePatient(patientFile, authToken, callback, asyncState);
        }
        
        private object[] OnEndCreatePatient(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndCreatePatient(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreatePatientCompleted(object state) {
            if ((this.CreatePatientCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreatePatientCompleted(this, new CreatePatientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>添加用户</para>
        /// </summary>
        /// <param name="patientFile">用户的个人资料</param>
        /// <param name="authToken">登录令牌</param>
        public void CreatePatientAsync(byte[] patientFile, string authToken) {
            this.CreatePatientAsync(patientFile, authToken, null);
        }
        
        /// <summary>
        /// <para>添加用户</para>
        /// </summary>
        /// <param name="patientFile">用户的个人资料</param>
        /// <param name="authToken">登录令牌</param>
        public void CreatePatientAsync(byte[] patientFile, string authToken, object userState) {
            if ((this.onBeginCreatePatientDelegate == null)) {
                this.onBeginCreatePatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginCreatePatient);
            }
            if ((this.onEndCreatePatientDelegate == null)) {
                this.onEndCreatePatientDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndCreatePatient);
            }
            if ((this.onCreatePatientCompletedDelegate == null)) {
                this.onCreatePatientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreatePatientCompleted);
            }
            base.InvokeAsync(this.onBeginCreatePatientDelegate, new object[] {
                        patientFile,
                        authToken}, this.onEndCreatePatientDelegate, this.onCreatePatientCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginCreatePatientByCredentials(byte[] patientFile, string username, string password, int plattform, string version, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreatePatientByCredentials(patientFile, username, password, plattform, version, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndCreatePatientByCredentials(System.IAsyncResult result) {
            return base.Channel.EndCreatePatientByCredentials(result);
        }
        
        private System.IAsyncResult OnBeginCreatePatientByCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] patientFile = ((byte[])(inValues[0]));
            string username = ((string)(inValues[1]));
            string password = ((string)(inValues[2]));
            int plattform = ((int)(inValues[3]));
            string version = ((string)(inValues[4]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginCreatePatientByCredentials(patientFile, username, password, plattform, version, callback, asyncState);
        }
        
        private object[] OnEndCreatePatientByCredentials(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndCreatePatientByCredentials(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreatePatientByCredentialsCompleted(object state) {
            if ((this.CreatePatientByCredentialsCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreatePatientByCredentialsCompleted(this, new CreatePatientByCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreatePatientByCredentialsAsync(byte[] patientFile, string username, string password, int plattform, string version) {
            this.CreatePatientByCredentialsAsync(patientFile, username, password, plattform, version, null);
        }
        
        public void CreatePatientByCredentialsAsync(byte[] patientFile, string username, string password, int plattform, string version, object userState) {
            if ((this.onBeginCreatePatientByCredentialsDelegate == null)) {
                this.onBeginCreatePatientByCredentialsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginCreatePatientByCredentials);
            }
            if ((this.onEndCreatePatientByCredentialsDelegate == null)) {
                this.onEndCreatePatientByCredentialsDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndCreatePatientByCredentials);
            }
            if ((this.onCreatePatientByCredentialsCompletedDelegate == null)) {
                this.onCreatePatientByCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreatePatientByCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginCreatePatientByCredentialsDelegate, new object[] {
                        patientFile,
                        username,
                        password,
                        plattform,
                        version}, this.onEndCreatePatientByCredentialsDelegate, this.onCreatePatientByCredentialsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginGetLastGarvodorSetting15(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLastGarvodorSetting15(patientId, serialNumber, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndGetLastGarvodorSetting15(System.IAsyncResult result) {
            return base.Channel.EndGetLastGarvodorSetting15(result);
        }
        
        private System.IAsyncResult OnBeginGetLastGarvodorSetting15(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            string serialNumber = ((string)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginGetLastGarvodorSetting15(patientId, serialNumber, authToken, callback, asyncState);
        }
        
        private object[] OnEndGetLastGarvodorSetting15(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndGetLastGarvodorSetting15(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLastGarvodorSetting15Completed(object state) {
            if ((this.GetLastGarvodorSetting15Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLastGarvodorSetting15Completed(this, new GetLastGarvodorSetting15CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>获取泵1.5的最后设置</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="serialNumber">序列号</param>
        /// <param name="authToken">登录令牌</param>
        public void GetLastGarvodorSetting15Async(System.Guid patientId, string serialNumber, string authToken) {
            this.GetLastGarvodorSetting15Async(patientId, serialNumber, authToken, null);
        }
        
        /// <summary>
        /// <para>获取泵1.5的最后设置</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="serialNumber">序列号</param>
        /// <param name="authToken">登录令牌</param>
        public void GetLastGarvodorSetting15Async(System.Guid patientId, string serialNumber, string authToken, object userState) {
            if ((this.onBeginGetLastGarvodorSetting15Delegate == null)) {
                this.onBeginGetLastGarvodorSetting15Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginGetLastGarvodorSetting15);
            }
            if ((this.onEndGetLastGarvodorSetting15Delegate == null)) {
                this.onEndGetLastGarvodorSetting15Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndGetLastGarvodorSetting15);
            }
            if ((this.onGetLastGarvodorSetting15CompletedDelegate == null)) {
                this.onGetLastGarvodorSetting15CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLastGarvodorSetting15Completed);
            }
            base.InvokeAsync(this.onBeginGetLastGarvodorSetting15Delegate, new object[] {
                        patientId,
                        serialNumber,
                        authToken}, this.onEndGetLastGarvodorSetting15Delegate, this.onGetLastGarvodorSetting15CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginGetLastGarvodorSetting11(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLastGarvodorSetting11(patientId, serialNumber, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndGetLastGarvodorSetting11(System.IAsyncResult result) {
            return base.Channel.EndGetLastGarvodorSetting11(result);
        }
        
        private System.IAsyncResult OnBeginGetLastGarvodorSetting11(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            string serialNumber = ((string)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginGetLastGarvodorSetting11(patientId, serialNumber, authToken, callback, asyncState);
        }
        
        private object[] OnEndGetLastGarvodorSetting11(System.IAsyncResult result) {
            string retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndGetLastGarvodorSetting11(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLastGarvodorSetting11Completed(object state) {
            if ((this.GetLastGarvodorSetting11Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLastGarvodorSetting11Completed(this, new GetLastGarvodorSetting11CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>获取泵1.1的最后设置</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="serialNumber">序列号</param>
        /// <param name="authToken">登录令牌</param>
        public void GetLastGarvodorSetting11Async(System.Guid patientId, string serialNumber, string authToken) {
            this.GetLastGarvodorSetting11Async(patientId, serialNumber, authToken, null);
        }
        
        /// <summary>
        /// <para>获取泵1.1的最后设置</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="serialNumber">序列号</param>
        /// <param name="authToken">登录令牌</param>
        public void GetLastGarvodorSetting11Async(System.Guid patientId, string serialNumber, string authToken, object userState) {
            if ((this.onBeginGetLastGarvodorSetting11Delegate == null)) {
                this.onBeginGetLastGarvodorSetting11Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginGetLastGarvodorSetting11);
            }
            if ((this.onEndGetLastGarvodorSetting11Delegate == null)) {
                this.onEndGetLastGarvodorSetting11Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndGetLastGarvodorSetting11);
            }
            if ((this.onGetLastGarvodorSetting11CompletedDelegate == null)) {
                this.onGetLastGarvodorSetting11CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLastGarvodorSetting11Completed);
            }
            base.InvokeAsync(this.onBeginGetLastGarvodorSetting11Delegate, new object[] {
                        patientId,
                        serialNumber,
                        authToken}, this.onEndGetLastGarvodorSetting11Delegate, this.onGetLastGarvodorSetting11CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSendGarvodorData15(System.Guid patientId, cGarvoDorImportData15DTO importData, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendGarvodorData15(patientId, importData, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSendGarvodorData15(System.IAsyncResult result) {
            base.Channel.EndSendGarvodorData15(result);
        }
        
        private System.IAsyncResult OnBeginSendGarvodorData15(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            cGarvoDorImportData15DTO importData = ((cGarvoDorImportData15DTO)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSendGarvodorData15(patientId, importData, authToken, callback, asyncState);
        }
        
        private object[] OnEndSendGarvodorData15(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSendGarvodorData15(result);
            return null;
        }
        
        private void OnSendGarvodorData15Completed(object state) {
            if ((this.SendGarvodorData15Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendGarvodorData15Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发送泵1.5的数据</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="importData">泵1.5的数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendGarvodorData15Async(System.Guid patientId, cGarvoDorImportData15DTO importData, string authToken) {
            this.SendGarvodorData15Async(patientId, importData, authToken, null);
        }
        
        /// <summary>
        /// <para>发送泵1.5的数据</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="importData">泵1.5的数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendGarvodorData15Async(System.Guid patientId, cGarvoDorImportData15DTO importData, string authToken, object userState) {
            if ((this.onBeginSendGarvodorData15Delegate == null)) {
                this.onBeginSendGarvodorData15Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSendGarvodorData15);
            }
            if ((this.onEndSendGarvodorData15Delegate == null)) {
                this.onEndSendGarvodorData15Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSendGarvodorData15);
            }
            if ((this.onSendGarvodorData15CompletedDelegate == null)) {
                this.onSendGarvodorData15CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendGarvodorData15Completed);
            }
            base.InvokeAsync(this.onBeginSendGarvodorData15Delegate, new object[] {
                        patientId,
                        importData,
                        authToken}, this.onEndSendGarvodorData15Delegate, this.onSendGarvodorData15CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSendGarvodorData11(System.Guid patientId, cGarvoDorImportData11DTO importData, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendGarvodorData11(patientId, importData, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSendGarvodorData11(System.IAsyncResult result) {
            base.Channel.EndSendGarvodorData11(result);
        }
        
        private System.IAsyncResult OnBeginSendGarvodorData11(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            cGarvoDorImportData11DTO importData = ((cGarvoDorImportData11DTO)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSendGarvodorData11(patientId, importData, authToken, callback, asyncState);
        }
        
        private object[] OnEndSendGarvodorData11(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSendGarvodorData11(result);
            return null;
        }
        
        private void OnSendGarvodorData11Completed(object state) {
            if ((this.SendGarvodorData11Completed != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendGarvodorData11Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>发送泵1.1的数据</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="importData">泵1.1的数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendGarvodorData11Async(System.Guid patientId, cGarvoDorImportData11DTO importData, string authToken) {
            this.SendGarvodorData11Async(patientId, importData, authToken, null);
        }
        
        /// <summary>
        /// <para>发送泵1.1的数据</para>
        /// </summary>
        /// <param name="patientId">用户ID</param>
        /// <param name="importData">泵1.1的数据</param>
        /// <param name="authToken">登录令牌</param>
        public void SendGarvodorData11Async(System.Guid patientId, cGarvoDorImportData11DTO importData, string authToken, object userState) {
            if ((this.onBeginSendGarvodorData11Delegate == null)) {
                this.onBeginSendGarvodorData11Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSendGarvodorData11);
            }
            if ((this.onEndSendGarvodorData11Delegate == null)) {
                this.onEndSendGarvodorData11Delegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSendGarvodorData11);
            }
            if ((this.onSendGarvodorData11CompletedDelegate == null)) {
                this.onSendGarvodorData11CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendGarvodorData11Completed);
            }
            base.InvokeAsync(this.onBeginSendGarvodorData11Delegate, new object[] {
                        patientId,
                        importData,
                        authToken}, this.onEndSendGarvodorData11Delegate, this.onSendGarvodorData11CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginAddDevice(string ptDevice, string ptAuthToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddDevice(ptDevice, ptAuthToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndAddDevice(System.IAsyncResult result) {
            return base.Channel.EndAddDevice(result);
        }
        
        private System.IAsyncResult OnBeginAddDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ptDevice = ((string)(inValues[0]));
            string ptAuthToken = ((string)(inValues[1]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginAddDevice(ptDevice, ptAuthToken, callback, asyncState);
        }
        
        private object[] OnEndAddDevice(System.IAsyncResult result) {
            bool retVal = ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndAddDevice(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddDeviceCompleted(object state) {
            if ((this.AddDeviceCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddDeviceCompleted(this, new AddDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <para>增加用户端的操作</para>
        /// </summary>
        /// <param name="ptDevice">device的实体</param>
        /// <param name="ptAuthToken">登录令牌</param>
        public void AddDeviceAsync(string ptDevice, string ptAuthToken) {
            this.AddDeviceAsync(ptDevice, ptAuthToken, null);
        }
        
        /// <summary>
        /// <para>增加用户端的操作</para>
        /// </summary>
        /// <param name="ptDevice">device的实体</param>
        /// <param name="ptAuthToken">登录令牌</param>
        public void AddDeviceAsync(string ptDevice, string ptAuthToken, object userState) {
            if ((this.onBeginAddDeviceDelegate == null)) {
                this.onBeginAddDeviceDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginAddDevice);
            }
            if ((this.onEndAddDeviceDelegate == null)) {
                this.onEndAddDeviceDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndAddDevice);
            }
            if ((this.onAddDeviceCompletedDelegate == null)) {
                this.onAddDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginAddDeviceDelegate, new object[] {
                        ptDevice,
                        ptAuthToken}, this.onEndAddDeviceDelegate, this.onAddDeviceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.BeginSendUnioData(System.Guid patientId, string importData, string authToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendUnioData(patientId, importData, authToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService.EndSendUnioData(System.IAsyncResult result) {
            base.Channel.EndSendUnioData(result);
        }
        
        private System.IAsyncResult OnBeginSendUnioData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid patientId = ((System.Guid)(inValues[0]));
            string importData = ((string)(inValues[1]));
            string authToken = ((string)(inValues[2]));
            return ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).BeginSendUnioData(patientId, importData, authToken, callback, asyncState);
        }
        
        private object[] OnEndSendUnioData(System.IAsyncResult result) {
            ((Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService)(this)).EndSendUnioData(result);
            return null;
        }
        
        private void OnSendUnioDataCompleted(object state) {
            if ((this.SendUnioDataCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendUnioDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendUnioDataAsync(System.Guid patientId, string importData, string authToken) {
            this.SendUnioDataAsync(patientId, importData, authToken, null);
        }
        
        public void SendUnioDataAsync(System.Guid patientId, string importData, string authToken, object userState) {
            if ((this.onBeginSendUnioDataDelegate == null)) {
                this.onBeginSendUnioDataDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginSendUnioData);
            }
            if ((this.onEndSendUnioDataDelegate == null)) {
                this.onEndSendUnioDataDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndSendUnioData);
            }
            if ((this.onSendUnioDataCompletedDelegate == null)) {
                this.onSendUnioDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendUnioDataCompleted);
            }
            base.InvokeAsync(this.onBeginSendUnioDataDelegate, new object[] {
                        patientId,
                        importData,
                        authToken}, this.onEndSendUnioDataDelegate, this.onSendUnioDataCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Begins an asynchronous operation to open the connection.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to open the connection.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Begins an asynchronous operation to close the connection.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to close the connection.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService CreateChannel() {
            return new MylifeSyncServiceClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IMylifeSyncService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IMylifeSyncService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IMylifeSyncService)) {
                return new System.ServiceModel.EndpointAddress("http://sync.service.example/SyncService/MobileSyncService.svc");
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IMylifeSyncService)) {
                return new System.ServiceModel.EndpointAddress("https://sync.service.example/SyncService/MobileSyncService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private class MylifeSyncServiceClientChannel : ChannelBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService>, Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService {
            
            public MylifeSyncServiceClientChannel(System.ServiceModel.ClientBase<Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService.IMylifeSyncService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginStartSynchronization(System.Guid patientId, System.DateTime lastSync, System.DateTime localTime, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = patientId;
                _args[1] = lastSync;
                _args[2] = localTime;
                _args[3] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("StartSynchronization", _args, callback, asyncState);
                return _result;
            }
            
            public string EndStartSynchronization(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("StartSynchronization", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSyncEvents(System.Guid patientId, string month, byte[] localEvents, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = patientId;
                _args[1] = month;
                _args[2] = localEvents;
                _args[3] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SyncEvents", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndSyncEvents(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("SyncEvents", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSyncPatientList(System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete, System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientsToDelete;
                _args[1] = patientIds;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SyncPatientList", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSyncPatientList(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SyncPatientList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPatientNames(string ptAuthToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = ptAuthToken;
                System.IAsyncResult _result = base.BeginInvoke("GetPatientNames", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetPatientNames(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetPatientNames", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSyncPumpSettings(System.Guid patientId, byte[] localPumpSettings, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = localPumpSettings;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SyncPumpSettings", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndSyncPumpSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("SyncPumpSettings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendPatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = patientFile;
                _args[1] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SendPatient", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSendPatient(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SendPatient", _args, result);
            }
            
            public System.IAsyncResult BeginGetPatient(System.Guid patientId, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = patientId;
                _args[1] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("GetPatient", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetPatient(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetPatient", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreatePatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = patientFile;
                _args[1] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("CreatePatient", _args, callback, asyncState);
                return _result;
            }
            
            public string EndCreatePatient(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("CreatePatient", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreatePatientByCredentials(byte[] patientFile, string username, string password, int plattform, string version, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = patientFile;
                _args[1] = username;
                _args[2] = password;
                _args[3] = plattform;
                _args[4] = version;
                System.IAsyncResult _result = base.BeginInvoke("CreatePatientByCredentials", _args, callback, asyncState);
                return _result;
            }
            
            public string EndCreatePatientByCredentials(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("CreatePatientByCredentials", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLastGarvodorSetting15(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = serialNumber;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("GetLastGarvodorSetting15", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetLastGarvodorSetting15(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetLastGarvodorSetting15", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLastGarvodorSetting11(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = serialNumber;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("GetLastGarvodorSetting11", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetLastGarvodorSetting11(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetLastGarvodorSetting11", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendGarvodorData15(System.Guid patientId, cGarvoDorImportData15DTO importData, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = importData;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SendGarvodorData15", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSendGarvodorData15(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SendGarvodorData15", _args, result);
            }
            
            public System.IAsyncResult BeginSendGarvodorData11(System.Guid patientId, cGarvoDorImportData11DTO importData, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = importData;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SendGarvodorData11", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSendGarvodorData11(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SendGarvodorData11", _args, result);
            }
            
            public System.IAsyncResult BeginAddDevice(string ptDevice, string ptAuthToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = ptDevice;
                _args[1] = ptAuthToken;
                System.IAsyncResult _result = base.BeginInvoke("AddDevice", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddDevice", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendUnioData(System.Guid patientId, string importData, string authToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = patientId;
                _args[1] = importData;
                _args[2] = authToken;
                System.IAsyncResult _result = base.BeginInvoke("SendUnioData", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSendUnioData(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SendUnioData", _args, result);
            }
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IMylifeSyncService,
            
            BasicHttpsBinding_IMylifeSyncService,
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class StartSynchronizationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public StartSynchronizationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class SyncEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SyncEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SyncPatientListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SyncPatientListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GetPatientNamesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPatientNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class SyncPumpSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SyncPumpSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPatientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPatientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreatePatientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreatePatientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class CreatePatientByCredentialsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreatePatientByCredentialsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GetLastGarvodorSetting15CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetLastGarvodorSetting15CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GetLastGarvodorSetting11CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetLastGarvodorSetting11CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class AddDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public AddDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
