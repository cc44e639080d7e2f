/*
 * Joins any sequence into one string, wrapping each item in a prefix and suffix and putting the
 * delimiter only between items. The first overload turns items into text through
 * StringBuilder.Append(object). The second uses a caller-supplied converter instead. A null
 * sequence gives null and an empty sequence gives "". For example, {1, 2, 3} with prefix and
 * suffix "'" gives "'1','2','3'". Item text is not escaped, so an item that contains the delimiter
 * cannot be told apart after joining.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public static class cCSV
    {
        public static string ToCSV<T>(this IEnumerable<T> poEnumerable, string ptDelimiter = ",", string ptPrefix = "", string ptSuffix = "")
        {
            if (poEnumerable == null)
            {
                return null;
            }

            using (var loEnumerator = poEnumerable.GetEnumerator())
            {
                StringBuilder loStringBuilder = new StringBuilder();

                // The first item is written before the loop, so the delimiter goes before each
                // later item and never leads or trails.
                if (loEnumerator.MoveNext())
                {
                    // A null element contributes only its prefix and suffix, because appending a
                    // null object adds nothing.
                    loStringBuilder.Append(ptPrefix).Append(loEnumerator.Current).Append(ptSuffix);

                    while (loEnumerator.MoveNext())
                    {
                        loStringBuilder.Append(ptDelimiter);

                        loStringBuilder.Append(ptPrefix).Append(loEnumerator.Current).Append(ptSuffix);
                    }
                }
                return loStringBuilder.ToString();
            }
        }

        public static string ToCSV<T>(this IEnumerable<T> poEnumerable, Func<T, string> poToStringConverter, string ptDelimiter = ",", string ptPrefix = "", string ptSuffix = "")
        {
            if (poEnumerable == null)
            {
                return null;
            }

            using (var loEnumerator = poEnumerable.GetEnumerator())
            {
                StringBuilder loStringBuilder = new StringBuilder();

                if (loEnumerator.MoveNext())
                {
                    // The converter runs once per element, in order. A null converter throws only
                    // when the sequence has at least one element.
                    loStringBuilder.Append(ptPrefix).Append(poToStringConverter(loEnumerator.Current)).Append(ptSuffix);

                    while (loEnumerator.MoveNext())
                    {
                        loStringBuilder.Append(ptDelimiter);

                        loStringBuilder.Append(ptPrefix).Append(poToStringConverter(loEnumerator.Current)).Append(ptSuffix);
                    }
                }
                return loStringBuilder.ToString();
            }
        }
    }
}
