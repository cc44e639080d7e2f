/*
 * Provides generic extension helpers: a membership test against an inline list of values, and a
 * null-or-empty check for sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valrolin.mylife.Apps.Services.Common
{
    public static class cExtensions
    {
        public static bool IsElementOf<T>(this T poValue, params T[] paValues)
        {
            // Uses the default equality comparer for T.
            return paValues.Contains(poValue);
        }

        //https://stackoverflow.com/questions/11463734/empty-an-enumerable-without-checking-for-null
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> poEnumerable)
        {
            // Any stops after the first element, so a lazy sequence is not fully enumerated.
            return poEnumerable == null || !poEnumerable.Any();
        }
    }
}
