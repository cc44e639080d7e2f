/*
 * Holds a resource key and an ordered list of format parameters, stored in the key map as KEY plus
 * P0, P1, P2 and so on. The expression constructor takes the key from the name of the member that
 * a lambda's body accesses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cFormattedText : aJSONCodec
    {
        private static readonly String RESOURCE_KEY = "KEY";
        private static readonly String PARAMETER_PREFIX = "P";
        public cFormattedText()
        {
        }

        public cFormattedText(Expression<Func<String>> poEx, params Object[] paFormatParams) : this((poEx.Body as MemberExpression).Member.Name, paFormatParams)
        {

        }

        public cFormattedText(String ptKey, params Object[] paFormatParams)
        {
            Key = ptKey;
            FormatParameters = paFormatParams;
        }

        public String Key { get; set; }

        public Object[] FormatParameters { get; set; }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            var loFormatParams = new List<Object>();
            String ltKey;
            Boolean lbIsDataValid;
            Object loValue;
            // Each key that is read is removed from the passed dictionary, so whatever remains
            // afterwards is an entry this format does not know.
            if (poJSONEntries.TryGetValue(RESOURCE_KEY, out loValue) &&
                poJSONEntries.Remove(RESOURCE_KEY))
            {
                ltKey = loValue.ToString();
                var liCounter = 0;
                // Parameters are read in order from P0 up to the first missing index. With P0, P1
                // and P3 present, the loop collects two values and stops, leaving P3 behind.
                while (true)
                {
                    var ltParamKey = PARAMETER_PREFIX + liCounter;
                    if (poJSONEntries.TryGetValue(ltParamKey, out loValue) &&
                        poJSONEntries.Remove(ltParamKey))
                    {
                        loFormatParams.Add(loValue);
                        liCounter++;
                    }
                    else
                    {
                        break;
                    }
                }
                // Valid only when nothing is left over. In the P3 example the result is false even
                // though the key and two parameters were read.
                lbIsDataValid = !poJSONEntries.Any();
            }
            else
            {
                ltKey = null;
                lbIsDataValid = false;
            }
            Key = ltKey;
            FormatParameters = loFormatParams.ToArray();
            return lbIsDataValid;
        }

        public override Dictionary<String, Object> Encode()
        {
            var loResult = new Dictionary<String, Object>();

            loResult[RESOURCE_KEY] = Key;
            // Writes parameters under P0 upward in array order, the same order TryDecode reads
            // them back in.
            for (var liCounter = 0; liCounter < FormatParameters.Length; liCounter++)
            {
                loResult[PARAMETER_PREFIX + liCounter] = FormatParameters[liCounter];
            }

            return loResult;
        }
    }
}
