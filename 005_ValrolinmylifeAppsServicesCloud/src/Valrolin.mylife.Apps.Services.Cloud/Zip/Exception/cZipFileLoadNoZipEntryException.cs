/*
 * Reports that no entry matched a name prefix; prefix "patient" gives "Could not find zip entry
 * patient*", and Prefix stays readable for handlers.
 */
using System.IO.Compression;
using System;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cZipFileLoadNoZipEntryException : System.Exception
    {
        public cZipFileLoadNoZipEntryException(string ptPrefix) : base(string.Format("Could not find zip entry {0}*", ptPrefix))
        {
			Prefix = ptPrefix;
		}

		public string Prefix { get; private set; }
	}
}
