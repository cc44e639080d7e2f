/*
 * Models the pump settings kept with an upload: a base with bolus step, remaining lifetime and
 * pump state, and two variants with the counters of the last read events and alerts. One variant
 * uses 16-bit counter numbers and the other 32-bit sequence numbers plus system counters. Equality
 * is by value over these fields so uploads can be compared. ToJSON serializes the runtime type, so
 * a variant's own fields are written too.
 */
using System;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Entities
{
    public class cGarvodorSettings
    {
        public decimal BolusIncStep { get; set; }
        public int RemainingLifetime { get; set; }
        public bool PumpIsOn { get; set; }
        /// <summary>
        /// This public field is left out of Equals and GetHashCode, so two settings that differ
        /// only here compare equal.
        /// </summary>
        public Guid? LastBasalRateEventId = null;

        /// <summary>
        /// Serializes the runtime object, so on a variant this also writes that variant's counters.
        /// </summary>
        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Accepts any cGarvodorSettings, variants included, and compares the three base properties
        /// only.
        /// </summary>
        public override bool Equals(object poOther)
        {
            cGarvodorSettings loOther = poOther as cGarvodorSettings;
            if (loOther == null)
            {
                return false;
            }

            return (loOther.BolusIncStep == BolusIncStep) &&
                   (loOther.RemainingLifetime == RemainingLifetime) &&
                   (loOther.PumpIsOn == PumpIsOn);
        }

        public override int GetHashCode()
        {
            return cMisc.GetHashCode(base.GetHashCode(),
                BolusIncStep, RemainingLifetime, PumpIsOn);
        }
    }

    public class cGarvodorSettings11 : cGarvodorSettings
    {
        public ushort LastEventCounterNumber { get; set; }
        public ushort LastAlertCounterNumber { get; set; }
        public int LastEventCount { get; set; }
        public int LastAlertCount { get; set; }

        /// <summary>
        /// The other object must also be a cGarvodorSettings11, so this never equals a
        /// cGarvodorSettings15 or a plain base instance. It then adds the four counter fields to
        /// the base comparison.
        /// </summary>
        public override bool Equals(object poOther)
        {
            cGarvodorSettings11 loOther = poOther as cGarvodorSettings11;
            if (loOther == null)
            {
                return false;
            }

            return base.Equals(poOther) &&
                   (loOther.LastEventCounterNumber == LastEventCounterNumber) &&
                   (loOther.LastAlertCounterNumber == LastAlertCounterNumber) &&
                   (loOther.LastEventCount == LastEventCount) &&
                   (loOther.LastAlertCount == LastAlertCount);
        }

        public override int GetHashCode()
        {
            return cMisc.GetHashCode(base.GetHashCode(),
                LastEventCounterNumber,
                LastAlertCounterNumber,
                LastEventCount,
                LastAlertCount);
        }
    }

    public class cGarvodorSettings15 : cGarvodorSettings
    {
        public uint LastEventSequenceNumber { get; set; }
        public uint LastAlertSequenceNumber { get; set; }
        public uint LastSystemSequenceNumber { get; set; }
        public int LastEventCount { get; set; }
        public int LastAlertCount { get; set; }
        public int LastSystemCount { get; set; }

        /// <summary>
        /// Follows the same pattern as the 11 variant, using the three sequence numbers and three
        /// counts.
        /// </summary>
        public override bool Equals(object poOther)
        {
            cGarvodorSettings15 loOther = poOther as cGarvodorSettings15;
            if (loOther == null)
            {
                return false;
            }

            return base.Equals(poOther) &&
                   (loOther.LastEventSequenceNumber == LastEventSequenceNumber) &&
                   (loOther.LastAlertSequenceNumber == LastAlertSequenceNumber) &&
                   (loOther.LastSystemSequenceNumber == LastSystemSequenceNumber) &&
                   (loOther.LastEventCount == LastEventCount) &&
                   (loOther.LastAlertCount == LastAlertCount) &&
                   (loOther.LastSystemCount == LastSystemCount);
        }

        public override int GetHashCode()
        {
            return cMisc.GetHashCode(base.GetHashCode(), LastEventSequenceNumber, LastAlertSequenceNumber, LastSystemSequenceNumber, LastEventCount,
                LastAlertCount, LastSystemCount);
        }
    }
}
