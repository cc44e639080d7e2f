/*
 * Time slot for an insulin-to-carbohydrate ratio, in grams per unit. It keeps no display unit, so
 * GetInstance copies only the bounds, the value and the id.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cICRatioTimeSlot : aTimeslotValidateable
    {
        public cICRatioTimeSlot(DateTime pdtFrom, DateTime pdtTo, decimal pdValueInCarbsPerU, Guid poID)
            : base(pdtFrom, pdtTo, pdValueInCarbsPerU, poID)
        {
        }

        /// <summary>
        /// Unlike the other time slots, this overload passes the TimeSpan bounds straight to the
        /// base constructor instead of converting them with ToDateTime first.
        /// </summary>
        public cICRatioTimeSlot(TimeSpan pdtFrom, TimeSpan pdtTo, decimal pdValueInCarbsPerU, Guid poID)
            : base(pdtFrom, pdtTo, pdValueInCarbsPerU, poID)
        {
        }

        public override iTimeslotValidateable GetInstance(
            DateTime pdtFrom, 
            DateTime pdtTo, 
            decimal pdValue,
            Guid poID)
        {
            return new cICRatioTimeSlot(pdtFrom, pdtTo, pdValue, poID);
        }


        public override string ValueFormatted 
        { 
            get 
            { 
                // The value is printed unconverted. For example, 10 becomes "10 ", then the gram
                // label, "/" and the unit label.
                return Value.ToString() + " " + MylifeTranslation.UI_Unit_gCarb + "/" + MylifeTranslation.UI_Unit_U; 
            } 
        }
    }
}
