/*
 * Holds a clock time for editing time slots, with a flag that makes midnight stand for the end of
 * the day. When the flag is set, midnight shows as "24:00" and compares as 2359 in
 * TimeForValidation. A slot ending at midnight therefore sorts after every other time of the same
 * day. Only the hour and minute of Time are used.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cTimeModel
    {
        private bool lbMidnightToEndOfDay;

        public int TimeForValidation {
            get
            {
                // Encodes the time as HHMM. For example, 13:45 gives 1345, and seconds and the
                // date are ignored.
                int liTime = Time.Hour*100 + Time.Minute;

                //when we treat midnight as 24:00 we return 2359 to show that as 24:00 is later than 24:00(...of the previous day) but its still within one day.
                if (lbMidnightToEndOfDay && liTime == 0) {
                    // Example: 00:00 with the flag set gives 2359, which is greater than 2330 for
                    // 23:30.
                    liTime = 2359;
                }

                return liTime;
            }
        }


        public bool MidnightToEndOfDay 
        {
            get {
                return lbMidnightToEndOfDay;
            }
            set {
                lbMidnightToEndOfDay = value;
            }
            
        }

        //property must be public for serializer
        public DateTime Time { get; set; }

        public string DisplayName
        { 
            get 
            {
                return DisplayNameWithoutUnit + " " + MylifeTranslation.UI_Clock;
            }  
        }

        public string DisplayNameWithoutUnit
        { 
            get 
            {
                if (Time.Hour == 0) {
                    if (Time.Minute == 0 && MidnightToEndOfDay) {
                        return "24:00";
                    }
                }
                // The custom format HH:mm gives a 24-hour clock, and its ":" is replaced by the
                // current culture's time separator.
                return Time.ToString("HH:mm"); 
            } 
        }
        
        public cTimeModel(DateTime pdtTime, bool pbMidNightToEndOfDay)
        {
            this.lbMidnightToEndOfDay = pbMidNightToEndOfDay;
            Time = pdtTime;
        }
    }
}
