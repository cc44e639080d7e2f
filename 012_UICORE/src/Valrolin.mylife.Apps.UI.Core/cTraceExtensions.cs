using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.UI.Core
{
    /// <summary>
    /// Traces of the view models (cMainViewModel) go to the app's log.
    /// </summary>
    public static class cTraceExtensions
    {
        /// <summary>
        /// Every trace goes out through LogError, prefixed with its category and ": ".
        /// </summary>
        public static Task<bool> TrackTrace(this object poCaller, string ptMessage, string ptCategory)
        {
            return cLogger.LogError(poCaller, ptCategory + ": " + ptMessage);
        }
    }
}
