/*
 * Holds a decimal basal amount with its timestamp and optional note.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class BasalValue : MedicalValue<decimal>
    {
        public BasalValue(decimal value, DateTime timestamp, string note = null) : base(value, timestamp, note)
        {
        }
    }
}
