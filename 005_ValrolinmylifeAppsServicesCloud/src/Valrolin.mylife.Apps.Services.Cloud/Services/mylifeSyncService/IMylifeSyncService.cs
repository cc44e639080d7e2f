namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.mylifeSyncService.IMylifeSyncService")]
    public interface IMylifeSyncService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/StartSynchronization", ReplyAction="http://tempuri.org/IMylifeSyncService/StartSynchronizationResponse")]
        System.IAsyncResult BeginStartSynchronization(System.Guid patientId, System.DateTime lastSync, System.DateTime localTime, string authToken, System.AsyncCallback callback, object asyncState);

        string EndStartSynchronization(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SyncEvents", ReplyAction="http://tempuri.org/IMylifeSyncService/SyncEventsResponse")]
        System.IAsyncResult BeginSyncEvents(System.Guid patientId, string month, byte[] localEvents, string authToken, System.AsyncCallback callback, object asyncState);

        byte[] EndSyncEvents(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SyncPatientList", ReplyAction="http://tempuri.org/IMylifeSyncService/SyncPatientListResponse")]
        System.IAsyncResult BeginSyncPatientList(System.Collections.ObjectModel.ObservableCollection<System.Guid> patientsToDelete, System.Collections.ObjectModel.ObservableCollection<System.Guid> patientIds, string authToken, System.AsyncCallback callback, object asyncState);

        string EndSyncPatientList(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/GetPatientNames", ReplyAction="http://tempuri.org/IMylifeSyncService/GetPatientNamesResponse")]
        System.IAsyncResult BeginGetPatientNames(string ptAuthToken, System.AsyncCallback callback, object asyncState);

        string EndGetPatientNames(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SyncPumpSettings", ReplyAction="http://tempuri.org/IMylifeSyncService/SyncPumpSettingsResponse")]
        System.IAsyncResult BeginSyncPumpSettings(System.Guid patientId, byte[] localPumpSettings, string authToken, System.AsyncCallback callback, object asyncState);

        byte[] EndSyncPumpSettings(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SendPatient", ReplyAction="http://tempuri.org/IMylifeSyncService/SendPatientResponse")]
        System.IAsyncResult BeginSendPatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState);

        void EndSendPatient(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/GetPatient", ReplyAction="http://tempuri.org/IMylifeSyncService/GetPatientResponse")]
        System.IAsyncResult BeginGetPatient(System.Guid patientId, string authToken, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetPatient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/CreatePatient", ReplyAction="http://tempuri.org/IMylifeSyncService/CreatePatientResponse")]
        System.IAsyncResult BeginCreatePatient(byte[] patientFile, string authToken, System.AsyncCallback callback, object asyncState);
        
        string EndCreatePatient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/CreatePatientByCredentials", ReplyAction="http://tempuri.org/IMylifeSyncService/CreatePatientByCredentialsResponse")]
        System.IAsyncResult BeginCreatePatientByCredentials(byte[] patientFile, string username, string password, int plattform, string version, System.AsyncCallback callback, object asyncState);
        
        string EndCreatePatientByCredentials(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/GetLastGarvodorSetting15", ReplyAction="http://tempuri.org/IMylifeSyncService/GetLastGarvodorSetting15Response")]
        System.IAsyncResult BeginGetLastGarvodorSetting15(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState);
        
        string EndGetLastGarvodorSetting15(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/GetLastGarvodorSetting11", ReplyAction="http://tempuri.org/IMylifeSyncService/GetLastGarvodorSetting11Response")]
        System.IAsyncResult BeginGetLastGarvodorSetting11(System.Guid patientId, string serialNumber, string authToken, System.AsyncCallback callback, object asyncState);
        
        string EndGetLastGarvodorSetting11(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SendGarvodorData15", ReplyAction="http://tempuri.org/IMylifeSyncService/SendGarvodorData15Response")]
        System.IAsyncResult BeginSendGarvodorData15(System.Guid patientId, cGarvoDorImportData15DTO importData, string authToken, System.AsyncCallback callback, object asyncState);
        
        void EndSendGarvodorData15(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SendGarvodorData11", ReplyAction="http://tempuri.org/IMylifeSyncService/SendGarvodorData11Response")]
        System.IAsyncResult BeginSendGarvodorData11(System.Guid patientId, cGarvoDorImportData11DTO importData, string authToken, System.AsyncCallback callback, object asyncState);
        
        void EndSendGarvodorData11(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/AddDevice", ReplyAction="http://tempuri.org/IMylifeSyncService/AddDeviceResponse")]
        System.IAsyncResult BeginAddDevice(string ptDevice, string ptAuthToken, System.AsyncCallback callback, object asyncState);
        
        bool EndAddDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeSyncService/SendUnioData", ReplyAction="http://tempuri.org/IMylifeSyncService/SendUnioDataResponse")]
        System.IAsyncResult BeginSendUnioData(System.Guid patientId, string importData, string authToken, System.AsyncCallback callback, object asyncState);
        
        void EndSendUnioData(System.IAsyncResult result);
    }
}
