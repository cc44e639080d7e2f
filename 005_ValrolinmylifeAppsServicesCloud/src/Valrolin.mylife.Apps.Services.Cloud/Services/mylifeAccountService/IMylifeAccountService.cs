namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.mylifeAccountService.IMylifeAccountService")]
    public interface IMylifeAccountService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAccountService/CreateAccount", ReplyAction="http://tempuri.org/IMylifeAccountService/CreateAccountResponse")]
        System.IAsyncResult BeginCreateAccount(string loginName, string password, string country, string firstName, string lastName, string culture, System.AsyncCallback callback, object asyncState);

        bool EndCreateAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAccountService/ChangePassword", ReplyAction="http://tempuri.org/IMylifeAccountService/ChangePasswordResponse")]
        System.IAsyncResult BeginChangePassword(string loginName, string newPassword, string authToken, string culture, System.AsyncCallback callback, object asyncState);

        bool EndChangePassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAccountService/ResetPassword", ReplyAction="http://tempuri.org/IMylifeAccountService/ResetPasswordResponse")]
        System.IAsyncResult BeginResetPassword(string loginName, string culture, System.AsyncCallback callback, object asyncState);

        bool EndResetPassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAccountService/HasAcceptedTerms2018", ReplyAction="http://tempuri.org/IMylifeAccountService/HasAcceptedTerms2018Response")]
        System.IAsyncResult BeginHasAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState);

        bool EndHasAcceptedTerms2018(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMylifeAccountService/SetUserAcceptedTerms2018", ReplyAction="http://tempuri.org/IMylifeAccountService/SetUserAcceptedTerms2018Response")]

        System.IAsyncResult BeginSetUserAcceptedTerms2018(System.Collections.ObjectModel.ObservableCollection<string> emailAddresses, System.AsyncCallback callback, object asyncState);

        void EndSetUserAcceptedTerms2018(System.IAsyncResult result);
    }

}
