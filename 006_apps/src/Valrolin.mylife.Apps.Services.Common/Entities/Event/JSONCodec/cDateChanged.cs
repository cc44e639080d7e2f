/*
 * Carries a year, month and day that outside code can only read, set either by the constructor or
 * by decoding, and writes them to the key map as plain integers.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cDateChanged
        : aJSONCodec
    {
        private static readonly String YEAR = "Year";
        private static readonly String MONTH = "Month";
        private static readonly String DAY = "Day";

        private Int32 miYear;
        private Int32 miMonth;
        private Int32 miDay;

        public Int32 Year
        {
            get { return miYear; }
        }

        public Int32 Month
        {
            get { return miMonth; }
        }

        public Int32 Day
        {
            get { return miDay; }
        }


        /// <summary>
        /// Needed by the new() constraint of CreateInstance.
        /// </summary>
        public cDateChanged()
        {
        }

        public cDateChanged(Int32 piYear, Int32 piMonth, Int32 piDay)
        {
            miYear = piYear;
            miMonth = piMonth;
            miDay = piDay;
        }

        public override Dictionary<String, Object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            loResult.Add(YEAR, miYear);
            loResult.Add(MONTH, miMonth);
            loResult.Add(DAY, miDay);
            return loResult;
        }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            // Decodes straight into the backing fields. The && chain stops at the first missing or
            // unconvertible key, leaving that field and the ones after it at zero.
            return TryGetInteger(poJSONEntries, YEAR, out miYear) &&
                   TryGetInteger(poJSONEntries, MONTH, out miMonth) &&
                   TryGetInteger(poJSONEntries, DAY, out miDay); 
        }
    }
}
