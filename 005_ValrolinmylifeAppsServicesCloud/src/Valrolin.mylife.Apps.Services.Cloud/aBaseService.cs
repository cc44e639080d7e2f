/*
 * Runs asynchronous web calls so a FaultException goes through RethrowFaultException and any other
 * exception is wrapped in cTechnicalException; host switching does nothing unless overridden.
 */
namespace Valrolin.mylife.Apps.Services.Cloud
{
    public abstract class aBaseService
    {
        protected virtual async System.Threading.Tasks.Task<T> RunWebMethod<T>(System.Func<System.Threading.Tasks.Task<T>> poMethod)
        {
            try
            {
                return await poMethod();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                Valrolin.mylife.Apps.Services.Cloud.Exceptions.cCloudServiceExecutionException.RethrowFaultException(ex);
                // Rethrows the original fault if RethrowFaultException returns without throwing.
                throw;
            }
            catch (System.Exception ex2)
            {
                throw new Valrolin.mylife.Apps.Services.Cloud.Exceptions.cTechnicalException(ex2.Message, ex2);
            }
        }
        public virtual System.Threading.Tasks.Task SwitchHostAddresses(string poNewHostAddress)
        {
            // Queues an empty delegate, so the returned task finishes with no effect.
            return System.Threading.Tasks.Task.Run(() => { return; });
        }
    }
}
