/*
 * Declares one awaitable dialog prompt for a rate manager to implement.
 */
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.UI.Core.Managers
{
    public interface iRateManager
    {
        Task PromptDialog();
    }
}
