using System;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core
{
    /// <summary>
    /// Base for a timeslot with From/To times, a decimal Value and an Id. Subclasses supply
    /// GetInstance, which all the clone helpers build on, and ValueFormatted.
    /// </summary>
    public abstract class aTimeslotValidateable : iTimeslotValidateable
    {
        protected cTimeModel moFrom;
        protected cTimeModel moTo;

        public aTimeslotValidateable(DateTime pdtFrom, DateTime pdtTo, decimal pdValue, Guid poID)
        {
            From = new cTimeModel(pdtFrom, false);
            To = new cTimeModel(pdtTo, true);
            Value = pdValue;
            // Passing Guid.Empty asks for a fresh identity. The service matches slots by Id, so
            // two slots must never share one by accident.
            if (poID == Guid.Empty)
            {
                Id = Guid.NewGuid();
            }
            else
            {
                Id = poID;
            }
        }

        /// <summary>
        /// The TimeSpan overload puts both times on the current local date via ToDateTime.
        /// </summary>
        public aTimeslotValidateable(TimeSpan pdtFrom, TimeSpan pdtTo, decimal pdValue, Guid poID)
            : this(ToDateTime(pdtFrom), ToDateTime(pdtTo), pdValue, poID)
        {
            
        }

        public cTimeModel From
        {
            set { moFrom = value; }
            get { return moFrom; }
        }

        public cTimeModel To
        {
            set { moTo = value; }
            get { return moTo; }
        }

        public Guid Id { set; get; }

        public decimal Value { set; get; }

        public abstract string ValueFormatted { get; }

        public string FormattedTimeSpan
        {
            get { return this.GetFormattedTimeSpan(); }
        }

        public abstract iTimeslotValidateable GetInstance(DateTime pdtFrom, DateTime pdtTo, decimal pdValue, Guid poID);
        public iTimeslotValidateable GetInstance(TimeSpan pdtFrom, TimeSpan pdtTo, decimal pdValue, Guid peID)
        {
            return GetInstance(ToDateTime(pdtFrom), ToDateTime(pdtTo), pdValue, peID);
        }

        /// <summary>
        /// Gets an Guid to use for a clone.
        /// </summary>
        /// <param name="pbNewGuid">if new Guid is to be created</param>
        /// <returns>the current or a new Guid, depending on the <paramref name="pbNewGuid"/> value</returns>
        protected Guid GetId(bool pbNewGuid)
        {
            if (pbNewGuid)
            {
                return Guid.NewGuid();
            }
            else
            {
                return Id;
            }
        }

        /// <summary>
        /// Clones the current object with a new end time.
        /// </summary>
        /// <param name="pdtEndTime">the new end time</param>
        /// <param name="pbNewGuid">if a new object Id is to be used</param>
        /// <returns></returns>
        public iTimeslotValidateable GetCloneNewEndTime(DateTime pdtEndTime, bool pbNewGuid)
        {
            // Clones keep Value. They keep Id unless pbNewGuid is set, and a clone that keeps it
            // replaces the source when both cannot sit in one list.
            return GetInstance(From.Time, pdtEndTime, Value, GetId(pbNewGuid));
        }

        /// <summary>
        /// Clones the current object with a new start time.
        /// </summary>
        /// <param name="pdtStartTime">the new start time</param>
        /// <param name="pbNewGuid">if a new object Id is to be used</param>
        /// <returns></returns>
        public iTimeslotValidateable GetCloneNewStartTime(DateTime pdtStartTime, bool pbNewGuid)
        {
            return GetInstance(pdtStartTime, To.Time, Value, GetId(pbNewGuid));
        }

        /// <summary>
        /// Clones the current object with a new start and end time.
        /// </summary>
        /// <param name="pdtStartTime">the new start time</param>
        /// <param name="pdtEndTime">the new end time</param>
        /// <param name="pbNewGuid">if a new object Id is to be used</param>
        /// <returns></returns>
        public iTimeslotValidateable GetCloneNewStartAndEndTime(DateTime pdtStartTime, DateTime pdtEndTime,
            bool pbNewGuid)
        {
            return GetInstance(pdtStartTime, pdtEndTime, Value, GetId(pbNewGuid));
        }

        /// <summary>
        /// Returns if the timeslot's times are valid
        /// </summary>
        public bool Valid
        {
            get
            {
                // Both ends must lie on a half hour and From must be strictly before To. So
                // 08:30–09:00 is valid, while 08:15–09:00 and 09:00–09:00 are not.
                if (
                    this.From.TimeForValidation < this.To.TimeForValidation
                    && this.From.Time.Minute%30 == 0 && this.To.Time.Minute%30 == 0)
                {
                    return true;
                }
                return false;
            }
        }

        protected static DateTime ToDateTime(TimeSpan poTime)
        {
            // Midnight of today plus the span, so 07:30 becomes today 07:30 and a span of a day or
            // more rolls past today. The date comes from DateTime.Now at call time, so calls on
            // either side of midnight give different dates.
            DateTime ldtDate = DateTime.Now;
            var loDateTime = ldtDate - ldtDate.TimeOfDay + poTime;
            return loDateTime;
        }
    }
}
