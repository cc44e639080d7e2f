/*
 * Time slot holding a blood glucose target stored in mg/dl, together with the unit it is shown in.
 * GetInstance copies the current BGUnit into each new slot it creates. ValueFormatted converts the
 * stored mg/dl value into that unit on each read, using the current UI culture, and appends the
 * unit text.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using System.Globalization;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Resources.Constants;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cBGTargetTimeSlot : aTimeslotValidateable
    {
        public cBGTargetTimeSlot(DateTime pdtFrom, DateTime pdtTo, decimal pdValueInMgDl, eBloodGlucoseUnit peUnit, Guid poID)
            : base(pdtFrom, pdtTo, pdValueInMgDl, poID)
        {
            BGUnit = peUnit;
        }

        /// <summary>
        /// Turns both TimeSpan bounds into DateTime values with ToDateTime, then delegates to the
        /// DateTime constructor.
        /// </summary>
        public cBGTargetTimeSlot(TimeSpan pdtFrom, TimeSpan pdtTo, decimal pdValueInMgDl, eBloodGlucoseUnit peUnit, Guid peID)
            : this(ToDateTime(pdtFrom), ToDateTime(pdtTo), pdValueInMgDl, peUnit, peID)
        { }

        public override iTimeslotValidateable GetInstance(
            DateTime pdtFrom,
            DateTime pdtTo,
            decimal pdValue,
            Guid poID)
        {
            return new cBGTargetTimeSlot(pdtFrom, pdtTo, pdValue, BGUnit, poID);
        }


        public override string ValueFormatted 
        { 
            get 
            { 
                // Value itself is never changed here, so switching BGUnit only changes the text
                // that is shown.
                return cBGUnitValueConverter.ConvertFromMgDLToString (Value, BGUnit, CultureInfo.CurrentUICulture)
                    + " " + cBGUnitToStringConverter.GetUnitAsString(BGUnit); 
            } 
        }

        public eBloodGlucoseUnit BGUnit { get; set; }
    }
}
