/*
 * Presents the three setup paths (local account, new cloud account, cloud login) plus an optional
 * cancel. Each path first suspends online syncing for the last selected patient. GetIDs then
 * either reuses the first stored profile or creates a new profile and patient, and the two IDs are
 * passed as strings to the next setup screen. Cancel instead resumes syncing and closes.
 */
using Valrolin.mylife.Apps.Services.UIService;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using System.Linq;
using System;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSetupSelectionViewModel : cViewModelBase
    {
        #region Fields

        private iUIAppProfileService moAppProfileService;
        private iUIOnlineAccountService moUIOnlineAccountService;
        private iUIPatientService moUIPatientService;

        private MvxAsyncCommand moCreateLocalAccountCommand;
        private MvxAsyncCommand moCreateNewCloudAccountCommand;
        private MvxAsyncCommand moLoginToCloudAccountCommand;
        private MvxCommand moCancelCommand;
        private bool mbDisplayCancel;

        #endregion Fields


        #region Methods
        /// <summary>
        /// A null or blank argument leaves DisplayCancel at the false set by the constructor.
        /// Otherwise Boolean.Parse accepts only "true" or "false" (case-insensitive, surrounding
        /// whitespace ignored) and throws FormatException for anything else.
        /// </summary>
        public void Init(string pbDisplayCancel)
        {
            if (!string.IsNullOrWhiteSpace(pbDisplayCancel))
            {
                DisplayCancel = Boolean.Parse(pbDisplayCancel);
            }
        }
        #endregion


        #region Initialization
        public cSetupSelectionViewModel(iUIAppProfileService poAppProfileService, iUIOnlineAccountService poUIOnlineAccountService, iUIPatientService poUIPatientService)
            : base() { 
            DisplayCancel = false;
            moAppProfileService = poAppProfileService;
            moUIOnlineAccountService = poUIOnlineAccountService;
            moUIPatientService = poUIPatientService;
        }
        #endregion


        #region Code
        /// <summary>
        /// Each command is created on first access and cached, so bound views keep receiving the
        /// same instance.
        /// </summary>
        public MvxAsyncCommand CreateLocalAccountCommand
        {
            get { return moCreateLocalAccountCommand ?? (moCreateLocalAccountCommand = new MvxAsyncCommand(CheckMvxCommand(NavigateToGeneralSettings))); }
        }

        public MvxAsyncCommand CreateNewCloudAccountCommand
        {
            get { return moCreateNewCloudAccountCommand ?? (moCreateNewCloudAccountCommand = new MvxAsyncCommand(CheckMvxCommand(CreateNewCloudAccount))); }
        }

        public MvxAsyncCommand LoginToCloudAccountCommand
        {
            get { return moLoginToCloudAccountCommand ?? (moLoginToCloudAccountCommand = new MvxAsyncCommand(CheckMvxCommand(LoginToCloudAccount))); }
        }

        public MvxCommand CancelCommand
        {
            get { return moCancelCommand ?? (moCancelCommand = new MvxCommand(Cancel)); }
        }

        /// <summary>
        /// Resumes the syncing that the setup paths suspend through CancelAndSuspend, then closes
        /// without creating or cleaning up any profile.
        /// </summary>
        private void Cancel()
        {
            moUIOnlineAccountService.ResumeAllSyncs();
            Close(this);
        }

        private async Task LoginToCloudAccount()
        {
            // Syncing is suspended before GetIDs runs, because GetIDs may clean up or create
            // patient data.
            moUIOnlineAccountService.CancelAndSuspend(Settings.LastSelectedPatient);

            var loIds = await GetIDs();

            // First and Last are the two elements returned by GetIDs; in its reuse branch these
            // are the profile ID followed by the patient ID.
            ShowViewModel<cLoginViewModel>(new cSetupNavigationParameter(loIds.First().ToString(), loIds.Last().ToString()));
        }

        private async Task CreateNewCloudAccount()
        {
            moUIOnlineAccountService.CancelAndSuspend(Settings.LastSelectedPatient);

            var loIds = await GetIDs();

            ShowViewModel<cRegistrationFormViewModel>(new cSetupNavigationParameter(loIds.First().ToString(), loIds.Last().ToString()));
        }

        private async Task NavigateToGeneralSettings()
        {
            moUIOnlineAccountService.CancelAndSuspend(Settings.LastSelectedPatient);

            var loIds = await GetIDs();

            ShowViewModel<cSettingsGeneralViewModel>(new cSetupNavigationParameter(loIds.First().ToString(), loIds.Last().ToString()));
        }

        public bool DisplayCancel
        {
            get { return mbDisplayCancel; }
            set
            {
                mbDisplayCancel = value;
                RaisePropertyChanged(() => DisplayCancel);
            }
        }

        /// <summary>
        /// When several profiles exist, only the first is used, and its patient is passed to
        /// CleanupSetupPatient before returning [ProfileId, PatientId]. With no profiles, a new
        /// profile and patient are created and that call's array is returned as is.
        /// </summary>
        private async Task<Guid[]> GetIDs()
        {
            var loGlobal = await moAppProfileService.GetAppProfilesAndPatients(false);
            if(loGlobal.Any())
            {
                var loProfile = loGlobal.First();
                var loProfileId = loProfile.PatientId;
                await moUIPatientService.CleanupSetupPatient(loProfileId);
                return new Guid[] { loProfile.ProfileId, loProfileId };
            }
            else
            {
                return await moAppProfileService.CreateAppProfileAndPatient();
            }            
        }
        #endregion
    }
}
