/*
 * Helpers that round each value to the given places before summing; CalculateAverage divides that
 * sum by the count, returns 0 for no values and rounds again. Example: 1.25 and 1.35 at 1 place
 * sum to 1.2 + 1.4 = 2.6.
 */
using System.Collections.Generic;
using System.Linq;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
  internal class CalculationUtils
  {
    internal static decimal CalculateAverage<T>(IEnumerable<MedicalValue<T>> data, int decimalPlaces)
    {
      var sumOfValues = CalculateSum(data, decimalPlaces);
      var average = data.Any() ? sumOfValues / data.Count() : 0M;
      return System.Math.Round(average, decimalPlaces);
    }

    internal static decimal CalculateSum<T>(IEnumerable<MedicalValue<T>> values, int decimalPlaces)
    {
      return values.Sum(val => System.Math.Round(System.Convert.ToDecimal(val.Value), decimalPlaces));
    }
  }
}
