/*
 * Lets callers restart or stop device discovery.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public interface iGarvoDorDiscoveryController
    {
        void RestartDiscovery();
        void StopDiscovery();
    }
}
