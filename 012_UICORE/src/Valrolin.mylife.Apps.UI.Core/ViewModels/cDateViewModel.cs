namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    using System;

    /// <summary>
    /// Implementation details for cDateViewModel
    /// </summary>
    public class cDateViewModel : cViewModelBase
    {
        #region Private definition declaration and definition region
        /// <summary>
        /// The date.
        /// </summary>
        private DateTime? mdtDate;

        #endregion

        #region Public property declaration and definition region
        /// <summary>
        /// Gets or sets the date; dates in the future are rejected.
        /// </summary>
        public DateTime? Date
        {
            get { return mdtDate; }
            set
            {
                if (value.HasValue)
                {
                    // Only calendar dates are compared, so any time later today is accepted. A
                    // value is rejected only when its date falls after today's local date.
                    if (value.Value.Date > DateTime.Now.Date)
                    {
                        // The stored value stays unchanged, but the notification still fires so a
                        // bound control rereads Date and shows the kept value again.
                        RaisePropertyChanged("Date");
                        return;
                    }

                }
                // A null value skips the check and clears the date.
                SetProperty(ref mdtDate, value, "Date");
            }
        }
        #endregion


        #region Constructor region
        /// <summary>
        /// Initializes a new instance of the <see cref="cDateViewModel"/> class.
        /// </summary>
        public cDateViewModel(DateTime? pdtDateTime) : base()
        {
            // The constructor stores the value directly, so the future-date check does not apply
            // here.
            mdtDate = pdtDateTime;
        }
        #endregion
    }
}
