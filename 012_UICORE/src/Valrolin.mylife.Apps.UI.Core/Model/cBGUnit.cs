/*
 * Wraps a blood glucose unit enum with a translated display name chosen once in the constructor.
 * Equality and hash code depend only on the enum value, so two instances of the same unit are
 * equal whatever their display text.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Core.Model
{
	public class cBGUnit
	{
		private eBloodGlucoseUnit meBloodGlucoseUnit;

		public cBGUnit(eBloodGlucoseUnit peBloodGlucoseUnit)
		{
			meBloodGlucoseUnit = peBloodGlucoseUnit;

			switch (peBloodGlucoseUnit)
			{
				case eBloodGlucoseUnit.BasedOnWeight:
					DisplayName = MylifeTranslation.mgdl;
					break;
				case eBloodGlucoseUnit.BasedOnMolarity:
					DisplayName = MylifeTranslation.mmolL;

					break;
				// Any other unit gets an empty display name, so ToString returns an empty string.
				default:
					DisplayName = "";
					break;
			}
		}

		public eBloodGlucoseUnit BloodGlucoseUnit => meBloodGlucoseUnit;

		public string DisplayName { get; private set; }

		public override string ToString()
		{
			return DisplayName;
		}

		public override bool Equals(object peBloodGlucoseUnit)
		{
			return peBloodGlucoseUnit is cBGUnit && meBloodGlucoseUnit == ((cBGUnit) peBloodGlucoseUnit).BloodGlucoseUnit;
		}

		public override int GetHashCode()
		{
			return meBloodGlucoseUnit.GetHashCode();
		}
	}
}
