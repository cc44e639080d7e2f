/*
 * Holds a named basal program. Its entries are kept in a SortedSet ordered only by time of day
 * through the nested comparer, so BasalProgramEntries always enumerates them from earliest to
 * latest. Because the comparer sees only Time, adding an entry whose Time equals an existing one
 * is silently ignored, and the first entry added for that time stays.
 */
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram
{
	public class cBasalProgram
	{
        public cBasalProgram()
        {
            // The comparer must be given here; cBasalProgramEntry has no ordering of its own.
            moBasalProgramEntries = new SortedSet<cBasalProgramEntry>(new cBasalProgramEntryComparison());
        }

        public string BasalProgramName
        {
            get;
            set;
        }

        public IEnumerable<cBasalProgramEntry> BasalProgramEntries
        {
            get
            {
                return moBasalProgramEntries;
            }
        }

        /// <summary>
        /// Has no effect when an entry with the same Time is already present.
        /// </summary>
        public void AddBasalProgramEntry(cBasalProgramEntry poEntry)
        {
            moBasalProgramEntries.Add(poEntry);
        }

        /// <summary>
        /// A null sequence throws. Entries with a duplicate Time are skipped one by one, while the
        /// others are still added.
        /// </summary>
        public void AddBasalProgramEntries(IEnumerable<cBasalProgramEntry> poEntries)
        {
            foreach (cBasalProgramEntry loEntry in poEntries)
            {
                moBasalProgramEntries.Add(loEntry);
            }
        }

        private class cBasalProgramEntryComparison : IComparer<cBasalProgramEntry>
        {
            public int Compare(cBasalProgramEntry poEntry1, cBasalProgramEntry poEntry2)
            {
                // Two entries with equal Time count as the same element.
                return poEntry1.Time.CompareTo(poEntry2.Time);
            }
        }

        private SortedSet<cBasalProgramEntry> moBasalProgramEntries;
	}
}
