/*
 * Holds a date and a time of day, and keeps the pair from lying in the future by the local clock.
 * A future day is refused, and on today a later time is capped to now. The constructor takes both
 * parts from one DateTime without checks.
 */
using System;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cDateAndTimeViewModel : cViewModelBase
    {
        private DateTime mdDate;
        private TimeSpan moTime;

        public cDateAndTimeViewModel(DateTime poDateTime)
        {

            mdDate = poDateTime;
            moTime = poDateTime.TimeOfDay;
        }

        public DateTime Date
        {
            get => mdDate;
            set
            {
                // A future date is refused and the field keeps its old value. Raising
                // PropertyChanged makes a bound picker read the old date back.
                if (value.Date > DateTime.Now.Date)
                {
                    base.RaisePropertyChanged(nameof(Date));
                }
                else
                {
                    if (value.Date == DateTime.Now.Date)
                    {
                        //check if time selected is later than the current time.
                        if (moTime > DateTime.Now.TimeOfDay)
                        {
                            // For example, at 10:00 picking today while Time is 14:30 sets Time to
                            // 10:00 through its setter.
                            Time = DateTime.Now.TimeOfDay;
                        }
                    }
                    // The date is stored only after the time has been capped.
                    SetProperty(ref mdDate, value);
                }
            }
        }

        public TimeSpan Time
        {
            get => moTime;
            set
            {
                //Checking this here too, so that a future time is capped as soon as the user changes the time.
                if (mdDate.Date.Date == DateTime.Now.Date)
                {
                    if (value > DateTime.Now.TimeOfDay)
                    {
                        // For example, at 09:15 today choosing 11:00 stores 09:15, while on
                        // earlier days any time is kept.
                        value = DateTime.Now.TimeOfDay;
                    }
                }
                SetProperty(ref moTime, value);
            }
        }
    }
}
