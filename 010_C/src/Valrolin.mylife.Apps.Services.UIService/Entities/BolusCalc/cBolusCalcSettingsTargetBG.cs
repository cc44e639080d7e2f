/*
 * Maps a stored target glucose row, including its correction threshold, to a time-of-day entry and
 * back. Unlike the correction factor and IC ratio entries, Id has a public getter. A non-null Id
 * shows the entry came through the ORM constructor, the only place that sets it.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;

    public class cBolusCalcSettingsTargetBG : cBolusCalcTimeslotSetting
    {
        /// <summary>
        /// The start and end ticks go to the base constructor, and both glucose values are copied
        /// unchanged.
        /// </summary>
        public cBolusCalcSettingsTargetBG(cPatientBolusCalcSettingsTargetBG poORM) : base(poORM.TargetBGStartTimeAsTicks, poORM.TargetBGEndTimeAsTicks)
        {
            this.Id = poORM.Id;
            this.BolusCalcSettingsId = poORM.BolusCalcSettingsId;
            this.TargetBGValueInMgPerDl = poORM.TargetBGValueInMgPerDl;
            this.TargetBGCorrectionThresholdInMgPerDl = poORM.TargetBGCorrectionThresholdInMgPerDl;
        }

        public cBolusCalcSettingsTargetBG() : base()
        {
            this.Id = null;
        }

        public int? BolusCalcSettingsId { get; set; }
        public int? Id { get; private set; }
        public decimal TargetBGValueInMgPerDl { get; set; }
        public decimal TargetBGCorrectionThresholdInMgPerDl { get; set; }

        /// <summary>
        /// The explicit id wins over BolusCalcSettingsId, which this overload does not read. Times
        /// are written back as raw tick counts.
        /// </summary>
        internal cPatientBolusCalcSettingsTargetBG ToORM(int piBolusCalcSettingsId)
        {
            return new cPatientBolusCalcSettingsTargetBG
            {
                Id = this.Id,
                BolusCalcSettingsId = piBolusCalcSettingsId,
                TargetBGValueInMgPerDl = this.TargetBGValueInMgPerDl,
                TargetBGCorrectionThresholdInMgPerDl = this.TargetBGCorrectionThresholdInMgPerDl,
                TargetBGStartTimeAsTicks = this.StartTime.Ticks,
                TargetBGEndTimeAsTicks = this.EndTime.Ticks
            };
        }

        /// <summary>
        /// Throws InvalidOperationException when BolusCalcSettingsId is null; otherwise it uses
        /// that value as the parent id.
        /// </summary>
        internal cPatientBolusCalcSettingsTargetBG ToORM()
        {
            if (!this.BolusCalcSettingsId.HasValue)
            {
                throw new InvalidOperationException("bolus calc setting id must be set");
            }

            return this.ToORM(this.BolusCalcSettingsId.Value);
        }
    }
}
