/*
 * Records a day's insulin either as a bare total or as bolus and basal parts with their sum. It
 * maps these values and the total-only flag to and from the event key map as native values.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cTotalDailyInsulin : aJSONCodec
    {
        private static readonly String BOLUS = "Bolus";
        private static readonly String BASAL = "Basal";
        private static readonly String TOTAL_ONLY = "IsOnlyTotal";
        private static readonly String TOTAL = "Total";

        public Decimal Bolus { get; set; }
        public Decimal Basal { get; set; }
        public Decimal Total { get; set; }
        public Boolean IsTotalOnly { get; set; }

        /// <summary>
        /// Total-only form: bolus and basal are zero, and the flag marks that the total has no
        /// breakdown.
        /// </summary>
        public cTotalDailyInsulin(Decimal pdTotal)
        {
            Bolus = Decimal.Zero;
            Basal = Decimal.Zero;
            Total = pdTotal;
            IsTotalOnly = true;
        }

        /// <summary>
        /// Computes the total from the parts, e.g. 12.5 bolus and 20 basal give 32.5, with the flag
        /// false.
        /// </summary>
        public cTotalDailyInsulin(Decimal pdBolus, Decimal pdBasal)
        {
            Bolus = pdBolus;
            Basal = pdBasal;
            Total = pdBolus + pdBasal;
            IsTotalOnly = false;
        }

        public cTotalDailyInsulin()
        {
        }

        public override Dictionary<String, Object> Encode()
        {
            var loResult = new Dictionary<String, Object>();
            loResult.Add(BOLUS, Bolus);
            loResult.Add(BASAL, Basal);
            loResult.Add(TOTAL, Total);
            loResult.Add(TOTAL_ONLY, IsTotalOnly);
            return loResult;
        }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            Decimal lfBolus, lfBasal, lfTotal;
            Boolean lbIsTotalOnly;

            // & runs all four lookups. Total is read back as stored and is not recomputed from the
            // parts.
            Boolean lbIsDataValid = TryGetDecimal(poJSONEntries, BOLUS, out lfBolus) &
                                    TryGetDecimal(poJSONEntries, BASAL, out lfBasal) &
                                    TryGetDecimal(poJSONEntries, TOTAL, out lfTotal) &
                                    TryGetBoolean(poJSONEntries, TOTAL_ONLY, out lbIsTotalOnly);
            Bolus = lfBolus;
            Basal = lfBasal;
            Total = lfTotal;
            IsTotalOnly = lbIsTotalOnly;
            return lbIsDataValid;
        }
    }
}
