namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.mylifeAuthService.IMylifeAuthService")]
    public interface IMylifeAuthService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAuthService/Login", ReplyAction="http://tempuri.org/IMylifeAuthService/LoginResponse")]
        System.IAsyncResult BeginLogin(int appPlatform, string appVersion, string user, string password, System.AsyncCallback callback, object asyncState);

        string EndLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAuthService/Logout", ReplyAction="http://tempuri.org/IMylifeAuthService/LogoutResponse")]
        System.IAsyncResult BeginLogout(string authToken, System.AsyncCallback callback, object asyncState);

        void EndLogout(System.IAsyncResult result);
    }
}
