/*
 * Reports a lock on a file named by a directory and a lock file prefix, keeping both parts as
 * properties so wrapping exceptions can build their own messages.
 */
using System;
using System.IO;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cFileLockedException : System.Exception
    {
        public string Directory { get; private set; }
        public string LockFilePrefix { get; private set; }

        public cFileLockedException(string ptDirectory, string ptLockfilePrefix, System.Exception poInnerException) : base(GetErrorMessage(ptDirectory, ptLockfilePrefix), poInnerException)
		{
            Directory = ptDirectory;
            LockFilePrefix = ptLockfilePrefix;
		}

	    /// <summary>
	    /// Path.Combine joins the parts, so directory "data" and prefix "lock" give "File data/lock
	    /// is locked", with the separator set by the platform.
	    /// </summary>
	    private static string GetErrorMessage(string ptDirectory, string ptLockfilePrefix)
	    {
		    return string.Format("File {0} is locked", Path.Combine(ptDirectory, ptLockfilePrefix));
	    }
	}
}
