/*
 * Turns an imported pump's event history into a time-ordered list of basal rate events.
 * GenerateBasalRates walks the entries by time. It feeds pump on/off, profile switches, profile
 * edits and temporary basal entries into the shared state object and the temp basal properties. It
 * adds an event whenever the effective rate or its temporary flag changes while the pump is on,
 * and fills hourly checkpoints between entries so program-driven rate changes are caught. At the
 * end it writes the final pump state and the id of the last non-running event back into the device
 * settings. State changed during one call stays on the instance for any later call.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Valrolin.mylife.Apps.Services.Common;
    using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
    using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
    using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
    using Valrolin.mylife.Apps.Services.DeviceImport.Models;

    /// <summary>
    /// Provides methods to generate basal rates based on pump states.
    /// </summary>
    public class cGarvoDorBasalRateGenerator
    {
        /// <summary>
        /// Holds the pump on/off flag, the active program name and the program entries; the walk
        /// reads and changes all of them.
        /// </summary>
        private cGarvoDorBasalRateState moGarvoDorBasalRateState;
        private cDeviceImportData moDeviceReadoutData;

        #region Temp Basal Properties

        /// <summary>
        /// Set by a temp basal start, abort or running entry; cleared only when
        /// HandleTempBasalEndTimeStamp reaches TempBasalEndTimestampLocal.
        /// </summary>
        private bool TempBasalActive { get; set; }

        private int TempBasalPercentage { get; set; }

        private DateTime TempBasalStartTimestampLocal { get; set; }

        /// <summary>
        /// Start time plus the entry's Value2 in minutes.
        /// </summary>
        private DateTime TempBasalEndTimestampLocal { get; set; }
        /// <summary>
        /// Once a running entry sets this, it stays true for the instance, and every later event is
        /// created with it.
        /// </summary>
        private bool IsRunning { get; set; }
        #endregion

        /// <summary>
        /// Gets the garvodor version.
        /// </summary>
        /// <value>
        /// The garvodor version.
        /// </value>
        public eGarvoDorVersion GarvodorVersion { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="cGarvoDorBasalRateGenerator"/> class.
        /// </summary>
        /// <param name="poData">The po data.</param>
        public cGarvoDorBasalRateGenerator(cDeviceImportData poData)
        {
            this.moDeviceReadoutData = poData;
            this.moGarvoDorBasalRateState = new cGarvoDorBasalRateState(poData);
            this.TempBasalActive = false;
            // The version picks the event type that marks pump on/off and whether very small
            // temporary rates become zero.
            this.GarvodorVersion = cDeviceImportHelper.ConvertMasterSoftwareVersion(poData.Device.Version, true);
        }

        /// <summary>
        /// This method generates a list of basal rates based on the pump history.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<cEventJSONCodec<cBasalRate>> GenerateBasalRates()
        {
            var loFirstTempBasalEvent = false;
            var loResult = new List<cEventBasalRate>();
            if (moDeviceReadoutData.LastGarvodorBasalRateEvent != null)
            {
                loResult.Add(new cEventBasalRate(moDeviceReadoutData.LastGarvodorBasalRateEvent));
                loFirstTempBasalEvent = true;
            }

            // Entries with the same local time keep their device counter order.
            var loOrderedReadoutEntries = moDeviceReadoutData.DeviceReadoutEntries.Cast<cGarvoDorImportEntry>()
                .OrderBy(loEntry => loEntry.EventDateTimeLocal).ThenBy(loEntry => loEntry.CounterOrSequenceNumber);

            cGarvoDorImportEntry.eGarvoDorEventType leEventTypePumpOff;
            // GarvoDor_10 reports pump on/off through mode changes; other versions use delivery
            // status changes.
            if (GarvodorVersion == eGarvoDorVersion.GarvoDor_10)
            {
                leEventTypePumpOff = cGarvoDorImportEntry.eGarvoDorEventType.PUMP_MODE_CHANGED;
            }
            else
            {
                leEventTypePumpOff = cGarvoDorImportEntry.eGarvoDorEventType.DELIVERY_STATUS_CHANGED;
            }

            foreach (var loEntry in loOrderedReadoutEntries)
            {
                // A temp basal that ended before this entry gets its end event at its real end
                // time, before the entry is applied.
                this.HandleTempBasalEndTimeStamp(loEntry.EventDateTimeLocal, loResult);
                if (loEntry.GarvoDorEventType == leEventTypePumpOff)
                {
                    // Fills hours up to this entry using the old pump state, before that state is
                    // changed.
                    this.GenerateBasalRatesEveryHour(loEntry.EventDateTimeLocal, loResult, this.GarvodorVersion);
                    if (loEntry.IsPumpActive())
                    {
                        // Must be set before adding, because AddBasalRateEventIfPumpOn stores
                        // nothing while the pump is off.
                        this.moGarvoDorBasalRateState.PumpIsOn = true;
                        this.AddBasalRateEventIfPumpOn(loResult, loEntry.EventDateTimeLocal);
                    }
                    else
                    {
                        // Records a zero, non-temporary rate while the pump still counts as on,
                        // then turns it off so nothing more is emitted until it is switched on
                        // again.
                        this.AddBasalRateEventIfPumpOn(loResult, loEntry.EventDateTimeLocal, decimal.Zero, false);
                        this.moGarvoDorBasalRateState.PumpIsOn = false;
                    }

                    continue;
                }

                switch (loEntry.GarvoDorEventType)
                {
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_CHANGED:
                        this.GenerateBasalRatesEveryHour(loEntry.EventDateTimeLocal, loResult, this.GarvodorVersion);
                        string ltProfileNameA, ltProfileNameB;
                        // Only the first profile name becomes the active program; the second is
                        // read but not used.
                        loEntry.GetProfiles(out ltProfileNameA, out ltProfileNameB);
                        this.moGarvoDorBasalRateState.ActiveBasalProgramName = ltProfileNameA;
                        this.AddBasalRateEventIfPumpOn(loResult, loEntry.EventDateTimeLocal);
                        break;
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_A_CHANGED:
                        this.ChangeBasalProgramEntry(loResult, loEntry, "A");
                        break;
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_B_CHANGED:
                        this.ChangeBasalProgramEntry(loResult, loEntry, "B");
                        break;

                    // All three kinds start a temp basal at this entry: Value1 is the percentage
                    // and Value2 the duration in minutes.
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP:
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP_ABORT:
                    case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP_RUNNING:
                        this.GenerateBasalRatesEveryHour(loEntry.EventDateTimeLocal, loResult, this.GarvodorVersion);
                        this.TempBasalActive = true;
                        this.TempBasalPercentage = loEntry.Value1;
                        this.TempBasalStartTimestampLocal = loEntry.EventDateTimeLocal;
                        this.IsRunning = this.IsRunning || loEntry.GarvoDorEventType == cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP_RUNNING;
                        this.TempBasalEndTimestampLocal = loEntry.EventDateTimeLocal.AddMinutes((double)loEntry.Value2);
                        this.AddBasalRateEventIfPumpOn(loResult, loEntry.EventDateTimeLocal);
                        break;                
                    default:
                        break;
                }
            }

            // Closes a temp basal that ended before readout and fills hourly checkpoints up to the
            // readout time.
            this.HandleTempBasalEndTimeStamp(this.moDeviceReadoutData.DeviceDateTimeLocalOnReadout, loResult);
            this.GenerateBasalRatesEveryHour(this.moDeviceReadoutData.DeviceDateTimeLocalOnReadout, loResult, this.GarvodorVersion);

            var loGarvodorSettings = this.moDeviceReadoutData.DeviceDataSet.GarvodorSettings;
            // The last on/off entry by counter decides the stored pump state; with no such
            // entries, the state at the end of the walk is kept.
            var loDeliverStates = moDeviceReadoutData
                .DeviceReadoutEntries.Cast<cGarvoDorImportEntry>()
                .Where(loEntry => loEntry.GarvoDorEventType == leEventTypePumpOff)
                .OrderBy(loEntry => loEntry.CounterOrSequenceNumber)
                .Select(loEntry => loEntry.IsPumpActive());
            loGarvodorSettings.PumpIsOn = loDeliverStates.DefaultIfEmpty(this.moGarvoDorBasalRateState.PumpIsOn).Last();

            // if no new basal rate was generated (no insulin infusion) the "old" event should not be stored again or returned
            if (loFirstTempBasalEvent)
            {
                // The seed is always at index 0, since it was added before anything else.
                loResult.RemoveAt(0);
            }

            // Prefers the newest non-running event; otherwise it keeps the previous upload's id,
            // or null when there was no previous upload.
            var lastNotRunning = loResult.LastOrDefault(loEvent => !loEvent.IsRunning);

            if (lastNotRunning != null)
                loGarvodorSettings.LastBasalRateEventId = lastNotRunning.EventId;
            else if (moDeviceReadoutData.LastDeviceUpload != null)
                loGarvodorSettings.LastBasalRateEventId = moDeviceReadoutData.LastDeviceUpload.GarvodorSettings.LastBasalRateEventId;
            else
                loGarvodorSettings.LastBasalRateEventId = null;


            return loResult;
        }

        #region *** Private / Helper ***

        /// <summary>
        /// Looks up the rate for the event's own hour.
        /// </summary>
        private bool AddBasalRateEventIfPumpOn(List<cEventBasalRate> poEventList, DateTime poEventDateTimeLocal)
        {
            var liHour = poEventDateTimeLocal.Hour;
            return this.AddBasalRateEventIfPumpOn(poEventList, poEventDateTimeLocal, liHour);
        }

        /// <summary>
        /// Gets the program rate for the hour, adjusted for any temp basal covering the time.
        /// </summary>
        private bool AddBasalRateEventIfPumpOn(List<cEventBasalRate> poEventList, DateTime poEventDateTimeLocal, int piHour)
        {
            bool lbIsTemporary;
            var ldRate = this.GetBasalRate(poEventDateTimeLocal, piHour, out lbIsTemporary, this.GarvodorVersion);
            return this.AddBasalRateEventIfPumpOn(poEventList, poEventDateTimeLocal, ldRate, lbIsTemporary);
        }

        /// <summary>
        /// Returns whether an event was added. Nothing is added while the pump is off. With
        /// pbMustDiffer set and a non-empty list, an event is skipped when both rate and temporary
        /// flag match the last event: last 1.2 non-temporary, new 1.2 non-temporary is skipped; new
        /// 1.2 temporary is stored.
        /// </summary>
        private bool AddBasalRateEventIfPumpOn(List<cEventBasalRate> poEventList, DateTime poEventDateTimeLocal, decimal pdBasalRate, bool pbIsTemporary, bool pbMustDiffer = true)
        {
            if (!this.moGarvoDorBasalRateState.PumpIsOn)
            {
                return false;
            }

            bool lbHasToBeStored;
            if (!pbMustDiffer || poEventList.Count == 0)
            {
                lbHasToBeStored = true;
            }
            else
            {
                var loLastEvent = poEventList.Last();
                lbHasToBeStored = loLastEvent.Value.BasalRateInUPerH != pdBasalRate || loLastEvent.Value.IsTemporary != pbIsTemporary;
            }

            if (lbHasToBeStored)
            {
                var loNewEvent = new cEventBasalRate(
                    pdBasalRate,
                    pbIsTemporary,
                    this.moDeviceReadoutData.DeviceDataSet.PatientId,
                    poEventDateTimeLocal,
                    this.IsRunning,
                    this.moDeviceReadoutData.Device.DeviceId);

                poEventList.Add(loNewEvent);
            }

            return lbHasToBeStored;
        }

        /// <summary>
        /// Sets the entries of the named program whose hour equals Value1 to Value2 / 100 U/h, so
        /// Value2 150 gives 1.5.
        /// </summary>
        private bool ChangeBasalProgramEntry(List<cEventBasalRate> poEventList, cGarvoDorImportEntry poEntry, string ptProgramName)
        {
            var liHourProgram = poEntry.Value1;
            foreach (var loBasalProgramEntry in this.moGarvoDorBasalRateState.BasalPrograms
                .Where(loProg => loProg.BasalProgramName == ptProgramName)
                .SelectMany(loProg => loProg.BasalProgramEntries, (loProg, loEntry) => new { loProg, loEntry })
                .Where(loax => loax.loEntry.Time.Hours == liHourProgram)
                .Select(loax => loax.loEntry))
            {
                loBasalProgramEntry.UnitsPerHour = (decimal)poEntry.Value2 / 100m;
            }

            // A rate event is added here only when the edited hour is the event's own hour; edits
            // to other hours show up once hourly filling reaches them.
            var loDTLocal = poEntry.EventDateTimeLocal;
            var liHour = loDTLocal.Hour;
            if (liHour == liHourProgram)
            {
                this.GenerateBasalRatesEveryHour(loDTLocal, poEventList, this.GarvodorVersion);
                return this.AddBasalRateEventIfPumpOn(poEventList, loDTLocal, liHour);
            }

            return false;
        }

        /// <summary>
        /// Returns true when the temp basal ended at or before the given time. The list is filled
        /// up to the end time, then the active program's rate for the end hour is added as
        /// non-temporary.
        /// </summary>
        private bool HandleTempBasalEndTimeStamp(DateTime poEventDateTimeLocal, List<cEventBasalRate> poEventList)
        {
            if (this.TempBasalActive)
            {
                if (this.TempBasalEndTimestampLocal <= poEventDateTimeLocal)
                {
                    var liHour = this.TempBasalEndTimestampLocal.Hour;
                    var ldRate = GetBasalRateFromActiveProgram(liHour);

                    this.GenerateBasalRatesEveryHour(this.TempBasalEndTimestampLocal, poEventList, this.GarvodorVersion);
                    this.AddBasalRateEventIfPumpOn(poEventList, this.TempBasalEndTimestampLocal, ldRate, false);
                    this.TempBasalActive = false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Evaluates every full hour after the last event's hour and strictly before the next
        /// event. If the last event is at 08:20 and the next at 11:05, it checks 09:00, 10:00 and
        /// 11:00. Does nothing while the pump is off or the list is empty.
        /// </summary>
        private void GenerateBasalRatesEveryHour(DateTime poNextEventDTLocal, List<cEventBasalRate> poResult, eGarvoDorVersion pePumpVersion)
        {
            if (!this.moGarvoDorBasalRateState.PumpIsOn)
            {
                return;
            }

            if (poResult.Count == 0)
            {
                return;
            }

            var ldLastEventDTLocal = poResult.Last().EventDateTimeLocal;
            var ldLastEventDTLocalTrimmedToHour = cDateTimeService.Trim(ldLastEventDTLocal, TimeSpan.TicksPerHour);
            for (var ldCheckDTLocal = ldLastEventDTLocalTrimmedToHour.AddHours(1d); ldCheckDTLocal < poNextEventDTLocal; ldCheckDTLocal = ldCheckDTLocal.AddHours(1d))
            {
                bool lbIsTemporary;
                var ldRate = this.GetBasalRate(ldCheckDTLocal, ldCheckDTLocal.Hour, out lbIsTemporary, pePumpVersion);
                // At midnight pbMustDiffer is false, so each day gets an event even when the rate
                // is unchanged.
                var lbEveryHourStored = ldCheckDTLocal.Hour != 0;
                this.AddBasalRateEventIfPumpOn(poResult, ldCheckDTLocal, ldRate, lbIsTemporary, lbEveryHourStored);
            }
        }

        private decimal GetBasalRateFromActiveProgram(int piHour)
        {
            return GetBasalRateFromActiveProgram(this.moGarvoDorBasalRateState.BasalPrograms, this.moGarvoDorBasalRateState.ActiveBasalProgramName, piHour);
        }

        /// <summary>
        /// Uses only the first entry of the named program whose hour matches. Returns zero when
        /// there is no match or the rate is not positive.
        /// </summary>
        public static decimal GetBasalRateFromActiveProgram(IEnumerable<cBasalProgram> poBasalPrograms, string ptActiveBasalProgramName, int piHour)
        {
            using (var loEnumerator = poBasalPrograms.Where(loProg => loProg.BasalProgramName == ptActiveBasalProgramName).SelectMany(loProg => loProg.BasalProgramEntries, (loProg, loEntry) => new { loProg, loEntry }).Where(loax => loax.loEntry.Time.Hours == piHour).Select(loax => loax.loEntry.UnitsPerHour).GetEnumerator())
            {
                if (loEnumerator.MoveNext() && loEnumerator.Current > decimal.Zero)
                {
                    return loEnumerator.Current;
                }
            }

            return decimal.Zero;
        }

        private decimal GetBasalRate(DateTime pdtLocal, int piHour, out bool pbIsTemporary, eGarvoDorVersion pePumpVersion)
        {
            var ldBasalRate = this.GetBasalRateFromActiveProgram(piHour);
            // A temp basal applies only inside its start-inclusive, end-exclusive window.
            pbIsTemporary = this.TempBasalActive && this.TempBasalStartTimestampLocal <= pdtLocal && pdtLocal < this.TempBasalEndTimestampLocal;
            if (pbIsTemporary)
            {
                // The integer percentage scales the program rate: 0.8 U/h at 150 gives 1.2 U/h.
                var ldTempBasalRate = ldBasalRate * ((decimal)this.TempBasalPercentage / 100m);
                // On GarvoDor_15, a temporary rate below 0.01 U/h is reported as zero.
                if (pePumpVersion == eGarvoDorVersion.GarvoDor_15 && ldTempBasalRate < 0.01m)
                {
                    return 0.00m;
                }
                return ldTempBasalRate;
            }

            return ldBasalRate;
        }
        #endregion
    }
}
