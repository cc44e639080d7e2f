/*
 * A named date range with a display interval text, used as a selectable entry. Equality and hash
 * code use only Name and Interval, so FromDate, ToDate and the two flags play no part in
 * comparisons. Set moves the range and rebuilds the interval text, and Clone copies every value
 * into a new instance.
 */
using System;
using System.ComponentModel;

namespace Valrolin.mylife.Apps.UI.Core.Model
{
    public class cTimeFrame: INotifyPropertyChanged
    {
        public EventHandler ItemSelected;
        public cTimeFrame(string name, DateTime fromDate, DateTime toDate, bool pbIsCustom = false, bool pbIsResetOption = false)
        {
            this.Name = name;
            this.FromDate = fromDate;
            this.ToDate = toDate;
            // Builds the text from both dates as two-digit day, two-digit month and four-digit
            // year separated by dots, joined by " - ".
            Interval = fromDate.ToString("dd.MM.yyyy") + " - " + toDate.ToString("dd.MM.yyyy");
            IsCustom = pbIsCustom;
            IsResetOption = pbIsResetOption;
        }

        /// <summary>
        /// Takes a ready-made interval text instead of formatting the dates, so callers can show
        /// any format; Clone uses this overload to keep the text unchanged.
        /// </summary>
        public cTimeFrame(string name, DateTime fromDate, DateTime toDate, string interval, bool pbIsCustom = false, bool pbIsResetOption = false)
        {
            this.Name = name;
            this.FromDate = fromDate;
            this.ToDate = toDate;
            this.Interval = interval;
            IsCustom = pbIsCustom;
             IsResetOption = pbIsResetOption;
    }

        public bool IsCustom { get; set; }

        public bool IsResetOption { get; set; }

        public string Name { get; private set; }
        public string Interval { get; private set; }
        public DateTime FromDate { get; private set; }
        public DateTime ToDate { get; private set; }

        public override string ToString()
        {
            return this.Name + this.Interval;
        }

        public override bool Equals(object obj)
        {
            var item = obj as cTimeFrame;

            if (item == null)
                return false;

            return item.Name == this.Name && item.Interval==this.Interval;
        }

        public override int GetHashCode()
        {
            // Returns 0 when either part is null, which stays consistent with Equals because equal
            // frames have equal Name and Interval.
            if (this.Name == null || this.Interval==null)
                return 0;

            return String.Format("{0}_{1}", this.Name, this.Interval).GetHashCode();
        }

        public void Set(DateTime pdtFrom, DateTime pdtTo)
		{
			FromDate = pdtFrom;
			ToDate = pdtTo;
			Interval = FromDate.ToString("dd.MM.yyyy") + " - " + ToDate.ToString("dd.MM.yyyy");
			// Only Interval is announced; listeners are not told that FromDate and ToDate changed.
			OnPropertyChanged(nameof(Interval));
		}

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string ptProperty)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(ptProperty));
            }
        }

        public cTimeFrame Clone()
        {
            return new cTimeFrame(Name, FromDate, ToDate, Interval, IsCustom, IsResetOption);
        }
    }
}
