using System;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Validation;
using Valrolin.mylife.Apps.Resources.Constants;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    /// <summary>
    /// Date and time are held separately and are not combined here.
    /// </summary>
    public class cEventDataEntry
    {
        /// <summary>
        /// Gets or sets the entry date.
        /// </summary>
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the entry time.
        /// </summary>
        public TimeSpan EntryTime { get; set; }

        /// <summary>
        /// Gets or sets the bloood glucose.
        /// </summary>
        [cBloodGlucoseValidation]
        public decimal? BloodGlucose { get; set; }

        /// <summary>
        /// Gets or sets the carbohydrates.
        /// </summary>
        public decimal? Carbohydrates { get; set; }

        /// <summary>
        /// Gets or sets the basal.
        /// </summary>
        public decimal? Basal { get; set; }

        /// <summary>
        /// Gets or sets the bolus.
        /// </summary>
        public decimal? Bolus { get; set; }

        /// <summary>
        /// Gets or sets the exercise.
        /// </summary>
        public decimal? Exercise { get; set; }



        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        public string Note { get; set; }
    }
}
