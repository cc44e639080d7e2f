/*
 * Rewraps a cFileLockedException, passing on that exception's inner exception rather than the lock
 * exception itself.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cGlobalDirectoryLockedException : System.Exception
    {
        public cGlobalDirectoryLockedException(cFileLockedException poEx) : base(string.Format("MylifeTranslation.Error_GlobalDirectoryLocked", poEx.Directory), poEx.InnerException)
		{
		}
	}
}
