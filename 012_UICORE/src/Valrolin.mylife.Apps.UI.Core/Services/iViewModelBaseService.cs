/*
 * Declares awaiting a task to a boolean outcome and awaiting settings readiness.
 */
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iViewModelBaseService
    {
        Task<bool> CheckTaskAsync(Task poTask);

        Task WaitForSettingsAsync();
    }
}
