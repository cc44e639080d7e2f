/*
 * Keeps the offset between PC time and device time, and shifts device timestamps by that offset
 * only while it exceeds five minutes. The offset starts from the two instants given to the
 * constructor and is recomputed each time OnDeviceTimeChanged reports a clock jump found in the
 * device log. HasHadMoreThanAllowedTimeDifference records whether any offset so far exceeded the
 * tolerance.
 */
using NodaTime;
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    /// <summary>
    /// Takes the time difference between device time and PC time in account while dates are loaded.
    /// </summary>
    public class cTimeCorrector
    {
        private Instant mdtDevice;
        private Instant mdtPc;
        private Duration moCurrentTimeDifference;
        /// <summary>
        /// The comparison is strict, so an offset of exactly 5 minutes is still tolerated.
        /// </summary>
        private readonly Duration moTimeDifferenceTolerance = Duration.FromMinutes(5);

        public cTimeCorrector(Instant ldtPc, Instant ldtDevice)
        {
            this.mdtPc = ldtPc;
            this.mdtDevice = ldtDevice;
            UpdateTimeDifference();
        }

        public bool HasHadMoreThanAllowedTimeDifference { get; private set; }

        public Instant GetCorrection(Instant pdtValue)
        {
            if(this.HasMoreThanAllowedTimeDifference())
            {
                // The offset is PC time minus device time, so adding it converts device time to PC
                // time. A device running 10 minutes behind gets +10 minutes.
                return pdtValue.Plus(this.CurrentTimeDifference);
            }
            else
            {
                return pdtValue;
            }
        }

        public void OnDeviceTimeChanged(Instant pdtEventTime, Instant pdtNewTime)
        {
            // The jump is the new time minus the old device time. Subtracting it moves the stored
            // device instant back, so a clock set forward by 1 hour raises the PC-minus-device
            // offset by 1 hour.
            Duration loDuration = Duration.FromTicks(pdtNewTime.ToUnixTimeTicks() - pdtEventTime.ToUnixTimeTicks());
            this.mdtDevice = this.mdtDevice.Minus(loDuration);
            this.UpdateTimeDifference();
        }

        private Duration CurrentTimeDifference
        {
            get
            {
                return this.moCurrentTimeDifference;
            }
            set
            {
                this.moCurrentTimeDifference = value;
                // The flag is sticky: every assignment ORs in the current check, so once true it
                // never becomes false again.
                this.HasHadMoreThanAllowedTimeDifference =
                    this.HasHadMoreThanAllowedTimeDifference || this.HasMoreThanAllowedTimeDifference();
            }
        }

        private bool HasMoreThanAllowedTimeDifference()
        {
            // Uses the absolute value of the ticks, so a device running ahead and a device running
            // behind both count.
            return Math.Abs(this.CurrentTimeDifference.BclCompatibleTicks) > this.moTimeDifferenceTolerance.BclCompatibleTicks;
        }

        private void UpdateTimeDifference()
        {
            this.CurrentTimeDifference = Duration.FromTicks(this.mdtPc.ToUnixTimeTicks() - this.mdtDevice.ToUnixTimeTicks());
        }
    }
}
