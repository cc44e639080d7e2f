/*
 * Maps a temporary basal profile's percentage, its duration in minutes and its rate in units per
 * hour to and from the event key map, writing each decimal as an invariant-culture string.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Common.Converters;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cBasalProfileTemp : aJSONCodec
    {
        private static readonly String PERCENTAGE = "Percentage";
        private static readonly String MINUTES = "Minutes";
        private static readonly String VALUEINUPERH = "ValueInUperH";

        public Decimal Percent { get; set; }
        public Decimal Minutes { get; set; }
        public Decimal ValueInUPerH { get; set; }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            Decimal loPercent = default(Decimal);
            Decimal loMinutes = default(Decimal);
            Decimal loValueInUPerH = default(Decimal);

            // The && chain stops at the first key that fails. Later properties keep their zero
            // defaults and the result is false.
            Boolean lbIsDataValid = TryGetDecimal(poJSONEntries, PERCENTAGE, out loPercent) &&
                                    TryGetDecimal(poJSONEntries, MINUTES, out loMinutes) &&
                                    TryGetDecimal(poJSONEntries, VALUEINUPERH, out loValueInUPerH);

            Percent = loPercent;
            Minutes = loMinutes;
            ValueInUPerH = loValueInUPerH;
            return lbIsDataValid;
        }

        public override Dictionary<string, object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            // Decode reads these strings back through TryGetDecimal with the invariant culture, so
            // the text and the number stay in step.
            loResult.Add(PERCENTAGE, cDecimalStringInvariantConverter.ToString(Percent));
            loResult.Add(MINUTES, cDecimalStringInvariantConverter.ToString(Minutes));
            loResult.Add(VALUEINUPERH, cDecimalStringInvariantConverter.ToString(ValueInUPerH));
            return loResult;
        }
    }
}
