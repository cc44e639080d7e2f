using System.Collections.Generic;
using System.Linq;

using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;


namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    /// <summary>
    /// Internal state of the GarvoDor at a certain point of time during the import analysis. 
    /// Use initial state and device readout entries to calculate the sate during the import.  
    /// </summary>
    internal class cGarvoDorBasalRateState
    {
        /// <summary>
        /// These are copies built by CloneBasalPrograms, so rolling changes back never alters the
        /// source program objects.
        /// </summary>
        public List<cBasalProgram> BasalPrograms { get; private set; }
        public string ActiveBasalProgramName { get; set; }
        public bool PumpIsOn { get; set; }


        /// <summary>
        /// With an earlier upload present, its saved state is used as is. Otherwise the state of
        /// the current readout is rolled back over all readout entries to get the state before
        /// them.
        /// </summary>
        public cGarvoDorBasalRateState(cDeviceImportData poData)
        {
            if (poData.LastDeviceUpload != null)
            {
                BasalPrograms = CloneBasalPrograms(poData.LastDeviceUpload.BasalPrograms);
                ActiveBasalProgramName = poData.LastDeviceUpload.ActiveBasalProgramName;
                PumpIsOn = poData.LastDeviceUpload.GarvodorSettings.PumpIsOn;
            }
            else
            {
                BasalPrograms = CloneBasalPrograms(poData.DeviceDataSet.BasalPrograms);
                ActiveBasalProgramName = poData.DeviceDataSet.ActiveBasalProgramName;
                // Called after BasalPrograms and ActiveBasalProgramName are set, because the
                // rollback changes those values.
                InitializeGarvoDorState(poData.DeviceReadoutEntries);
            }
        }

        /// <summary>
        /// Since we read the data in in reverse order, changing a BasalProgram entry means reverting the change again.
        /// E. g.: If the last change in a profile of a certain time was from 4 to 10, then this number was already 4 at all 
        /// previous events, so the state has to be changed to 4.
        /// 
        /// Applies basal program changes to our BasalProgram model.
        /// </summary>
        private void ChangeBasalProgramEntryReverse(cGarvoDorImportEntry poEntry, string ptProgramName)
        {
            // Value1 is compared against the hour of each program entry. Every entry of the named
            // program in that hour gets the value, and a hour with no entry changes nothing.
            var liHourProgram = poEntry.Value1;

            foreach (var loEntry in BasalPrograms.Where(loProg => loProg.BasalProgramName == ptProgramName)
                                                 .SelectMany(loProg => loProg.BasalProgramEntries, (loProg, loEntry) => new { loProg, loEntry })
                                                 .Where( @as => @as.loEntry.Time.Hours == liHourProgram)
                                                 .Select( @as => @as.loEntry))
            {
                // Value3 holds hundredths of a unit, e.g. 150 gives 1.50 units per hour.
                loEntry.UnitsPerHour = (decimal)poEntry.Value3 / 100m;
            }
        }

        private static List<cBasalProgram> CloneBasalPrograms(List<cBasalProgram> poSrc)
        {
            var loList = new List<cBasalProgram>();
            // New program and entry objects are built so the state can be changed without touching
            // poSrc.
            foreach (var loProg in poSrc)
            {
                var loNewProg = new cBasalProgram();
                loNewProg.BasalProgramName = loProg.BasalProgramName;
                foreach (var loEntry in loProg.BasalProgramEntries)
                {
                    loNewProg.AddBasalProgramEntry(new cBasalProgramEntry(loEntry));
                }
                loList.Add(loNewProg);
            }
            return loList;
        }

        private void InitializeGarvoDorState(IEnumerable<cDeviceImportEntry> poImportEntries)
        {
            // Newest first, with CounterOrSequenceNumber ordering events that share a timestamp.
            // The oldest event is applied last, so its value is what remains. Cast throws if an
            // entry is not a cGarvoDorImportEntry.
            foreach (cGarvoDorImportEntry loEntry in poImportEntries.Cast<cGarvoDorImportEntry>().OrderByDescending(loEntry => loEntry.EventDateTimeLocal).ThenByDescending(loEntry => loEntry.CounterOrSequenceNumber))
            {
                switch (loEntry.GarvoDorEventType)
                {
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_CHANGED:
                        string ltProfileA;
                        string ltProfileB;
                        loEntry.GetProfiles(out ltProfileA, out ltProfileB);
                        // As events run newest to oldest, the oldest profile change sets the final
                        // active program name.
                        ActiveBasalProgramName = ltProfileB;
                        break;
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_A_CHANGED:
                        ChangeBasalProgramEntryReverse(loEntry, "A");
                        break;
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_B_CHANGED:
                        ChangeBasalProgramEntryReverse(loEntry, "B");
                        break;
                    case cGarvoDorImportEntry.eGarvoDorEventType.PUMP_MODE_CHANGED:
                        PumpIsOn = !loEntry.IsPumpActive();  // because we deal with reversed logs here... 
                        break;
                }
            }
        }
    }
}
