/*
 * Holds a nullable basal rate with timestamp and note; Temporary is true only when true was
 * passed, so a null flag means false.
 */
using System;

namespace IxraRel.CommonDataModel
{
    public class BasalrateValue : MedicalValue<decimal?>
    {
        public BasalrateValue(decimal? value, DateTime timeStamp, string note = null, bool? temporary = null) :  base(value, timeStamp, note)
        {
            Temporary = temporary == true;
        }

        public bool Temporary { get; }
    }
}
