/*
 * Provides static helpers for listing enum values, picking the list item whose key is nearest to a
 * target, and small params-array conveniences. The SelectNearest overloads compile the key
 * expression on each call and rank items by a caller-supplied absolute-difference function. The
 * decimal overload fills that function in with Math.Abs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Valrolin.mylife.Apps.Services.Common
{
    public static class cMisc
    {
        #region Converters

        public static IEnumerable<T> GetEnumValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static IEnumerable<U> GetEnumValues<T, U>(Func<T, U> poConverter) where T : struct
        {
            return GetEnumValues<T>().Select(loValue => poConverter(loValue));
        }

        /// <summary>
        /// Returns null when there is no target, when the list is empty, or when no item comes
        /// close enough. Items with a null key are skipped, and the deviation limit is strict. For
        /// example, with keys 3, 7 and null, target 5 and limit 2, both differences equal 2, so the
        /// result is null; with limit 3, the item keyed 3 is returned, because OrderBy is stable
        /// and ties keep list order.
        /// </summary>
        public static T SelectNearest<T, U>(List<T> poList, Expression<Func<T, U?>> poEx, U? poValue, Func<U, U, U> poDiffAbs, U? poMaxDeviation)
            where T : class
            where U : struct, IComparable
        {
            if (!poValue.HasValue) return null;

            var loExpr = poEx.Compile();
            var loItem = poList
                .Select(loT => new { loT, loValue = loExpr(loT) })
                .Where(a => a.loValue.HasValue)
                .Select(a => new { a, loDiff = poDiffAbs(a.loValue.Value, poValue.Value) })
                .Where(a => !poMaxDeviation.HasValue || a.loDiff.CompareTo(poMaxDeviation) < 0)
                .OrderBy(a => a.loDiff)
                .Select(a => a.a.loT)
                .FirstOrDefault();

            return loItem;
        }

        /// <summary>
        /// Applies no limit and no null filtering, so it returns null only for an empty list.
        /// </summary>
        public static T SelectNearest<T, U>(List<T> poList, Expression<Func<T, U>> poEx, U poValue, Func<U, U, U> poDiffAbs)
            where T : class
            where U : struct, IComparable
        {
            var loExpr = poEx.Compile();
            var loItem = poList
                .Select(loT => new { loT, loValue = loExpr(loT) })
                .OrderBy(a => poDiffAbs(a.loValue, poValue))
                .Select(a => a.loT)
                .FirstOrDefault();

            return loItem;
        }


        public static T SelectNearest<T>(List<T> poList, Expression<Func<T, decimal?>> poEx, decimal? pdValue, decimal? pdMaxDeviation)
            where T : class
        {
            return SelectNearest<T, decimal>(poList, poEx, pdValue, (a, b) => Math.Abs(a - b), pdMaxDeviation);
        }

        #endregion

        #region Array

        public static T[] AsArray<T>(params T[] paValues)
        {
            return paValues;
        }

        /// <summary>
        /// On an empty call, Max and Min throw for value types and return null for reference types.
        /// </summary>
        public static T Max<T>(params T[] paValues) where T : IComparable
        {
            return paValues.Max();
        }

        public static T Min<T>(params T[] paValues) where T : IComparable
        {
            return paValues.Min();
        }

        /// <summary>
        /// Combines the hashes as result = result * 23 + hash, starting at 17, so argument order
        /// matters. Overflow wraps in the default unchecked context, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static int GetHashCode(params object[] paObjects)
        {
            var loResult = (int)17;
            foreach (var loO in paObjects)
            {
                loResult = loResult * 23 + loO.GetHashCode();
            }
            return loResult;
        }

        #endregion
    }
}
