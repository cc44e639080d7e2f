/*
 * A stored bolus suggestion together with every input it was calculated from. The internal
 * constructor reads a storage row and shifts its timestamp to local time. ToORM builds a row
 * again, shifting the time back to UTC, and takes the row id and patient id from the caller
 * because the entity holds neither. Meal, correction, IoB, glucose and carbs are nullable; the
 * total and the settings values are not.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;

    public class cBolusCalcSuggestion
    {
        public cBolusCalcSuggestion()
        {
        }

        internal cBolusCalcSuggestion(cPatientBolusCalcSuggestions poORM)
        {
            // DateTime.ToLocalTime treats a Kind of Unspecified as UTC, so a stored time read
            // without a Kind still shifts. A value already marked Local is returned unchanged.
            this.DateTimeLocal = poORM.TimeStamp.ToLocalTime();
            this.MealBolusInU = poORM.MealBolusInU;
            this.CorrectionBolusInU = poORM.CorrectionBolusInU;
            this.TotalBolusInU = poORM.TotalBolusInU;
            this.IoBInU = poORM.IoBInU;
            this.BloodGlucoseInMgPerDL = poORM.BloodGlucoseInMgPerDL;
            this.CarbohydratesInG = poORM.CarbohydratesInG;
            this.TargetBloodGlucoseInMgPerDL = poORM.TargetBloodGlucoseInMgPerDL;
            this.CorrectionFactorInMgPerDLPerU = poORM.CorrectionFactorInMgPerDLPerU;
            this.ICRatioInGCarbs = poORM.ICRatioInGCarbs;
            this.DurationOfInsulinActivityInMin = poORM.DurationOfInsulinActivityInMin;
        }

        public DateTime DateTimeLocal { get; set; }
        public decimal? MealBolusInU { get; set; }
        public decimal? CorrectionBolusInU { get; set; }
        public decimal TotalBolusInU { get; set; }
        public decimal? IoBInU { get; set; }
        public decimal? BloodGlucoseInMgPerDL { get; set; }
        public decimal? CarbohydratesInG { get; set; }
        public decimal TargetBloodGlucoseInMgPerDL { get; set; }
        public decimal CorrectionFactorInMgPerDLPerU { get; set; }
        public decimal ICRatioInGCarbs { get; set; }
        public int DurationOfInsulinActivityInMin { get; set; }

        /// <summary>
        /// The id and patient id come from the caller. The timestamp goes back through
        /// ToUniversalTime, which treats an Unspecified Kind as local time.
        /// </summary>
        internal cPatientBolusCalcSuggestions ToORM(int? piId, Guid poPatientId)
        {
            return new cPatientBolusCalcSuggestions
            {
                Id = piId,
                PatientId = poPatientId,
                TimeStamp = this.DateTimeLocal.ToUniversalTime(),
                MealBolusInU = this.MealBolusInU,
                CorrectionBolusInU = this.CorrectionBolusInU,
                TotalBolusInU = this.TotalBolusInU,
                IoBInU = this.IoBInU,
                BloodGlucoseInMgPerDL = this.BloodGlucoseInMgPerDL,
                CarbohydratesInG = this.CarbohydratesInG,
                TargetBloodGlucoseInMgPerDL = this.TargetBloodGlucoseInMgPerDL,
                CorrectionFactorInMgPerDLPerU = this.CorrectionFactorInMgPerDLPerU,
                ICRatioInGCarbs = this.ICRatioInGCarbs,
                DurationOfInsulinActivityInMin = this.DurationOfInsulinActivityInMin
            };
        }
    }
}
