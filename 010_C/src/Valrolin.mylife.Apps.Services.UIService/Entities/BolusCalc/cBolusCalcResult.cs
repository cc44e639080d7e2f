/*
 * Bundles the outcome of one bolus calculation: a success flag, the bolus amounts, warnings and
 * errors, and the timeslot values and settings it was based on. All setters are internal.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using System.Collections.Generic;

    public class cBolusCalcResult
    {
        public bool CalculationSucceeded { get; internal set; }
        /// <summary>
        /// The three bolus amounts are nullable, so they can stay unset when no value is computed.
        /// </summary>
        public decimal? CalculatedBolusSum { get; internal set; }
        public decimal? CalculatedCorrectionBolus { get; internal set; }
        public decimal? CalculatedMealBolus { get; internal set; }
        public List<string> Warnings { get; internal set; }
        public List<string> Errors { get; internal set; }
        public cBolusCalcCurrentTimeslotSettings CurrentTimeslotSettings { get; internal set; }
        public DateTime DateTimeLocal { get; internal set; }
        public cBolusCalcSettings BolusCalcSettings { get; internal set; }
    }
}
