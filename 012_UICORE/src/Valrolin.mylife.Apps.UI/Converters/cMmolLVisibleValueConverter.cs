/*
 * Yields true only when the cBGUnit holds BasedOnMolarity, letting mmol/L-only views bind their
 * visibility to the chosen unit.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.Model;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cMmolLVisibleValueConverter : MvxValueConverter<cBGUnit, bool>
    {
        protected override bool Convert(cBGUnit value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity;
        }
    }
}
