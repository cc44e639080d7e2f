/*
 * Reports an entry whose data format version has no decoder; the message names the entry prefix,
 * the rejected version and the entry's LatestVersion, and the version and entry stay reachable as
 * properties.
 */
using System.IO.Compression;
using System;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Exception
{
    public class cVersionNotSupportedException<T> : System.Exception
    {
	    /// <summary>
	    /// CreateMessage runs in the base call, before Version and ZipEntry are set, so it reads
	    /// only its arguments.
	    /// </summary>
	    public cVersionNotSupportedException(string ptVersion, aZipEntry<T> poZipEntry) : base(CreateMessage(ptVersion, poZipEntry))
		{
			Version = ptVersion;
			ZipEntry = poZipEntry;
		}

		private static string CreateMessage(string ptVersion, aZipEntry<T> poZipEntry)
		{
			var ptZipName = "";
			var ptZipEntryPrefix = poZipEntry.ZipEntryPrefix;
			var ptLatestVersion = poZipEntry.LatestVersion;
			
			return string.Format("The entry {0} in the file {1} can not be decoded because the specified data format version {2} is not supported. The latest supported version is {3}.",
				ptZipEntryPrefix,
				ptZipName,
				ptVersion,
				ptLatestVersion);

		}

        public string Version { get; private set; }
        public aZipEntry<T> ZipEntry { get; private set; }
	}
}
