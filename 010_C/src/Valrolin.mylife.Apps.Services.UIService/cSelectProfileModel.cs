/*
 * Carries a profile's display name, Guid identifier and image path. The constructor stores all
 * three without validation, and the setters allow later changes.
 */
using System;

namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cSelectProfileModel
    {
        public cSelectProfileModel(string ptName, Guid pdProfileID, string ptImagePath)
        {
            Name = ptName;
            id = pdProfileID;
            ImagePath = ptImagePath;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the Guid passed as pdProfileID; Guid.Empty is accepted like any other value.
        /// </summary>
        public Guid id
        {
            get;
            set;
        }

        public string ImagePath
        {
            get;
            set;
        }
    }
}
