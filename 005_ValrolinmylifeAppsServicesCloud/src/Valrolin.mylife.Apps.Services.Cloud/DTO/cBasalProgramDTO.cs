/*
 * Serializable basal program: a name plus an array of entries, with equality helpers that compare
 * by value rather than by reference. Each comparer first treats the same reference as equal and a
 * single null as unequal. The single-program check then compares the names and passes the entry
 * arrays to the private array comparer, which hands each slot to cBasalProgramEntryDTO.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cBasalProgramDTO : cDataTransferObjectBase {
		[DataMemberAttribute(Name = "BasalProgramName")]
		public string BasalProgramName { get { return mtBasalProgramName; } set { mtBasalProgramName = value; } }

		[DataMemberAttribute(Name = "BasalProgramEntries")]
		public cBasalProgramEntryDTO[] BasalProgramEntries { get { return moBasalProgramEntries; } set { moBasalProgramEntries = value; } }

		public static bool ObjectsAreEqual(cBasalProgramDTO poBasalProgram1, cBasalProgramDTO poBasalProgram2) {
			if (poBasalProgram1 == poBasalProgram2) {
				return true;
			}

			if (poBasalProgram1 == null || poBasalProgram2 == null) {
				return false;
			}

			return poBasalProgram1.BasalProgramName == poBasalProgram2.BasalProgramName &&
						(ObjectsAreEqual(poBasalProgram1.BasalProgramEntries, poBasalProgram2.BasalProgramEntries));
		}

		private static bool ObjectsAreEqual(cBasalProgramEntryDTO[] paProgram1, cBasalProgramEntryDTO[] paProgram2) {
			if (paProgram1 == paProgram2) {
				return true;
			}

			if (paProgram1 == null || paProgram2 == null) {
				return false;
			}

			// Arrays of different length differ at once; otherwise entries are compared slot by
			// slot, so the same entries in another order count as unequal.
			if (paProgram1.Length != paProgram2.Length) {
				return false;
			}

			for (int i = 0; i < paProgram1.Length; i++) {
				if (!cBasalProgramEntryDTO.ObjectsAreEqual(paProgram1[i], paProgram2[i])) {
					return false;
				}
			}

			return true;
		}

		public static bool ObjectsAreEqual(IEnumerable<cBasalProgramDTO> paBasalPrograms1, IEnumerable<cBasalProgramDTO> paBasalPrograms2) {
			// The method group binds to the single-program overload, and the base helper walks
			// both sequences in step, returning false if one runs out first.
			return ObjectsAreEqual(paBasalPrograms1, paBasalPrograms2, ObjectsAreEqual);
		}

		private string mtBasalProgramName;
		private cBasalProgramEntryDTO[] moBasalProgramEntries;
	}
}
