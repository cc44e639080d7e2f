/*
 * A ratio that applies from a given hour and minute, with comparers for a single entry and for
 * sequences.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cRatioDependingOnTimeDTO : cDataTransferObjectBase {
		[DataMemberAttribute(Name="Hour")]
		public int Hour { get; set; }

		[DataMemberAttribute(Name="Minute")]
		public int Minute { get; set; }

		[DataMemberAttribute(Name="Ratio")]
		public decimal Ratio { get; set; }

		public static bool ObjectsAreEqual(cRatioDependingOnTimeDTO poCFactor1, cRatioDependingOnTimeDTO poCFactor2) {
			return poCFactor1.Hour == poCFactor2.Hour &&
						poCFactor1.Minute == poCFactor2.Minute &&
						poCFactor1.Ratio == poCFactor2.Ratio;
		}

		public static bool ObjectsAreEqual(IEnumerable<cRatioDependingOnTimeDTO> poCFactors1, IEnumerable<cRatioDependingOnTimeDTO> poCFactors2) {
			// The base helper compares the sequences in step, so order matters and sequences of
			// different length are unequal; every element pair reaches the single-entry comparer,
			// which reads both directly.
			return ObjectsAreEqual(poCFactors1, poCFactors2, ObjectsAreEqual);
		}
	}
}
