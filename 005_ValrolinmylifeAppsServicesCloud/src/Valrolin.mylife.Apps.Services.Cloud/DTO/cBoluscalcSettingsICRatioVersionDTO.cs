/*
 * Holds one ICRatio value in grams of carbs for a span given as start and end tick counts, tied to
 * its settings record by BolusCalcSettingsId.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {

	public class cBoluscalcSettingsICRatioDTO : cDataTransferObjectBase {

		[DataMemberAttribute]
		public int? Id { get; set; }

		[DataMemberAttribute]
		public int BolusCalcSettingsId { get; set; }

		[DataMemberAttribute]
		public decimal ICRatioValueInGCarbs { get; set; }

		[DataMemberAttribute]
		public long ICRatioStartTimeAsTicks { get; set; }

		[DataMemberAttribute]
		public long ICRatioEndTimeAsTicks { get; set; }

	}
}
