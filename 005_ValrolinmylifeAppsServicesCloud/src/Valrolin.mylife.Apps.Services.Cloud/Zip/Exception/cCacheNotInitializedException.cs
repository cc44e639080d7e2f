/*
 * InvalidOperationException subtype with one fixed message, catchable apart from other
 * invalid-operation errors.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cCacheNotInitializedException : System.InvalidOperationException
    {
        public cCacheNotInitializedException() : base("Message to do")
        {
		}
	}
}
