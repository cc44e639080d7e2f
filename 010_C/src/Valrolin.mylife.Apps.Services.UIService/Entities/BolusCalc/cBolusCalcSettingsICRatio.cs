/*
 * Maps a stored IC ratio row to a time-of-day entry and back, turning start and end ticks into
 * TimeSpans on the way in and back into ticks in ToORM. Id is private, so only the ORM constructor
 * can carry an existing row id into the output.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;

    public class cBolusCalcSettingsICRatio : cBolusCalcTimeslotSetting
    {
        public cBolusCalcSettingsICRatio(cPatientBolusCalcSettingsICRatio poORM) : base(poORM.ICRatioStartTimeAsTicks, poORM.ICRatioEndTimeAsTicks)
        {
            this.Id = poORM.Id;
            this.BolusCalcSettingsId = poORM.BolusCalcSettingsId;
            this.ICRatioValueInGCarbs = poORM.ICRatioValueInGCarbs;
        }

        /// <summary>
        /// Leaves Id null, so any record built by ToORM from this instance has no row id.
        /// </summary>
        public cBolusCalcSettingsICRatio() : base()
        {
            this.Id = null;
        }

        public int? BolusCalcSettingsId { get; set; }
        private int? Id { get; set; }
        public decimal ICRatioValueInGCarbs { get; set; }

        internal cPatientBolusCalcSettingsICRatio ToORM(int piBolusCalcSettingsId)
        {
            return new cPatientBolusCalcSettingsICRatio
            {
                Id = this.Id,
                BolusCalcSettingsId = piBolusCalcSettingsId,
                ICRatioValueInGCarbs = this.ICRatioValueInGCarbs,
                ICRatioStartTimeAsTicks = this.StartTime.Ticks,
                ICRatioEndTimeAsTicks = this.EndTime.Ticks
            };
        }

        /// <summary>
        /// Fails with InvalidOperationException unless BolusCalcSettingsId is set; otherwise it
        /// defers to the overload above with that value.
        /// </summary>
        internal cPatientBolusCalcSettingsICRatio ToORM()
        {
            if (!this.BolusCalcSettingsId.HasValue)
            {
                throw new InvalidOperationException("bolus calc setting id must be set");
            }

            return this.ToORM(this.BolusCalcSettingsId.Value);
        }
    }
}
