/*
 * Converts a basal rate in units per hour, and a flag for whether it is temporary, between the
 * event key map and typed properties.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Common.Converters;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cBasalRate : aJSONCodec
    {
        private static readonly String BASAL_RATE = "BasalRate";

        private static readonly String IS_TEMP_BASAL_RATE = "IsTempBasalRate";

        public Boolean IsTemporary { get; set; }

        public Decimal BasalRateInUPerH { get; set; }

        protected override bool TryDecode(Dictionary<string, object> poJSONEntries)
        {
            Boolean lbIsTemporary = false;
            Decimal loBasalRateInUPerH = default(Decimal);

            // The non-short-circuit & runs both lookups even if the first fails, so each property
            // gets whatever could be read while the result still reports failure.
            var lbIsDataValid = TryGetDecimal(poJSONEntries, BASAL_RATE, out loBasalRateInUPerH) &
                                TryGetBoolean(poJSONEntries, IS_TEMP_BASAL_RATE, out lbIsTemporary);

            BasalRateInUPerH = loBasalRateInUPerH;
            IsTemporary = lbIsTemporary;
            return lbIsDataValid;
        }

        public override Dictionary<string, object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            loResult.Add(BASAL_RATE, cDecimalStringInvariantConverter.ToString(BasalRateInUPerH));
            // Boolean.ToString writes "True" or "False", which Convert.ToBoolean accepts on
            // decode.
            loResult.Add(IS_TEMP_BASAL_RATE, IsTemporary.ToString());
            return loResult;
        }
    }
}
