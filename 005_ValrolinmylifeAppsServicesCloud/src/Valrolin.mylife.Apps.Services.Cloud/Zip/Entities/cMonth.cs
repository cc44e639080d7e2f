/*
 * Holds a calendar year and month, built from NodaTime ticks, an Instant, a DateTime or two
 * numbers; the tick and Instant constructors chain through a UTC DateTime down to the two-number
 * constructor. Year and Month are required data contract members serialized as piYear and piMonth.
 * Ordering compares the year first and the month only on a tie, and Equals matches on both fields.
 */
using System;
using System.Runtime.Serialization;
using NodaTime;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Entities
{
    /// <summary>
    /// Data structure for an entire year and month
    /// </summary>
	[DataContract]
	public class cMonth : IComparable<cMonth>
    {
		[DataMember(Name = "piYear", IsRequired = true)]
		public int Year { get; private set; }

		[DataMember(Name = "piMonth", IsRequired = true)]
		public int Month { get; private set; }

        /// <summary>
        /// Ticks count from the Unix epoch, so the month is read in UTC, not local time.
        /// </summary>
        public cMonth(long plNodaTimeTicks) : this(Instant.FromUnixTimeTicks(plNodaTimeTicks)) { }

        public cMonth(Instant poInstant) : this(poInstant.ToDateTimeUtc())
		{
		}

        /// <summary>
        /// Year and Month are taken as they stand, whatever the DateTime's Kind.
        /// </summary>
        public cMonth(DateTime poDateTime) : this(poDateTime.Year, poDateTime.Month)
        {
        }

        public cMonth(int piYear, int piMonth)
        {
            Year = piYear;
            Month = piMonth;
        }

	    public cMonth Next()
	    {
	        // Month 12 rolls over to month 1 of the next year; any other month just adds one.
	        if (Month == 12)
                return new cMonth(Year + 1, 1);
	        return new cMonth(Year, Month + 1);
	    }

        /// <summary>
        /// No == or &lt; is defined here, so == on two cMonth values still compares references.
        /// </summary>
        public static bool operator <=(cMonth poMonth1, cMonth poMonth2)
        {
            return poMonth1.Year < poMonth2.Year || poMonth1.Year == poMonth2.Year && poMonth1.Month <= poMonth2.Month;
        }

        public static bool operator >=(cMonth poMonth1, cMonth poMonth2)
        {
            return poMonth1.Year > poMonth2.Year || poMonth1.Year == poMonth2.Year && poMonth1.Month >= poMonth2.Month;
        }

        int IComparable<cMonth>.CompareTo(cMonth poMonth)
		{
			var liComparison = Year.CompareTo(poMonth.Year);
			if (liComparison == 0)
				liComparison = Month.CompareTo(poMonth.Month);
			return liComparison;
		}

	    public override int GetHashCode()
	    {
		    return Year << 4 + Month;
	    }

	    public override bool Equals(object poObject)
	    {
		    // Subclass instances also pass the type test; equality then rests on Year and Month
		    // alone.
		    if (poObject == null || !(poObject is cMonth))
			    return false;

	        var loMonth = (cMonth) poObject;
	        return loMonth.Year == Year && loMonth.Month == Month;
	    }

        public override string ToString()
        {
            // Month comes first with no zero padding, so month 3 prints as "3/" followed by the
            // year.
            return Month + "/" + Year;
        }
    }
}
