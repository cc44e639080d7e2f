/*
 * Abstract base for zip access errors, forwarding a message and optional inner exception to
 * System.Exception.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
	public abstract class aZipFileAccessException : System.Exception
    {
		protected aZipFileAccessException(string ptMessage) : base(ptMessage) { }
		protected aZipFileAccessException(string ptMessage, System.Exception poInnerException) : base(ptMessage, poInnerException) { }
	}
}
