/*
 * Two settings shapes share one abstract base. The base holds the bolus increment step, remaining
 * lifetime, pump-on state and last basal-rate event, and cGarvodorSettingsDTO11 adds ushort event
 * and alert counter numbers, which range from 0 to 65535, plus event and alert counts. Only the
 * base defines equality, and subclasses inherit it.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public abstract class cGarvodorSettingsDTO : cDataTransferObjectBase {
		[DataMemberAttribute(Name = "BolusIncStep")]
		public decimal BolusIncStep { get; set; }

		[DataMemberAttribute(Name = "RemainingLifetime")]
		public int RemainingLifetime { get; set; }

		[DataMemberAttribute(Name = "PumpIsOn")]
		public bool PumpIsOn { get; set; }

		[DataMemberAttribute(Name = "LastEventBasalRate")]
		public cEventDTO LastEventBasalRate { get; set; }

		public static bool ObjectsAreEqual(cGarvodorSettingsDTO poSettings1, cGarvodorSettingsDTO poSettings2) {
			if (poSettings1 == poSettings2) {
				return true;
			}

			if (poSettings1 == null || poSettings2 == null) {
				return false;
			}

			// The same reference or two nulls are equal and a single null is unequal; otherwise
			// the three simple fields must match and the basal-rate events are compared by
			// cEventDTO.
			return poSettings1.BolusIncStep == poSettings2.BolusIncStep &&
						poSettings1.RemainingLifetime == poSettings2.RemainingLifetime &&
						poSettings1.PumpIsOn == poSettings2.PumpIsOn &&
						cEventDTO.ObjectsAreEqual(poSettings1.LastEventBasalRate, poSettings2.LastEventBasalRate);
		}

	}

	public class cGarvodorSettingsDTO11 : cGarvodorSettingsDTO {

		[DataMemberAttribute(Name = "LastEventCounterNumber")]
		public ushort LastEventCounterNumber { get; set; }

		[DataMemberAttribute(Name = "LastAlertCounterNumber")]
		public ushort LastAlertCounterNumber { get; set; }

		[DataMemberAttribute(Name = "LastEventCount")]
		public int LastEventCount { get; set; }

		[DataMemberAttribute(Name = "LastAlertCount")]
		public int LastAlertCount { get; set; }

	}
}
