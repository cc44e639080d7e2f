/*
 * Carries a patient's bolus calculator settings between the storage ORM rows and the UI. The
 * internal constructor copies the scalar fields from one settings row and turns each target BG,
 * correction factor and IC ratio row into its UI entity. ToORM maps only the scalar fields back,
 * so the three lists must be saved on their own through iUIBolusCalcService's list setters, which
 * take the settings Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    public class cBolusCalcSettings
    {
        /// <summary>
        /// Each list is projected into a new List, so later changes to the caller's lists don't
        /// reach this entity; a null list makes Select throw.
        /// </summary>
        internal cBolusCalcSettings(cPatientBolusCalcSettings poORM, List<cPatientBolusCalcSettingsTargetBG> poListTargetBG,
            List<cPatientBolusCalcSettingsCorrectionFactor> poListCorrectionFactor, List<cPatientBolusCalcSettingsICRatio> poListICRatio)
        {
            DurationOfInsulinActivityInMinutes = poORM.DurationOfInsulinActivityInMinutes;
            Id = poORM.Id;
            MaxBolusInU = poORM.MaxBolusInU;
            MinimumBGForCalculationInMgPerDL = poORM.MinimumBGForCalculationInMgPerDL;
            PatientId = poORM.PatientId;
            TargetBGList = poListTargetBG.Select(loEntry => new cBolusCalcSettingsTargetBG(loEntry)).ToList();
            CorrectionFactorList = poListCorrectionFactor.Select(loEntry => new cBolusCalcSettingsCorrectionFactor(loEntry)).ToList();
            ICRatioList = poListICRatio.Select(loEntry => new cBolusCalcSettingsICRatio(loEntry)).ToList();
            UseSuggestedBolus = poORM.UseSuggestedBolus;
        }

        /// <summary>
        /// The three lists stay null here, so code that reads them from a newly built instance must
        /// assign them or handle null.
        /// </summary>
        public cBolusCalcSettings()
        {
            Id = null;
        }

        /// <summary>
        /// The private setter means only the ORM constructor can give a non-null Id.
        /// </summary>
        public int? Id { get; private set; }
        public Guid PatientId { get; set; }
        public bool UseSuggestedBolus { get; set; }
        public decimal MinimumBGForCalculationInMgPerDL { get; set; }
        public decimal MaxBolusInU { get; set; }
        public int? DurationOfInsulinActivityInMinutes { get; set; }
        public List<cBolusCalcSettingsTargetBG> TargetBGList { get; set; }
        public List<cBolusCalcSettingsCorrectionFactor> CorrectionFactorList { get; set; }
        public List<cBolusCalcSettingsICRatio> ICRatioList { get; set; }

        /// <summary>
        /// The result holds no list entries; passing a null Id through leaves the ORM row without
        /// one.
        /// </summary>
        internal cPatientBolusCalcSettings ToORM()
        {
            return new cPatientBolusCalcSettings
            {
                DurationOfInsulinActivityInMinutes = DurationOfInsulinActivityInMinutes,
                Id = Id,
                MaxBolusInU = MaxBolusInU,
                MinimumBGForCalculationInMgPerDL = MinimumBGForCalculationInMgPerDL,
                PatientId = PatientId,
                UseSuggestedBolus = UseSuggestedBolus
            };
        }
    }
}
