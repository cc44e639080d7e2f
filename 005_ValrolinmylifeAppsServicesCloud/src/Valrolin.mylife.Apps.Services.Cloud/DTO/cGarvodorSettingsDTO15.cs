/*
 * Variant of the shared settings base that adds event, alert and system sequence numbers as uint
 * with a matching count for each; it defines no comparer, so equality uses only the base fields.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {

	public class cGarvodorSettingsDTO15 : cGarvodorSettingsDTO {
		[DataMemberAttribute(Name = "LastEventSequenceNumber")]
		public uint LastEventSequenceNumber { get; set; }

		[DataMemberAttribute(Name = "LastAlertSequenceNumber")]
		public uint LastAlertSequenceNumber { get; set; }

		[DataMemberAttribute(Name = "LastSystemSequenceNumber")]
		public uint LastSystemSequenceNumber { get; set; }

		[DataMemberAttribute(Name = "LastEventCount")]
		public int LastEventCount { get; set; }

		[DataMemberAttribute(Name = "LastAlertCount")]
		public int LastAlertCount { get; set; }

		[DataMemberAttribute(Name = "LastSystemCount")]
		public int LastSystemCount { get; set; }
	}
}
