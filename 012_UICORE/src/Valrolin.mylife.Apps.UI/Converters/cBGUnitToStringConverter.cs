/*
 * Turns a blood glucose unit into its translated label for binding. Only BasedOnMolarity yields
 * the mmol/L label, and every other value falls back to mg/dL.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cBGUnitToStringConverter : MvxValueConverter<eBloodGlucoseUnit, string>
    {
        /// <summary>
        /// Static and public, so code outside a binding can get the same label directly.
        /// </summary>
        public static string GetUnitAsString(eBloodGlucoseUnit peBloodGlucoseUnit)
        {
            if (peBloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MylifeTranslation.mmolL;
            }
            return MylifeTranslation.mgdl;
        }

        protected override string Convert(eBloodGlucoseUnit poValue, Type poTargetType, object poParameter,
            CultureInfo poCulture)
        {
            return GetUnitAsString(poValue);
        }
    }
}
