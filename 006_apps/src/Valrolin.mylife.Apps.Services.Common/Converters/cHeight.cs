/*
 * sHeight stores a height only as centimetres. Feet and metres are computed on each read.
 * Instances come only from the factories, because the constructor is private; default(sHeight) is
 * 0 cm. For example, FromFeet(6) stores 182.88 cm, AsMeters returns 1.8288 and AsFeet returns 6
 * again. Heights compare by their centimetre value.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public struct sHeight : IComparable<sHeight>
    {
        readonly decimal mdCentimeters;

        private sHeight(decimal pdCentimeters)
        {
            this.mdCentimeters = pdCentimeters;
        }

        public decimal AsCentimeters
        {
            get
            {
                return this.mdCentimeters;
            }
        }

        public decimal AsFeet
        {
            get
            {
                // 30.48 cm per foot, the same factor FromFeet multiplies by.
                return this.mdCentimeters / 30.48m;
            }
        }

        public decimal AsMeters
        {
            get
            {
                return this.mdCentimeters / 100m;
            }
        }

        public int CompareTo(sHeight lsOther)
        {
            // A negative result means this height is shorter than the other.
            return this.mdCentimeters.CompareTo(lsOther.AsCentimeters);
        }

        public static sHeight FromCentimeters(decimal pdCentimeters)
        {
            return new sHeight(pdCentimeters);
        }

        public static sHeight FromFeet(decimal pdFeet)
        {
            return new sHeight(30.48m * pdFeet);
        }
    }
}
