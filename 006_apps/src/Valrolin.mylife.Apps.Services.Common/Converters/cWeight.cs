/*
 * sWeight stores a weight only as kilograms and computes pounds on read, using 0.45359237 kg per
 * pound. For example, FromPounds(10) stores 4.5359237 kg and AsPounds returns 10. Only the
 * factories create instances, and weights compare by kilograms.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public struct sWeight : IComparable<sWeight>
    {
        readonly decimal mdKilograms;

        private sWeight(decimal pdKilograms)
        {
            this.mdKilograms = pdKilograms;
        }

        public decimal AsKilograms
        {
            get
            {
                return this.mdKilograms;
            }
        }

        public decimal AsPounds
        {
            get
            {
                // Dividing by the same factor FromPounds multiplies by keeps the pound round trip
                // exact for such values.
                return this.mdKilograms / 0.45359237m;
            }
        }

        public int CompareTo(sWeight lsOther)
        {
            return this.mdKilograms.CompareTo(lsOther.AsKilograms);
        }

        public static sWeight FromKilograms(decimal pdKilograms)
        {
            return new sWeight(pdKilograms);
        }

        public static sWeight FromPounds(decimal pdPounds)
        {
            return new sWeight(0.45359237m * pdPounds);
        }
    }
}
