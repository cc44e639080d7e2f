/*
 * Time slot for a correction factor, stored in mg/dl per insulin unit, with the blood glucose unit
 * used for display. GetInstance passes the current BGUnit to each slot it creates, so slots
 * derived from one another keep the same display unit. ValueFormatted converts the mg/dl value
 * into BGUnit in the current UI culture, then adds the unit text and the translated per-unit
 * suffix.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using System.Globalization;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cCorrectionFactorTimeSlot : aTimeslotValidateable
    {
        public cCorrectionFactorTimeSlot(DateTime pdtFrom, DateTime pdtTo, decimal pdValueInMgDlU, eBloodGlucoseUnit peUnit, Guid poID)
            : base(pdtFrom, pdtTo, pdValueInMgDlU, poID)
        {
            BGUnit = peUnit;
        }

        /// <summary>
        /// Converts both TimeSpan bounds with ToDateTime before running the DateTime constructor.
        /// </summary>
        public cCorrectionFactorTimeSlot(TimeSpan pdtFrom, TimeSpan pdtTo, decimal pdValueInMgDlU, eBloodGlucoseUnit peUnit, Guid peID)
        : this(ToDateTime(pdtFrom), ToDateTime(pdtTo), pdValueInMgDlU, peUnit, peID)
        { }

        public override iTimeslotValidateable GetInstance(
            DateTime pdtFrom,
            DateTime pdtTo,
            decimal pdValue,
            Guid poID)
        {
            return new cCorrectionFactorTimeSlot(pdtFrom, pdtTo, pdValue, BGUnit, poID);
        }
    
        /// <summary>
        /// Gets the Value formatted.
        /// </summary>
        /// <value>The Value formated eg. "60 mg/dl/U" or "3.3 mmol/l/U".</value>
        public override string ValueFormatted 
        { 
            get 
            { 
                // The conversion runs on every read, and the unit text and suffix are joined
                // without a space between them.
                return cBGUnitValueConverter.ConvertFromMgDLToString (Value, BGUnit, CultureInfo.CurrentUICulture) + " "
                    + cBGUnitToStringConverter.GetUnitAsString(BGUnit) + MylifeTranslation.UI_CFUnitWithSlash; 
            }
        }

        public eBloodGlucoseUnit BGUnit { get; set; }
    }
}
