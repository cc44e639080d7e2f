/*
 * Holds process-wide static synchronization state: a lock object with a working flag, and a
 * semaphore that admits one holder at a time.
 */
using System.Threading;

namespace Valrolin.mylife.Apps.Services.Common
{
    public class cLocks
    {
        public static object soBoundedServiceLock = new object();
        public static bool sbBoundedServiceIsWorking = false;
        public static SemaphoreSlim soCloudSyncSemaphore = new SemaphoreSlim(1, 1);
    }
}
