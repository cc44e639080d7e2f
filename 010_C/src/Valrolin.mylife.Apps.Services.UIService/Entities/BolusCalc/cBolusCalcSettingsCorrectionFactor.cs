/*
 * Maps a stored correction factor row to a time-of-day entry and back again. The ORM constructor
 * passes the row's start and end ticks to the base class, which turns them into TimeSpans. ToORM
 * reverses this through StartTime.Ticks and EndTime.Ticks.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;

    public class cBolusCalcSettingsCorrectionFactor : cBolusCalcTimeslotSetting
    {
        public cBolusCalcSettingsCorrectionFactor(cPatientBolusCalcSettingsCorrectionFactor poORM) : base(poORM.CorrectionFactorStartTimeAsTicks, poORM.CorrectionFactorEndTimeAsTicks)
        {
            this.Id = poORM.Id;
            this.BolusCalcSettingsId = poORM.BolusCalcSettingsId;
            this.CorrectionFactorValueInMgPerDlPerU = poORM.CorrectionFactorValueInMgPerDlPerU;
        }

        /// <summary>
        /// Builds an entry with no row id, so any record made by ToORM from it has a null Id.
        /// </summary>
        public cBolusCalcSettingsCorrectionFactor() : base()
        {
            this.Id = null;
        }

        public int? BolusCalcSettingsId { get; set; }
        private int? Id { get; set; }
        public decimal CorrectionFactorValueInMgPerDlPerU { get; set; }

        /// <summary>
        /// The passed id replaces BolusCalcSettingsId in the output, so a caller can attach the
        /// entry to a parent whose id it knows even when this property is unset.
        /// </summary>
        internal cPatientBolusCalcSettingsCorrectionFactor ToORM(int piBolusCalcSettingsId)
        {
            return new cPatientBolusCalcSettingsCorrectionFactor
            {
                Id = this.Id,
                BolusCalcSettingsId = piBolusCalcSettingsId,
                CorrectionFactorValueInMgPerDlPerU = this.CorrectionFactorValueInMgPerDlPerU,
                CorrectionFactorStartTimeAsTicks = this.StartTime.Ticks,
                CorrectionFactorEndTimeAsTicks = this.EndTime.Ticks
            };
        }

        /// <summary>
        /// Throws InvalidOperationException when BolusCalcSettingsId is null. Use the overload with
        /// an explicit id for entries that are not yet linked.
        /// </summary>
        internal cPatientBolusCalcSettingsCorrectionFactor ToORM()
        {
            if (!this.BolusCalcSettingsId.HasValue)
            {
                throw new InvalidOperationException("bolus calc setting id must be set");
            }

            return this.ToORM(this.BolusCalcSettingsId.Value);
        }
    }
}
