/*
 * Carries an hour, minute and second that outside code can only read, set either by the
 * constructor or by decoding, and writes them to the key map as plain integers.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cTimeChanged
        : aJSONCodec
    {
        private static readonly String HOUR = "Hour";
        private static readonly String MINUTE = "Minute";
        private static readonly String SECOND = "Second";

        private Int32 miHour;
        private Int32 miMinute;
        private Int32 miSecond;

        public Int32 Hour
        {
            get { return miHour; }
        }

        public Int32 Minute
        {
            get { return miMinute; }
        }

        public Int32 Second
        {
            get { return miSecond; }
        }


        /// <summary>
        /// Needed by the new() constraint that CreateInstance uses when decoding.
        /// </summary>
        public cTimeChanged()
        {
        }

        public cTimeChanged(Int32 piHour, Int32 piMinute, Int32 piSecond)
        {
            miHour = piHour;
            miMinute = piMinute;
            miSecond = piSecond;
        }

        public override Dictionary<String, Object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            loResult.Add(HOUR, miHour);
            loResult.Add(MINUTE, miMinute);
            loResult.Add(SECOND, miSecond);
            return loResult;
        }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            // The && chain stops at the first missing or unconvertible key; that field and the
            // ones after it stay at zero.
            return TryGetInteger(poJSONEntries, HOUR, out miHour) &&
                   TryGetInteger(poJSONEntries, MINUTE, out miMinute) &&
                   TryGetInteger(poJSONEntries, SECOND, out miSecond);
        }
    }
}
