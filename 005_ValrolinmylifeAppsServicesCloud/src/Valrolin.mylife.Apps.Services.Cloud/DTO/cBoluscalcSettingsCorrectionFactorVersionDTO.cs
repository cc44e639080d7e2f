/*
 * Holds one correction factor in mg/dL per unit for a span given as start and end tick counts,
 * tied to its settings record by BolusCalcSettingsId.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {

	public class cBoluscalcSettingsCorrectionFactorDTO : cDataTransferObjectBase {

		[DataMemberAttribute]
		public int? Id { get; set; }

		[DataMemberAttribute]
		public int BolusCalcSettingsId { get; set; }

		[DataMemberAttribute]
		public decimal CorrectionFactorValueInMgPerDlPerU { get; set; }

		[DataMemberAttribute]
		public long CorrectionFactorStartTimeAsTicks { get; set; }

		[DataMemberAttribute]
		public long CorrectionFactorEndTimeAsTicks { get; set; }

	}
}
