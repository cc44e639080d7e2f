/*
 * Converts between cBasalProgram and flat ORM rows. ToORM writes one row per entry, each with a
 * new Id, the upload id, the program name, the start minute, the rate and an end minute. The end
 * minute is taken from the next entry's start, and the last entry wraps to the first. For example,
 * entries at 00:00, 06:30 and 22:00 give the spans (0,390), (390,1320) and (1320,0). ToEntity
 * groups rows by ProgramName and rebuilds the entries from MinuteOfDayStart and BasalRate alone,
 * so MinuteOfDayEnd is never read back.
 */
using ORM = Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram
{
	public static class cBasalProgramExtensions
	{
        private static int LocalDateTimeAsMinuteOfDay(TimeSpan poLocalDateTime)
        {
            // Uses only the hour and minute parts: 06:30 gives 390. Seconds and any whole days are
            // dropped.
            return (poLocalDateTime.Hours * 60) + poLocalDateTime.Minutes;
        }

        public static List<ORM.cBasalProgram> ToORM(this cBasalProgram loBasalProgram, Guid poDeviceUploadId)
        {
            IEnumerable<cBasalProgramEntry> loEntries = loBasalProgram.BasalProgramEntries;
            // Entries come from the sorted set, so index order is time order, and i + 1 is the
            // next step.
            int liEntryCount = loEntries.Count();
            List<ORM.cBasalProgram> loORMProgs = new List<ORM.cBasalProgram>();

            for (int i = 0; i < liEntryCount; ++i)
            {
                cBasalProgramEntry loEntry = loEntries.ElementAt(i);
                int liMinuteOfDayEnd = 0;
                if (i < liEntryCount)
                {
                    // The modulo wraps the last entry to the first entry's start. A single entry
                    // therefore ends at its own start.
                    liMinuteOfDayEnd = LocalDateTimeAsMinuteOfDay(loEntries.ElementAt((i + 1) % liEntryCount).Time);
                }

                ORM.cBasalProgram loORMEntry = new ORM.cBasalProgram
                {
                    Id = Guid.NewGuid(),
                    DeviceUploadId = poDeviceUploadId,
                    ProgramName = loBasalProgram.BasalProgramName,
                    MinuteOfDayStart = LocalDateTimeAsMinuteOfDay(loEntry.Time),
                    MinuteOfDayEnd = liMinuteOfDayEnd,
                    BasalRate = loEntry.UnitsPerHour
                };

                loORMProgs.Add(loORMEntry);
            }

            return loORMProgs;
        }

        public static List<cBasalProgram> ToEntity(this IEnumerable<ORM.cBasalProgram> poProgramORM)
        {
            List<cBasalProgram> loPrograms = new List<cBasalProgram>();

            // GroupBy keeps source order, so sorting first leaves each group in start-minute
            // order. Groups appear in the order their names first occur after sorting, and rows
            // with a null name form one group.
            foreach (var loGroup in poProgramORM.OrderBy(loEntry => loEntry.MinuteOfDayStart).GroupBy(loEntry => loEntry.ProgramName).Select(
                    loGroup => new
                    {
                        ProgramName = loGroup.Key,
                        ProgramEntries = loGroup
                    }))
            {
                cBasalProgram loProgram = new cBasalProgram { BasalProgramName = loGroup.ProgramName };
                loPrograms.Add(loProgram);

                foreach (var loEntryORM in loGroup.ProgramEntries)
                {
                    // For example, 390 splits into 6 hours and 30 minutes.
                    int liHoursOfDay = loEntryORM.MinuteOfDayStart / 60;
                    int liMinutesOfHour = loEntryORM.MinuteOfDayStart % 60;

                    cBasalProgramEntry loProgramEntry = new cBasalProgramEntry(liHoursOfDay, liMinutesOfHour, loEntryORM.BasalRate);
                    // Rows in one group that share a start minute collapse to the first of them,
                    // because the program ignores entries with a duplicate Time.
                    loProgram.AddBasalProgramEntry(loProgramEntry);
                }
            }

            return loPrograms;
        }
    }
}
