/*
 * Rewraps a cFileLockedException, giving the combined directory and prefix path as format argument
 * and passing on its inner exception.
 */
using System;
using System.IO;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cPatientDirectoryLockedException : System.Exception
    {
        public cPatientDirectoryLockedException(cFileLockedException poEx) : base(string.Format("MylifeTranslation.Error_GlobalDirectoryLocked", Path.Combine(poEx.Directory, poEx.LockFilePrefix)), poEx.InnerException)
		{
		}
	}
}
