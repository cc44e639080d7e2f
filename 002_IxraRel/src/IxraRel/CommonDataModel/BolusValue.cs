/*
 * Holds a bolus as an immediate part plus an optional extended part given over a duration in
 * minutes.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class BolusValue : MedicalValue<decimal>
    {
        public BolusValue(decimal value, DateTime timestamp, string note = null) : base(value, timestamp, note)
        {
            Immediate = value;
        }

        public BolusValue(decimal value, decimal extendValue, int durationMin, DateTime timeStamp, string note = null) : this(value, timeStamp, note)
        {
            ExtendValue = extendValue;
            DurationMin = durationMin;
        }

        public int DurationMin { get; }
        public decimal ExtendValue { get; }

        public decimal Immediate { get; }

        /// <summary>
        /// Reports the total of both parts, so a bolus of 2 with 1.5 extended gives 3.5.
        /// </summary>
        public override decimal Value => this.ExtendValue + Immediate;
    }
}
