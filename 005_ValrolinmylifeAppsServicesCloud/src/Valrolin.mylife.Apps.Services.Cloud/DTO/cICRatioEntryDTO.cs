/*
 * A timed entry, given by hour and minute, with a decimal Nutrition value, plus comparers for
 * single entries and for ordered sequences.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	
	public class cICRatioEntryDTO : cDataTransferObjectBase {

		[DataMemberAttribute(Name = "Hour")]
		public int Hour { get; set; }

		[DataMemberAttribute(Name = "Minute")]
		public int Minute { get; set; }

		[DataMemberAttribute(Name = "Nutrition")]
		public decimal Nutrition { get; set; }

		public static bool ObjectsAreEqual(cICRatioEntryDTO poVal1, cICRatioEntryDTO poVal2) {
			// Expects both entries to be non-null, since it reads their properties directly;
			// decimal equality ignores scale, so 1.0 and 1.00 match.
			return poVal1.Hour == poVal2.Hour &&
						poVal1.Minute == poVal2.Minute &&
						poVal1.Nutrition == poVal2.Nutrition;
		}

		public static bool ObjectsAreEqual(System.Collections.Generic.IEnumerable<cICRatioEntryDTO> poEnum1, System.Collections.Generic.IEnumerable<cICRatioEntryDTO> poEnum2) {
			return ObjectsAreEqual(poEnum1, poEnum2, ObjectsAreEqual);
		}
	}
}
