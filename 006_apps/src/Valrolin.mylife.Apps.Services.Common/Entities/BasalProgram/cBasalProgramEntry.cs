/*
 * Holds one step of a basal program: the time of day it starts and its rate in units per hour.
 * Time can be set only by a constructor. This keeps it stable while the entry sits in the
 * SortedSet of cBasalProgram, which is ordered by Time. UnitsPerHour stays writable.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram
{
	public class cBasalProgramEntry
	{
        public cBasalProgramEntry(TimeSpan poLocalTime, decimal pdValue)
        {
            Time = poLocalTime;
            UnitsPerHour = pdValue;
        }

        /// <summary>
        /// Seconds are always zero, so 6 and 30 give 06:30:00.
        /// </summary>
        public cBasalProgramEntry(int piHour, int piMinute, decimal pdValue)
            : this(new TimeSpan(piHour, piMinute, 0), pdValue)
        { }

        /// <summary>
        /// Copies both values into a new entry; a null argument throws.
        /// </summary>
        public cBasalProgramEntry(cBasalProgramEntry poBasalProgramEntry)
            : this(poBasalProgramEntry.Time, poBasalProgramEntry.UnitsPerHour)
        { }

        public TimeSpan Time
        {
            get;
            private set;
        }

        public decimal UnitsPerHour
        {
            get;
            set;
        }
	}
}
