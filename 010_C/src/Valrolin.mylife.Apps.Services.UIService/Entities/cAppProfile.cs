namespace Valrolin.mylife.Apps.Services.UIService.Entities
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;

    /// <summary>
    /// The application profile
    /// </summary>
    public class cAppProfile
    {
        /// <summary>
        /// Gets or sets the profile identifier.
        /// </summary>
        /// <value>
        /// The profile identifier.
        /// </value>
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the path of the image.
        /// </summary>
        /// <value>
        /// The path of the image.
        /// </value>
        public string ImagePath { get; set; }

        /// <summary>
        /// Gets or sets the patient identifier.
        /// </summary>
        /// <value>
        /// The patient identifier.
        /// </value>
        public Guid PatientId { get; set; }
    }
}
