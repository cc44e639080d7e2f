/*
 * Holds the target glucose, correction factor and IC ratio chosen for one time of day, together
 * with an error list and a success flag. Only this assembly can set them.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;
    using System.Collections.Generic;

    public class cBolusCalcCurrentTimeslotSettings
    {
        public TimeSpan CurrentTime { get; internal set; }
        public decimal TargetBGValueInMgPerDl { get; internal set; }
        public decimal CorrectionFactorValueInMgPerDlPerU { get; internal set; }
        public decimal ICRatioValueInGCarbs { get; internal set; }
        public List<string> Errors { get; internal set; }
        public bool Succeeded { get; internal set; }
    }
}
