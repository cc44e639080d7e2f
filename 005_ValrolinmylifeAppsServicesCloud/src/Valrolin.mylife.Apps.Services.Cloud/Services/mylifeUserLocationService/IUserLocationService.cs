namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeUserLocationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.mylifeUserLocationService.IUserLocationService")]
    public interface IUserLocationService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/UserExists", ReplyAction="http://tempuri.org/IUserLocationService/UserExistsResponse")]
        System.IAsyncResult BeginUserExists(string login, System.AsyncCallback callback, object asyncState);
        
        bool EndUserExists(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/GetUserServer", ReplyAction="http://tempuri.org/IUserLocationService/GetUserServerResponse")]
        System.IAsyncResult BeginGetUserServer(string login, System.AsyncCallback callback, object asyncState);
        
        string EndGetUserServer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/GetUser", ReplyAction="http://tempuri.org/IUserLocationService/GetUserResponse")]
        System.IAsyncResult BeginGetUser(string login, System.AsyncCallback callback, object asyncState);
        
        string EndGetUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/AddUser", ReplyAction="http://tempuri.org/IUserLocationService/AddUserResponse")]
        System.IAsyncResult BeginAddUser(string login, string country, System.AsyncCallback callback, object asyncState);
        
        bool EndAddUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/GetCountry", ReplyAction="http://tempuri.org/IUserLocationService/GetCountryResponse")]
        System.IAsyncResult BeginGetCountry(string country, System.AsyncCallback callback, object asyncState);
        
        string EndGetCountry(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserLocationService/DeleteUser", ReplyAction="http://tempuri.org/IUserLocationService/DeleteUserResponse")]
        System.IAsyncResult BeginDeleteUser(string id, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteUser(System.IAsyncResult result);
    }
}
