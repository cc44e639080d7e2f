namespace Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "Services.mylifeFix153Service.IMylifeFix153Service")]
    public interface IMylifeFix153Service
    {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IMylifeFix153Service/IsCompleteSyncRequired", ReplyAction = "http://tempuri.org/IMylifeFix153Service/IsCompleteSyncRequiredResponse")]
        System.IAsyncResult BeginIsCompleteSyncRequired(System.Guid patientId, System.DateTime pdtOldestEventDateTimeUTC, string authToken, System.AsyncCallback callback, object asyncState);

        bool EndIsCompleteSyncRequired(System.IAsyncResult result);
    }
}
