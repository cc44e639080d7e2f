/*
 * Handles event type records under entry prefix "eventtypes", with a single version "1_0"
 * registered in both version maps. Writing and reading are plain JSON round trips of the record
 * list, and the patient id is handed to the base entry.
 */
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization
{
	public class cZipEntryEventType : aZipEntry<cEventTypeDTO>
	{
		private const string VERSION_1_0 = "1_0";

		private Dictionary<string, DeserializerFunction> moDeserializers;
		private Dictionary<string, SerializerFunction> moSerializers;

		public override string ZipEntryPrefix { get { return "eventtypes"; } }
		public override string LatestVersion { get { return VERSION_1_0; } }

		protected override Dictionary<string, DeserializerFunction> DeserializerMap { get { return moDeserializers; } }
		protected override Dictionary<string, SerializerFunction> SerializerMap { get { return moSerializers; } }


		/// <summary>
		/// The version maps are filled only after the base constructor returns, so a lookup by
		/// "1_0" works once construction ends.
		/// </summary>
		public cZipEntryEventType(aZipArchive poArchive, System.Guid poPatient) : base(poArchive, poPatient)
		{
			moDeserializers = new Dictionary<string, DeserializerFunction>
			{
				{ VERSION_1_0, Deserialize_1_0 }
			};

			moSerializers = new Dictionary<string, SerializerFunction>
			{
				{ VERSION_1_0, Serialize_1_0 }
			};
		}


		protected static string Serialize_1_0(IEnumerable<cEventTypeDTO> poList, string ptCurrentVersion)
		{
			return poList.JsonSerialize();
		}

		protected static List<cEventTypeDTO> Deserialize_1_0(string ptJSONData)
		{
			return ptJSONData.JsonDeserialize<List<cEventTypeDTO>>();
		}
	}
}
