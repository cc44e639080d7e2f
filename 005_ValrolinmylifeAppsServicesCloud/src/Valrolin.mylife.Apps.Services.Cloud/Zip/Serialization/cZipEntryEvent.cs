/*
 * Handles event records under entry prefix "EVT", with versions "1_0" and "1_5" and "1_5" as
 * latest. Before writing, each serializer stamps every event's CRC32Checksum from
 * CalculateCRC32checksum; after reading, each deserializer attaches the 1_0 checksum function to
 * every event, so events read in either version share one checksum rule. The functions of both
 * versions do the same work.
 */
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization
{
    public class cZipEntryEvent : aZipEntry<cEventDTO>
    {
	    private const string VERSION_1_0 = "1_0";
	    private const string VERSION_1_5 = "1_5";

		private Dictionary<string, DeserializerFunction> moDeserializers;
	    private Dictionary<string, SerializerFunction> moSerializers;

		public override string ZipEntryPrefix { get { return "EVT"; } }
		public override string LatestVersion { get { return VERSION_1_5; } }

		protected override Dictionary<string, DeserializerFunction> DeserializerMap { get { return moDeserializers; } }
		protected override Dictionary<string, SerializerFunction> SerializerMap { get { return moSerializers; } }


        /// <summary>
        /// The patient id goes to the base; the version maps are filled only after the base
        /// constructor returns.
        /// </summary>
        public cZipEntryEvent(aZipArchive poArchive, System.Guid poPatient) : base(poArchive, poPatient)
        {
	        moDeserializers = new Dictionary<string, DeserializerFunction>
	        {
		        { VERSION_1_0, Deserialize_1_0 },
				{ VERSION_1_5, Deserialize_1_5 }
	        };

			moSerializers = new Dictionary<string, SerializerFunction>
	        {
		        { VERSION_1_0, Serialize_1_0 },
		        { VERSION_1_5, Serialize_1_5 }
	        };
        }


	    protected static string Serialize_1_0(IEnumerable<cEventDTO> poList, string ptCurrentVersion)
		{
			// poList is enumerated twice, so it must yield the same objects both times; the
			// checksums are written into the caller's objects, and a sequence building fresh DTOs
			// on each pass would serialize events without them.
			foreach (var loEvent in poList)
				loEvent.CRC32Checksum = loEvent.CalculateCRC32checksum();
			return poList.JsonSerialize();
	    }

		protected static string Serialize_1_5(IEnumerable<cEventDTO> poList, string ptCurrentVersion)
		{
			foreach (var loEvent in poList)
				loEvent.CRC32Checksum = loEvent.CalculateCRC32checksum();
			return poList.JsonSerialize();
		}

		protected static List<cEventDTO> Deserialize_1_0(string ptJSONData)
		{
			var laDTO = ptJSONData.JsonDeserialize<List<cEventDTO>>();
			foreach (var loDTO in laDTO)
				loDTO.CalculateChecksum = DTO._1_0.cEventDTO.CalculateChecksumFn;
			return laDTO;
		}

		protected static List<cEventDTO> Deserialize_1_5(string ptJSONData)
		{
			var laDTO = ptJSONData.JsonDeserialize<List<cEventDTO>>();
			foreach (var loDTO in laDTO)
				loDTO.CalculateChecksum = DTO._1_0.cEventDTO.CalculateChecksumFn;
			return laDTO;
		}
	}
}
