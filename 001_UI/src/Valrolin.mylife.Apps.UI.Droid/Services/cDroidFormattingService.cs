using System;
using Android.Text.Format;
using Android.Views.Accessibility;
using Valrolin.mylife.Apps.Services.Common;
using Java.Text;
using Java.Util;
using Android.Graphics;
using Android.App;
using Android.Graphics.Drawables;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    class cDroidFormattingService : iFormattingService
    {

        #region Static formatting
        /// <summary>
        /// Converts date and time to device format
        /// </summary>
        /// <param name="poDateTime">DateTime object</param>
        /// <returns>string with device date and time format</returns>
        public string ConvertToDeviceDateTimeFormat(DateTime poDateTime)
        {
            return ConvertToDeviceShortDateFormat(poDateTime) + "  " + ConvertToDeviceTimeFormat(poDateTime);
        }

        /// <summary>
        /// Converts date to device format
        /// </summary>
        /// <param name="poDateTime">DateTime object</param>
        /// <returns>string with device date format</returns>
        public string ConvertToDeviceShortDateFormat(DateTime poDateTime)
        {
            // Uses the date pattern chosen in the device settings, not the .NET culture.
            Java.Text.DateFormat loDateFormat = Android.Text.Format.DateFormat.GetDateFormat(Android.App.Application.Context);
            // java.util.Date counts years from 1900 and months from 0, so 5 March 2024 becomes
            // Date(124, 2, 5). Only the date parts are passed, so the time is midnight.
            using (Date loDate = new Date(poDateTime.Year - 1900, poDateTime.Month - 1, poDateTime.Day))
            {
                return loDateFormat.Format(loDate);
            }
        }

        /// <summary>
        /// Converts time to device format
        /// </summary>
        /// <param name="poDateTime">DateTime object</param>
        /// <returns>string with device time format</returns>
        public string ConvertToDeviceTimeFormat(DateTime poDateTime)
        {
            Java.Text.DateFormat loTimeFormat = Android.Text.Format.DateFormat.GetTimeFormat(Android.App.Application.Context);
            // Same year and month offsets as for the date. The whole date is passed because Date
            // needs one, though only the time is printed.
            using (Date loDate = new Date(poDateTime.Year-1900, poDateTime.Month-1, poDateTime.Day, poDateTime.Hour, poDateTime.Minute, poDateTime.Second))
            {
                return loTimeFormat.Format(loDate);
            }
        }

        /// <summary>
        /// Gets the decimal separator of the current device language
        /// </summary>
        /// <returns>string with decimal separator</returns>
        public string GetDecimalSeparator()
        {
            // Uses the default Java locale, so a German device gives ",".
            DecimalFormatSymbols loSymb = new DecimalFormatSymbols();
            String lsDecimalSeperator = loSymb.DecimalSeparator.ToString();
            return lsDecimalSeperator;
        }
        #endregion
    }
}
