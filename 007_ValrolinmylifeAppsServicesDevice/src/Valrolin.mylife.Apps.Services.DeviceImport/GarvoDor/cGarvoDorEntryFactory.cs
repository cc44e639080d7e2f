/*
 * Turns raw pump readout values into import entries and basal program entries. The factory holds
 * only the device version given at construction, and GetEntry stamps it onto every entry it
 * creates. GetEntry first rejects numeric type codes that are not members of eGarvoDorEventType.
 * It then filters the codes through the list in IsSupportedEntryType, so callers receive an entry,
 * an exception or null.
 */
using System;

using NodaTime;

using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;


namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    /// <summary>
    /// Create a device import entry for use with the GarvoDor
    /// </summary>
    public class cGarvoDorEntryFactory : iGarvoDorEntryFactory
    {
        /// <summary>
        /// The GarvoDor version.
        /// </summary>
        private readonly eGarvoDorVersion meGarvoDorVersion;

        /// <summary>
        /// The version is fixed for the factory's lifetime, so every entry built by one instance
        /// carries the same version.
        /// </summary>
        public cGarvoDorEntryFactory(eGarvoDorVersion peGarvoDorVersion)
        {
            meGarvoDorVersion = peGarvoDorVersion;
        }
        /// <summary>
        /// Get an entry
        /// </summary>
        /// <param name="poEventDateTimeLocal"></param>
        /// <param name="peEntryType"></param>
        /// <param name="piEntryValue1"></param>
        /// <param name="piEntryValue2"></param>
        /// <param name="piEntryValue3"></param>
        /// <param name="piEventCounterOrSequenceNumber"></param>
        /// <returns></returns>
        public cDeviceImportEntry GetEntry(DateTime poEventDateTimeLocal, Int32 peEntryType, Int32 piEntryValue1, Int32 piEntryValue2, Int32 piEntryValue3, UInt32 piEventCounterOrSequenceNumber)
        {
            // Enum.IsDefined checks the raw integer against the named members of
            // eGarvoDorEventType, so a code with no named member fails here before any
            // supported-type filtering.
            if (!Enum.IsDefined(typeof(cGarvoDorImportEntry.eGarvoDorEventType), peEntryType))
            {
                // The exception carries the offending code as its actual value, so the caller can
                // see which raw type was rejected.
                throw new ArgumentOutOfRangeException("peEntryType", peEntryType, null);
            }

            // After the IsDefined check this cast always yields a named member, never an arbitrary
            // integer.
            var leEntryType = (cGarvoDorImportEntry.eGarvoDorEventType)peEntryType;
            if (!IsSupportedEntryType(leEntryType))
            {
                // A defined but unlisted event type produces null rather than an exception, so
                // callers must check the result before using it.
                return null;
            }

            // The three raw values and the counter are passed through unchanged; the entry type
            // decides how to read them.
            return new cGarvoDorImportEntry(meGarvoDorVersion, leEntryType, poEventDateTimeLocal, piEntryValue1, piEntryValue2, piEntryValue3, piEventCounterOrSequenceNumber);
        }

        public cBasalProgramEntry GetBasalProgramEntry(LocalTime pdtTime, Int32 piValue)
        {
            // Only the hour and minute of the time are kept, and seconds are dropped. The raw
            // value is divided by 100 as a decimal, so 125 becomes 1.25 and 7 becomes 0.07 with no
            // integer truncation.
            return new cBasalProgramEntry(pdtTime.Hour, pdtTime.Minute, (decimal)piValue / 100m);
        }

        /// <summary>
        /// Determine if entryType is supported for adding
        /// </summary>
        /// <param name="peEntryType"></param>
        /// <returns></returns>
        private bool IsSupportedEntryType(cGarvoDorImportEntry.eGarvoDorEventType peEntryType)
        {
            // This is an explicit list of accepted types. A member that exists in the enum but is
            // not listed here falls through to false, so GetEntry returns null for it.
            switch (peEntryType)
            {
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_DELAYED_RUNNING:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_IMMEDIATE:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_DELAYED:
                case cGarvoDorImportEntry.eGarvoDorEventType.PRIMING_FINISHED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_STEP_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_A_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_B_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP_RUNNING:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP:
                case cGarvoDorImportEntry.eGarvoDorEventType.DATE_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.TIME_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.PUMP_MODE_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.DELIVERY_STATUS_CHANGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.REWIND_FINISHED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_COMBINED_RUNNING:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_COMBINED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_IMMEDIATE_RUNNING:
                case cGarvoDorImportEntry.eGarvoDorEventType.DAILY_TOTAL_INSULIN:
                case cGarvoDorImportEntry.eGarvoDorEventType.BATTERY_REMOVED:
                case cGarvoDorImportEntry.eGarvoDorEventType.CANNULA_PRIMING_FINISHED:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_BLIND:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_BLIND_RUNNING:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_BLIND_ABORT:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_IMMEDIATE_ABORT:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_DELAYED_ABORT:
                case cGarvoDorImportEntry.eGarvoDorEventType.BOLUS_COMBINED_ABORT:
                case cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_TEMP_ABORT:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_BATTERY_REMOVED:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_BATTERY_EMPTY:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_REUSABLE_ERROR:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_NO_CARTRIDGE:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_CARTRIDGE_EMPTY:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_OCCLUSION:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_AUTO_STOP:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_LIPO_DISCHARGED:
                case cGarvoDorImportEntry.eGarvoDorEventType.A_BATTERY_REJECTED:
                    return true;
            }

            // Any event type without a case above is treated as unsupported.
            return false;
        }
    }
}
