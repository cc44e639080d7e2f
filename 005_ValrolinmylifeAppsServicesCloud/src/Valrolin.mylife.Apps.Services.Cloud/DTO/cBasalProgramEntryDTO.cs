/*
 * One basal program step: a start hour and minute with a rate kept as a string, plus the
 * value-equality check that cBasalProgramDTO uses for each entry.
 */
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cBasalProgramEntryDTO {
		[DataMemberAttribute(Name = "Hour")]
		public int Hour { get { return miHour; } set { miHour = value; } }

		[DataMemberAttribute(Name = "Minute")]
		public int Minute { get { return miMinute; } set { miMinute = value; } }

		[DataMemberAttribute(Name = "BasalRateUnitsPerHour")]
		public string BasalRateUnitsPerHour { get { return mtBasalRateUnitsPerHour; } set { mtBasalRateUnitsPerHour = value; } }

		public static bool ObjectsAreEqual(cBasalProgramEntryDTO poEntry1, cBasalProgramEntryDTO poEntry2) {
			if (poEntry1 == poEntry2) {
				return true;
			}

			if (poEntry1 == null || poEntry2 == null) {
				return false;
			}

			// The rate is compared as text with ordinal string equality, so "1.0" and "1.00" count
			// as different; hour and minute must also match.
			return poEntry1.BasalRateUnitsPerHour == poEntry2.BasalRateUnitsPerHour &&
						poEntry1.Hour == poEntry2.Hour &&
						poEntry1.Minute == poEntry2.Minute;
		}

		private int miHour;
		private int miMinute;
		private string mtBasalRateUnitsPerHour;
	}
}
