/*
 * Three binding converters append a unit label to a nullable amount. Carbohydrates get the
 * gram-carb label. Blood glucose is passed through the BG unit value converter and gets the label
 * for the unit named by the binding parameter. Insulin gets the insulin unit. Each converter
 * returns null when no value is present.
 */
using System;
using MvvmCross.Platform.Converters;
using System.Globalization;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Converters;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    public class cCarbohydratesAndUnitToStringConverter : MvxValueConverter<decimal?, string>
    {
        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HasValue)
            {
                // Calling ToString on the nullable formats with the current culture, ignoring the
                // culture argument.
                return value.ToString() + " " + MylifeTranslation.UI_Unit_gCarb;
            }
            return null;
        }
    }

    public class cBGValueAndUnitToStringConverter : MvxValueConverter<decimal?, string>
    {
        public static string GetUnit(eBloodGlucoseUnit peBloodGlucoseUnit)
        {
            // Enum values other than the two listed fall through to the empty string.
            string ptUnit = string.Empty;
            switch (peBloodGlucoseUnit)
            {
                case eBloodGlucoseUnit.BasedOnWeight:
                    ptUnit = MylifeTranslation.UI_Unit_MgDL;
                    break;
                case eBloodGlucoseUnit.BasedOnMolarity:
                    ptUnit = MylifeTranslation.UI_Unit_MMolL;
                    break;
            }
            return ptUnit;
        }
        

        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed eBloodGlucoseUnit, and it is cast before the null
            // check, so a wrong parameter throws even when the value is null.
            eBloodGlucoseUnit peBloodGlucoseUnit = (eBloodGlucoseUnit)parameter;
            var ptUnit = GetUnit(peBloodGlucoseUnit);
            if (value.HasValue)
            {
                var poConvert = new cBGUnitValueConverter();
                return poConvert.Convert(value, targetType, parameter, culture) + " " +  ptUnit;
            }
            return null;
        }
    }

    public class cInsulinWithUnitToStringConverter : MvxValueConverter<decimal?, string>
    {
        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HasValue)
            {
                // Concatenation formats the decimal with the current culture, so under en-US 2.5
                // becomes 2.5, a space and the insulin unit.
                return value.Value + " " + MylifeTranslation.InsulinUnit;
            }
            return null;
        }
    }
}
