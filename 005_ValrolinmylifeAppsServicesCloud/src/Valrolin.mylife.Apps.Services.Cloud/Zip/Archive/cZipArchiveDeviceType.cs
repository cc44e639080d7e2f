/*
 * Exposes a zip archive of device type records through one typed entry: the bytes go to the base
 * constructor, then the entry is built on this archive without a patient id.
 */
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Archive
{
	public class cZipArchiveDeviceType : aZipArchive
	{
		private const string FILE_NAME_FORMAT_BEFORE_CRC = "devices_";
		private const string FILE_NAME_FORMAT_AFTER_CRC = ".mylife";

		public cZipArchiveDeviceType(byte[] paData) : base(paData)
		{
			ZipEntryDeviceTypes = new cZipEntryDeviceTypes(this);
		}

		public aZipEntry<cDeviceTypeDTO> ZipEntryDeviceTypes { get; private set; }
	}

}
