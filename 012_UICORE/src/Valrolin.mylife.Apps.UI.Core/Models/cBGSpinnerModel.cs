using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Converters;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    /// <summary>
    /// Spinner entry holding a blood glucose value in the user's display unit, with a mg/dl view
    /// derived from it.
    /// </summary>
    public class cBGSpinnerModel
    {
        #region declaration
        private IFormatProvider moFormatProvider;
        #endregion

        #region construction
        /// <summary>
        /// pdValue is in peUnit, not necessarily mg/dl.
        /// </summary>
        public cBGSpinnerModel(decimal? pdValue, eBloodGlucoseUnit peUnit, IFormatProvider poFormatProvider)
        {
            Value = pdValue;
            BGUnit = peUnit;
            moFormatProvider = poFormatProvider;
        }

        public cBGSpinnerModel(decimal? pdValue, cSettings poSettings)
        :
            this(pdValue, poSettings.BloodGlucoseUnit, poSettings.DecimalFormatProvider)
        { }
        #endregion

        /// <summary>
        /// Gets or sets the value in units.
        /// </summary>
        /// <value>mg/dl or mmol/l</value>
        public decimal? Value { get; set; }

        /// <summary>
        /// Gets the value of the in mg dl.
        /// </summary>
        /// <value>mg/dl</value>
        public decimal? ValueInMgDl
        {
            get
            {
                // Null stays null; otherwise Value is converted from BGUnit to mg/dl.
                return Value == null
                ? 
                    (decimal?)null
                : 
                    cBGUnitValueConverter.ConvertToMgDL(Value.Value, BGUnit);
            }
        }

        /// <summary>
        /// Gets or sets the bg unit.
        /// </summary>
        /// <value>mg/dl or mmol/l</value>
        public eBloodGlucoseUnit BGUnit { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value> User visible text representation</value>
        public virtual string DisplayName
        {
            get
            {
                if (!Value.HasValue)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    // The raw value is formatted with the supplied provider and is not rounded
                    // here.
                    return Value.Value.ToString(moFormatProvider) + " " + cBGUnitToStringConverter.GetUnitAsString(BGUnit);
                }
            }
        }

        /// <summary>
        /// Creates the blood glucose spinner model list.
        /// </summary>
        /// <returns>The blood glucose spinner model list.</returns>
        /// <param name="poSettings">Reference settings.</param>
        /// <param name="pdLowerMMolL">lower boundary in terms of mmol/l.</param>
        /// <param name="pdUpperMMolL">upper boundary in terms of mmol/l.</param>
        /// <param name="pdStepsizeMMolL"> step size in terms of mmol/l.</param>
        /// <param name="pdLowerMgDL">lower boundary in terms of mg/dl.</param>
        /// <param name="pdUpperMgDL">upper boundary in terms of mg/dl.</param>
        /// <param name="pdStepsizeMgDL">step size in terms of mg/dl.</param>
        public static List<cBGSpinnerModel> CreateBGSpinnerModelList(cSettings poSettings, 
            decimal pdLowerMMolL, decimal pdUpperMMolL, decimal pdStepsizeMMolL,
            decimal pdLowerMgDL,  decimal pdUpperMgDL,  decimal pdStepsizeMgDL)
        {
            decimal ldLowerBolusValue;
            decimal ldUpperBolusValue;
            decimal ldStepSize;
            // The mmol/l bounds apply only to the molarity unit; every other unit uses the mg/dl
            // bounds.
            if (poSettings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                ldLowerBolusValue = pdLowerMMolL;
                ldUpperBolusValue = pdUpperMMolL;
                ldStepSize = pdStepsizeMMolL;
            }
            else
            {
                ldLowerBolusValue = pdLowerMgDL;
                ldUpperBolusValue = pdUpperMgDL;
                ldStepSize = pdStepsizeMgDL;
            }
            List<cBGSpinnerModel> loList = new List<cBGSpinnerModel>();
            // The step must be positive for the loop to end. Decimal steps do not drift. The upper
            // bound is included only when whole steps reach it: 3.0 to 4.0 by 0.5 gives 3.0, 3.5,
            // 4.0, but by 0.3 the list stops at 3.9.
            for (decimal ldActualBolusvalue = ldLowerBolusValue; ldActualBolusvalue <= ldUpperBolusValue; ldActualBolusvalue += ldStepSize)
            {
                // Each entry takes its unit and format provider from poSettings.
                loList.Add(new cBGSpinnerModel(ldActualBolusvalue, poSettings));
            }
            return loList;
        }
    }
}
