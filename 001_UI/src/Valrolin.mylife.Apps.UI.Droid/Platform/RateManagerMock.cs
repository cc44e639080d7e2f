/*
 * Provides an iRateManager whose PromptDialog shows nothing and returns an already completed task.
 */
using Valrolin.mylife.Apps.UI.Core.Managers;
using System.Threading.Tasks; 

namespace Valrolin.mylife.Apps.UI.Droid.Platform
{

    public class RateManagerMock : iRateManager
    {
        public Task PromptDialog()
        {
            return Task.Delay(0);
        }
        
    }
}
