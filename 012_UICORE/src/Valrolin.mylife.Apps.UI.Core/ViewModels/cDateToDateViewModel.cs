namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    using System;

    /// <summary>
    /// Implementation details for CDateToDateViewModel
    /// </summary>
    public class cDateToDateViewModel : cViewModelBase
    {
        #region Private definition declaration and definition region
        /// <summary>
        /// The from date.
        /// </summary>
        private DateTime mdtFrom;

        /// <summary>
        /// The To date
        /// </summary>
        private DateTime mdtTo;
        #endregion

        #region Public property declaration and definition region
        /// <summary>
        /// Gets or sets the from DateTime.
        /// </summary>
        public DateTime From
        {
            get { return mdtFrom; }
            // The name passed to SetProperty must stay equal to the property name, or bound views
            // will not refresh.
            set { SetProperty(ref mdtFrom, value, "From"); }
        }

        /// <summary>
        /// Gets or sets the To DateTime.
        /// </summary>
        public DateTime To
        {
            get { return mdtTo; }
            // As with From, this name string must match the property name for bindings to update.
            set { SetProperty(ref mdtTo, value, "To"); }
        }


        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                return "Datum und Zeit einstellen 2342";
            }
        }

        /// <summary>
        /// Gets the label "From".
        /// </summary>
        public string FromLabel
        {
            get
            {
                return "Von";
            }
        }

        /// <summary>
        /// Gets the label "To".
        /// </summary>
        public string ToLabel
        {
            get
            {
                return "Bis";
            }
        }
        #endregion


        #region Constructor region
        /// <summary>
        /// Initializes a new instance of the <see cref="cDateToDateViewModel"/> class.
        /// </summary>
        public cDateToDateViewModel(DateTime poFromDate, DateTime poToDate) : base()
        {
            // Both fields are assigned directly, so construction raises no change notification. No
            // order between the two dates is enforced; From may be later than To.
            mdtFrom = poFromDate;
            mdtTo = poToDate;
        }
        #endregion
    }
}
