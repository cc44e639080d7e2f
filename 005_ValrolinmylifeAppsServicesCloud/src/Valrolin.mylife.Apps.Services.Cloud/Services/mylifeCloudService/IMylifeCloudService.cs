namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.mylifeCloudService.IMylifeCloudService")]
    public interface IMylifeCloudService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeCloudService/GetValrolinDistributorList", ReplyAction="http://tempuri.org/IMylifeCloudService/GetValrolinDistributorListResponse")]
        System.IAsyncResult BeginGetValrolinDistributorList(string authToken, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState);
        
        string EndGetValrolinDistributorList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeCloudService/CheckForUpdate", ReplyAction="http://tempuri.org/IMylifeCloudService/CheckForUpdateResponse")]
        System.IAsyncResult BeginCheckForUpdate(string authToken, int appPlatform, string appVersion, string language, System.AsyncCallback callback, object asyncState);
        
        string EndCheckForUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeCloudService/InviteUser", ReplyAction="http://tempuri.org/IMylifeCloudService/InviteUserResponse")]
        System.IAsyncResult BeginInviteUser(string emailAddress, string lastName, string firstName, string ptLanguage, string authToken, System.AsyncCallback callback, object asyncState);
        
        bool EndInviteUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeCloudService/IsVersionBlocked", ReplyAction="http://tempuri.org/IMylifeCloudService/IsVersionBlockedResponse")]
        System.IAsyncResult BeginIsVersionBlocked(int appPlatformId, string appVersion, string language, System.AsyncCallback callback, object asyncState);
        
        bool EndIsVersionBlocked(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeCloudService/GetCountrySelectorUrl", ReplyAction="http://tempuri.org/IMylifeCloudService/GetCountrySelectorUrlResponse")]
        System.IAsyncResult BeginGetCountrySelectorUrl(System.AsyncCallback callback, object asyncState);
        
        string EndGetCountrySelectorUrl(System.IAsyncResult result);
    }
}
