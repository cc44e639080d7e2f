/*
 * Raised with the unexpected ZipArchiveEntry, whose Name goes into the message and which stays
 * reachable through ZipEntry for handlers.
 */
using System.IO.Compression;
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cZipFileLoadAmbiguousZipEntryException : System.Exception
    {
        public cZipFileLoadAmbiguousZipEntryException(ZipArchiveEntry poZipEntry) : base(string.Format("Unexpected zip entry {0}", poZipEntry.Name))
        {
			ZipEntry = poZipEntry;
		}

		public ZipArchiveEntry ZipEntry { get; private set; }
	}
}
