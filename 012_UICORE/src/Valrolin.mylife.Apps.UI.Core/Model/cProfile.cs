/*
 * Bindable list entry for an app profile, holding its ids, image path, name and whether it is
 * selected. The public constructor copies ProfileId, PatientId, ImagePath and Name from a
 * cAppProfile. ImagePath, ProfileName and IsItemSelected are written through the base class's
 * SetProperty, while Id and PatientId are plain auto-properties.
 */
using System;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.UI.Core.Model
{
    public class cProfile : cViewModelBase
    {
        private string mtImagePath;
        private string mtProfileName;
        private bool mbIsItemSelected;

        /// <summary>
        /// Protected, so only derived classes build a profile from raw values; the setters run
        /// here, so SetProperty is already called during construction.
        /// </summary>
        protected cProfile(Guid poId, Guid poPatientId, string ptImagePath, string ptProfileName, bool pbItemSelected)
        {
            this.Id = poId;
            this.PatientId = poPatientId;
            this.IsItemSelected = pbItemSelected;
            this.ImagePath = ptImagePath;
            this.ProfileName = ptProfileName;
        }

        public cProfile(cAppProfile poProfile, bool pbItemSelected)
            : this(poProfile.ProfileId, poProfile.PatientId, poProfile.ImagePath, poProfile.Name, pbItemSelected)
        {
        }

        /// <summary>
        /// Yields empty guids, empty strings and an unselected entry.
        /// </summary>
        public cProfile() : this(Guid.Empty, Guid.Empty, string.Empty, string.Empty, false)
        {
        }

        public Guid Id
        {
            get;
            set;
        }

        public Guid PatientId
        {
            get;
            set;
        }

        public string ImagePath
        {
            get { return mtImagePath; }
            set { SetProperty(ref mtImagePath, value); }
        }

        public string ProfileName
        {
            get { return mtProfileName; }
            set { SetProperty(ref mtProfileName, value); }
        }

        public bool IsItemSelected
        {
            get { return mbIsItemSelected; }
            set { SetProperty(ref mbIsItemSelected, value); }
        }
    }
}
