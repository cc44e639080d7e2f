/*
 * Holds one target blood glucose value and correction threshold, both in mg/dL, for a span given
 * as start and end tick counts, tied to its settings record by BolusCalcSettingsId.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {

	public class cBoluscalcSettingsTargetBGDTO : cDataTransferObjectBase {

		[DataMemberAttribute]
		public int? Id { get; set; }

		[DataMemberAttribute]
		public int BolusCalcSettingsId { get; set; }

		[DataMemberAttribute]
		public decimal TargetBGValueInMgPerDl { get; set; }

		[DataMemberAttribute]
		public decimal TargetBGCorrectionThresholdInMgPerDl { get; set; }

		[DataMemberAttribute]
		public long TargetBGStartTimeAsTicks { get; set; }

		[DataMemberAttribute]
		public long TargetBGEndTimeAsTicks { get; set; }

	}
}
