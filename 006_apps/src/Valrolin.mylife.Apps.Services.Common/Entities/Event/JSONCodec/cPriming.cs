/*
 * Maps a priming amount and a motion-status integer to and from the event key map, storing both as
 * native numbers rather than strings.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cPriming : aJSONCodec
    {
        private static readonly String AMOUNT = "PrimingAmount";
        private static readonly String STATUS = "MotionStatus";
        public Decimal PrimingAmount { get; set; }

        public Int32 MotionStatus { get; set; }

        public override Dictionary<String, Object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            loResult.Add(AMOUNT, PrimingAmount);
            loResult.Add(STATUS, MotionStatus);
            return loResult;
        }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            Decimal liAmount;
            Int32 liStatus;
            // & runs both lookups, so each property is assigned even when the other key is
            // missing, and the result still reports the failure.
            Boolean lbIsDataValid = TryGetDecimal(poJSONEntries, AMOUNT, out liAmount) &
                                    TryGetInteger(poJSONEntries, STATUS, out liStatus);
            PrimingAmount = liAmount;
            MotionStatus = liStatus;
            return lbIsDataValid;
        }
    }
}
