/*
 * Bolus calculator settings for one patient: the suggested-bolus switch, a minimum glucose for
 * calculation, a maximum bolus and an optional insulin activity duration, plus lists of ICRatio,
 * target and correction factor entries. Each entry type carries BolusCalcSettingsId, which points
 * back at this record's Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cBoluscalcSettingsDTO : cDataTransferObjectBase {

		[DataMemberAttribute]
		public int? Id { get; set; }
		
		[DataMemberAttribute]
		public Guid PatientId { get; set; }

		[DataMemberAttribute]
		public bool UseSuggestedBolus { get; set; }

		[DataMemberAttribute]
		public decimal MinimumBGForCalculationInMgPerDL { get; set; }

		[DataMemberAttribute]
		public decimal MaxBolusInU { get; set; }

		[DataMemberAttribute]
		public int? DurationOfInsulinActivityInMinutes { get; set; }

		[DataMemberAttribute]
		public List<cBoluscalcSettingsICRatioDTO> ICRatio { get; set; }

		[DataMemberAttribute]
		public List<cBoluscalcSettingsTargetBGDTO> TargetBG { get; set; }

		[DataMemberAttribute]
		public List<cBoluscalcSettingsCorrectionFactorDTO> CorrectionFactor { get; set; }

	}
}
