/*
 * A timed entry holding a Target and a CorrectionAbove value from a given hour and minute, with
 * comparers for a single entry and for ordered sequences.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {

	public class cTargetAndCorrectionAboveEntryDTO : cDataTransferObjectBase {
		[DataMemberAttribute(Name = "Hour")]
		public int Hour { get; set; }

		[DataMemberAttribute(Name = "Minute")]
		public int Minute { get; set; }

		[DataMemberAttribute(Name = "Target")]
		public decimal Target { get; set; }

		[DataMemberAttribute(Name = "CorrectionAbove")]
		public decimal CorrectionAbove { get; set; }

		public static bool ObjectsAreEqual(cTargetAndCorrectionAboveEntryDTO poVal1, cTargetAndCorrectionAboveEntryDTO poVal2) {
			// Both entries must be non-null; all four fields must match, and the decimals compare
			// by value, so 5.0 and 5.00 count as equal.
			return poVal1.Hour == poVal2.Hour &&
						poVal1.Minute == poVal2.Minute &&
						poVal1.Target == poVal2.Target &&
						poVal1.CorrectionAbove == poVal2.CorrectionAbove;
		}

		public static bool ObjectsAreEqual(System.Collections.Generic.IEnumerable<cTargetAndCorrectionAboveEntryDTO> poEnum1, System.Collections.Generic.IEnumerable<cTargetAndCorrectionAboveEntryDTO> poEnum2) {
			return ObjectsAreEqual(poEnum1, poEnum2, ObjectsAreEqual);
		}

	}
}
