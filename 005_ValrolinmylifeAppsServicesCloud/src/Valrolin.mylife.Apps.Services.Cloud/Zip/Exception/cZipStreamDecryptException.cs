/*
 * Zip access error with a fixed message key, wrapping the exception given as its cause.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cZipStreamDecryptException : aZipFileAccessException
    {
        public cZipStreamDecryptException(System.Exception poInnerException) : base("MylifeTranslation.Error_DecryptZipStream", poInnerException)
        {
		}
	}
}
