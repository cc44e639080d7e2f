/*
 * Backs a settings screen where the user edits a patient's personal data (names, email, gender,
 * birth date, avatar path, country, mobile data use) and manages the related profile and cloud
 * account. InitializeAsync loads the patient, profile, settings and the distributor country list
 * into backing fields; the property setters then track edits through the shared mbIsAlreadSaved
 * flag. ConfirmClick runs Validate, saves through the patient and settings services and publishes
 * a cSelectedProfileMessage, while CancelClick asks before closing when edits are unsaved. In
 * setup mode the ids come from moSetupPatientId and moSetupAppProfileId, otherwise from
 * Settings.LastSelectedPatient and LastSelectedAppProfile. DeleteProfile removes the current
 * profile and picks where to navigate from how many profiles remain.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Resources.Constants;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.UI.Core.Messages;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.UIService;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.UI.Core.Helper;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.DeviceImport;
using System.ComponentModel;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsPersonalDataViewModel : cSetupViewModelBase
    {
        /// <summary>
        /// Id of the placeholder "not set" entry inserted at the head of the country list; Validate
        /// rejects a selection with this id and InitializeAsync falls back to it when no stored
        /// country matches.
        /// </summary>
        private const int EMPTY_COUNTRY_ID = -1;
        private readonly iUIResourceService moResourceService;
        private readonly IMvxMessenger moMessenger;
        private readonly iUIDialogService moDialogService;
        private readonly iUIPatientService moUIPatientService;
        private readonly iUIAppProfileService moUIAppProfileService;
        private readonly iUISettingsService moUISettingsService;
        private readonly iLoggingService moLoggingService;
        private readonly iUIOnlineAccountService moUIOnlineAccountService;
        private readonly iGarvodorImportService moGarvodorImportService;
        private readonly iUICountrySelectionService moCountrySelectionService;

        /// <summary>
        /// Only stores the injected services; all data loading happens later in InitializeAsync.
        /// </summary>
        public cSettingsPersonalDataViewModel(
            IMvxMessenger poMessenger, 
            iUIDialogService poDialogService, 
            iUIPatientService poUIPatientService, 
            iUIAppProfileService poUIAppProfileService, 
            iUISettingsService poUISettingsService, 
            iLoggingService poLoggingService, 
            iUIResourceService poResourceService, 
            iUIOnlineAccountService poUISyncService, 
            iGarvodorImportService poGarvodorImportService,
            iUICountrySelectionService poCountrySelectionService)
        {
            moMessenger = poMessenger;
            moDialogService = poDialogService;
            moUIPatientService = poUIPatientService;
            moUIAppProfileService = poUIAppProfileService;
            moUIOnlineAccountService = poUISyncService;
            moUISettingsService = poUISettingsService;
            moLoggingService = poLoggingService;
            moResourceService = poResourceService;
            moGarvodorImportService = poGarvodorImportService;
            moCountrySelectionService = poCountrySelectionService;
        }

        #region Title

        public string Title { get => Resources.AppLanguage.MylifeTranslation.UI_PersonalData; }
        #endregion Title

        #region FirstName
        /// <summary>
        /// Edit tracking flag shared by the setters below: a changed value clears it, and
        /// InitializeAsync and ConfirmClick set it to true. CancelClick reads it to decide whether
        /// to ask before leaving.
        /// </summary>
        bool mbIsAlreadSaved = false;
        string mtFirstName;

        public string FirstName
        {
            get { return mtFirstName; }
            set {
                // The flag is cleared before SetProperty, so any differing value counts as an edit
                // even if it later matches the saved one again.
                if(mtFirstName != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref mtFirstName, value, nameof(FirstName)); }
        }

        #endregion FirstName

        #region FirstNameFocus

        bool mbFirstNameFocus;

        public bool FirstNameFocus
        {
            get { return mbFirstNameFocus; }
            set { SetProperty(ref mbFirstNameFocus, value, nameof(FirstNameFocus)); }
        }
        #endregion FirstNameFocus

        #region LastName

        string mtLastName;

        public string LastName
        {
            get { return mtLastName; }
            set {
                if (mtLastName != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref mtLastName, value, nameof(LastName)); }
        }
        #endregion LastName

        #region LastNameFocus
        private bool mbLastNameFocus;

        public bool LastNameFocus
        {
            get { return mbLastNameFocus; }
            set { SetProperty(ref mbLastNameFocus, value, nameof(LastNameFocus)); }
        }
        #endregion LastNameFocus

        #region EmailAdress

        string mtEmailAdress;

        public string EmailAdress
        {
            get { return mtEmailAdress; }
            set {
                if (mtEmailAdress != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref mtEmailAdress, value, nameof(EmailAdress)); }
        }
        #endregion EmailAdress

        /// <summary>
        /// Recomputes MailError whenever a property other than EmailAdress or MailError raises a
        /// change. Leaving out MailError is needed because its setter raises its own change, which
        /// would otherwise call this method again without end.
        /// </summary>
        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (!changedArgs.PropertyName.Equals(nameof(EmailAdress)) && !changedArgs.PropertyName.Equals(nameof(MailError)))
            {
                // An empty string clears the error; otherwise the translated invalid email text is
                // shown.
                MailError = cHelperFunctions.EmailAddressIsValid(EmailAdress, true) ? string.Empty : MylifeTranslation.Err_EmailNotValid;
            }

            return base.InterceptRaisePropertyChanged(changedArgs);
        }

        #region EmailAddressFocus
        private bool mbEmailAddressFocus;

        public bool EmailAddressFocus
        {
            get { return mbEmailAddressFocus; }
            set { SetProperty(ref mbEmailAddressFocus, value, nameof(EmailAddressFocus)); }
        }
        #endregion EmailAddressFocus

        #region MailError
        private string mtMailError;

        public string MailError
        {
            get { return mtMailError; }
            // Unlike SetProperty, this raises the change every time, even when the text is
            // unchanged.
            set { mtMailError = value; RaisePropertyChanged(nameof(MailError)); }
        }
        #endregion MailError

        #region Genders
        /// <summary>
        /// One cGender per eGender value, in the enum's declaration order, so the picker offers
        /// every gender value including NotSpecified.
        /// </summary>
        private List<cGender> mcolGenders = Enum.GetValues(typeof(eGender)).Cast<eGender>().Select(loGender => new cGender(loGender)).ToList();

        public List<cGender> Genders
        {
            get { return mcolGenders; }
            set {
                // Compares list references, not contents, so only a new list instance counts as an
                // edit.
                if(mcolGenders != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref mcolGenders, value, nameof(Genders)); }
        }

        cGender meSelectedGender;

        public cGender SelectedGender
        {
            get { return meSelectedGender; }
            set {
                if (meSelectedGender != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref meSelectedGender, value, nameof(SelectedGender)); }
        }

        /// <summary>
        /// Returns the first list entry whose Gender matches. Because the default list holds every
        /// eGender value, a match is found unless Genders has been replaced; otherwise a new
        /// NotSpecified instance is returned that is not an entry of the list.
        /// </summary>
        private cGender GetGender(eGender peGender)
        {
            foreach (var loGender in this.mcolGenders.Where(loGender => loGender.Gender == peGender))
            {
                return loGender;
            }

            return new cGender(eGender.NotSpecified);
        }
        #endregion Genders

        #region DateOfBirth
        /// <summary>
        /// Created in InitializeAsync with the stored birth date or null; Validate and ConfirmClick
        /// read its Date.
        /// </summary>
        cDateViewModel mdtDateOfBirth;

        public cDateViewModel DateOfBirth
        {
            get { return mdtDateOfBirth; }
            set { SetProperty(ref mdtDateOfBirth, value, nameof(DateOfBirth)); }
        }
        #endregion DateOfBirth

        #region UseMobileData
        bool mbUseMobileData;

        public bool UseMobileData
        {
            get { return mbUseMobileData; }
            set {
                if (mbUseMobileData != value)
                {
                    mbIsAlreadSaved = false;
                }
                SetProperty(ref mbUseMobileData, value, nameof(UseMobileData)); }
        }
        #endregion UseMobileData

        #region IsConnectedToCloud

        bool mbIsConnectedToCloud;

        public bool IsConnectedToCloud
        {
            get { return mbIsConnectedToCloud; }
            set { SetProperty(ref mbIsConnectedToCloud, value, nameof(IsConnectedToCloud)); }
        }
        #endregion IsConnectedToCloud

        #region ProfilePath
        string mtPRofilePath;

        /// <summary>
        /// The setter raises no change notification; the view learns of new values through the
        /// RaiseAllPropertiesChanged calls in InitializeAsync.
        /// </summary>
        public string ProfilePath
        {
            get { return mtPRofilePath; }
            set
            {
                mtPRofilePath = value;
            }
        }
        #endregion ProfilePath

        #region Countries
        List<cCountry> moCountries;

        public List<cCountry> Countries
        {
            get { return moCountries; }
            set { SetProperty(ref moCountries, value, nameof(Countries)); }
        }
        #endregion Countries

        #region SelectedCountry
        cCountry moSelectedCountry;

        public cCountry SelectedCountry
        {
            get { return moSelectedCountry; }
            set {
                SetProperty(ref moSelectedCountry, value, nameof(SelectedCountry)); }
        }
        #endregion SelectedCountry

        #region CountryIsSelectable
        bool mbCountryIsSelectable;

        /// <summary>
        /// Raises its change on every set, even when the value is unchanged.
        /// </summary>
        public bool CountryIsSelectable
        {
            get { return mbCountryIsSelectable; }
            set { mbCountryIsSelectable = value; RaisePropertyChanged(nameof(CountryIsSelectable)); }
        }
        #endregion CountryIsSelectable

        #region NavigateToAvatarListCommand
        MvxCommand moNavigateToAvatarListCommand;

        public MvxCommand NavigateToAvatarListCommand { get => moNavigateToAvatarListCommand ?? (moNavigateToAvatarListCommand = new MvxCommand(NavigateToAvatarList)); }

        /// <summary>
        /// Passes the app profile id first and the patient id second, both as strings, taking them
        /// from the setup ids or the last selected values depending on IsSetupMode.
        /// </summary>
        private void NavigateToAvatarList()
        {
            Guid loPatientId;
            Guid loAppProfileId;

            if (IsSetupMode)
            {
                loPatientId = moSetupPatientId;
                loAppProfileId = moSetupAppProfileId;
            }
            else
            {
                loPatientId = Settings.LastSelectedPatient;
                loAppProfileId = Settings.LastSelectedAppProfile;
            }
            ShowViewModel<cSettingsAvatarSelectionViewmodel>(new cSetupNavigationParameter(loAppProfileId.ToString(), loPatientId.ToString()));
        }

        #endregion NavigateToAvatarListCommand

        #region SetFirstNameFocusedCommand
        MvxCommand moSetFirstNameFocusedCommand;

        public MvxCommand SetFirstNameFocusedCommand { get => moSetFirstNameFocusedCommand ?? (moSetFirstNameFocusedCommand = new MvxCommand(SetFirstNameFocused)); }

        /// <summary>
        /// Setting false first makes the following true a real change, so SetProperty raises the
        /// notification even when the field already had focus and the view can move focus again.
        /// </summary>
        private void SetFirstNameFocused()
        {
            this.FirstNameFocus = false;
            this.FirstNameFocus = true;
        }
        #endregion SetFirstNameFocusedCommand

        #region SetLastNameFocusedCommand
        MvxCommand moSetLastNameFocusedCommand;

        public MvxCommand SetLastNameFocusedCommand { get => moSetLastNameFocusedCommand ?? (moSetLastNameFocusedCommand = new MvxCommand(SetLastNameFocused)); }

        private void SetLastNameFocused()
        {
            this.LastNameFocus = false;
            this.LastNameFocus = true;
        }
        #endregion SetLastNameFocusedCommand
        #region EmailAddressFocusedCommand
        MvxCommand moSetEmailAddressFocusedCommand;

        public MvxCommand SetEmailAddressFocusedCommand { get => moSetEmailAddressFocusedCommand ?? (moSetEmailAddressFocusedCommand = new MvxCommand(SetEmailAddressFocused)); }

        private void SetEmailAddressFocused()
        {
            this.EmailAddressFocus = false;
            this.EmailAddressFocus = true;
        }
        #endregion EmailAddressFocusedCommand


        #region SignOutCommand
        MvxAsyncCommand moSignOutCommand;

        public MvxAsyncCommand SignOutCommand { get => moSignOutCommand ?? (moSignOutCommand = new MvxAsyncCommand(CheckMvxCommand(SignOut))); }

        /// <summary>
        /// Signs out by storing an empty password for the profile and dropping the cached transient
        /// password, then asks the settings service for the connection state again so
        /// IsConnectedToCloud reflects the sign-out.
        /// </summary>
        private async Task SignOut()
        {
            Guid loAppProfileId;
            if (IsSetupMode)
            {
                loAppProfileId = moSetupAppProfileId;
            }
            else
            {
                loAppProfileId = Settings.LastSelectedAppProfile;
            }

            await moUISettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, loAppProfileId, "", false);
            moUISettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), loAppProfileId);
            bool isconnected = await moUISettingsService.IsConnectedToCloud(loAppProfileId);
            IsConnectedToCloud = isconnected;

            // Refreshes every binding so controls that depend on the connection state update
            // together.
            RaiseAllPropertiesChanged();
        }
        #endregion SignOutCommand

        #region SignInCommand
        MvxCommand moSignInCommand;

        public MvxCommand SignInCommand { get => moSignInCommand ?? (moSignInCommand = new MvxCommand(SignIn)); }

        private void SignIn()
        { 
            ShowViewModel<cLoginViewModel>();
        }
        #endregion
        #region ChangeCloudAccountPasswordCommand
        MvxCommand moChangeCloudAccountPasswordCommand;

        public MvxCommand ChangeCloudAccountPasswordCommand { get => moChangeCloudAccountPasswordCommand ?? (moChangeCloudAccountPasswordCommand = new MvxCommand(ChangeCloudAccountPasswod)); }

        private void ChangeCloudAccountPasswod()
        {
            ShowViewModel<cChangePasswordViewModel>();
        }
        #endregion

        #region CreteCloudAccountCommand
        MvxCommand moCreateCloudAccountCommand;

        public MvxCommand CreateCloudAccountCommand { get => moCreateCloudAccountCommand ?? (moCreateCloudAccountCommand = new MvxCommand(CreateCloudAccount)); }

        private void CreateCloudAccount()
        {
            ShowViewModel<cRegistrationFormViewModel>();
        }
        #endregion
        #region CreateNewProfileCommand
        MvxCommand moCreateNewProfileCommand;

        public MvxCommand CreateNewProfileCommand { get => moCreateNewProfileCommand ?? (moCreateNewProfileCommand = new MvxCommand(CreateNewProfile)); }

        /// <summary>
        /// Loads all profiles first; at 10 or more it shows an info dialog instead of starting
        /// setup.
        /// </summary>
        private async void CreateNewProfile()
        {
            var loProfiles = await moUIAppProfileService.GetAppProfilesAndPatients(true);

            if (loProfiles.Count >= 10)
            {
                await moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_MaxProfileAmountReached, MessageDialogIcon.Info, MylifeTranslation.UI_OK));
            }
            else
            {
                // The anonymous object passes pbDisplayCancel as the string "True" so the setup
                // screen can offer a cancel option.
                ShowViewModel<cSetupSelectionViewModel>(new { pbDisplayCancel = true.ToString() });
            }
        }
        #endregion CreateNewProfileCommand

        #region DeleteProfileCommand
        MvxCommand moDeleteProfileCommand;

        public MvxCommand DeleteProfileCommand { get => moDeleteProfileCommand ?? (moDeleteProfileCommand = AsyncMvxCommand(DeleteProfile)); }

        /// <summary>
        /// Guard against running DeleteProfile twice at once; it is set on entry and cleared on
        /// every exit path.
        /// </summary>
        bool mbDeleteIsActive = false;
        /// <summary>
        /// Always acts on Settings.LastSelectedAppProfile and LastSelectedPatient. After the user
        /// confirms, it reads the stored password, deletes the profile, removes its account store
        /// entry, disconnects the pump for patients whose type reports IsGarvodor, and clears the
        /// transient password; then it selects the next profile or clears the selection and
        /// navigates.
        /// </summary>
        private async Task DeleteProfile()
        {
            if (!mbDeleteIsActive)
            {
                mbDeleteIsActive = true;
                var loProfiles = await moUIAppProfileService.GetAppProfileAndPatient(Settings.LastSelectedAppProfile);
                var loProfile = loProfiles.FirstOrDefault();

                if (await moDialogService.DeleteProfileAsync(new cSelectProfileModel(loProfile.Name,Settings.LastSelectedAppProfile,loProfile.ImagePath)))
                {
                    // Read before deletion because the account store entry is removed right after;
                    // a non-empty value later triggers the note about the online account.
                    string ltToken = await moUISettingsService.GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, Settings.LastSelectedAppProfile, "");
                    if (await moUIAppProfileService.DeleteAppProfile(Settings.LastSelectedAppProfile))
                    {
                        await moUISettingsService.RemoveAccountStoreAccount(loProfile.ProfileId);
                        if ((await moUIPatientService.GetPatientType(Settings.LastSelectedPatient)).IsGarvodor)
                        {
                            moGarvodorImportService.DisconectPump(Settings.LastSelectedPatient, true);
                        }
                        moUISettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), Settings.LastSelectedAppProfile);

                        if(!string.IsNullOrWhiteSpace(ltToken))
                        {
                            await moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_DeleteOnlineAccountOnline, MessageDialogIcon.Info, MylifeTranslation.UI_OK));
                        }

                        List<Valrolin.mylife.Apps.Services.UIService.Entities.cAppProfile> loAppProfiles = await moUIAppProfileService.GetAppProfilesAndPatients(true);
                        // Chooses the next screen by how many entries remain: more than one clears
                        // the selection and opens the profile list, exactly one becomes the
                        // selected profile, none clears everything and starts the welcome setup.
                        if (loAppProfiles is object && loAppProfiles.Any())
                        {
                            if (loAppProfiles.Count > 1)
                            {
                                // Guid.Empty is written both to the stored LastProfileId and to
                                // Settings so no deleted profile stays selected, and an empty
                                // cProfile message tells listeners of this.
                                await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, Guid.Empty.ToString());
                                Settings.LastSelectedAppProfile = Guid.Empty;
                                Settings.LastSelectedPatient = Guid.Empty;
                                moMessenger.Publish(new cSelectedProfileMessage(this, new cProfile()));
                                ShowViewModel<cProfilesViewModel>(new cProfilesViewModel.NavProfileParameter(Guid.Empty, true, true));
                            }
                            else
                            {
                                await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, loAppProfiles.First().ProfileId.ToString());
                                Settings.LastSelectedAppProfile = loAppProfiles.First().ProfileId;
                                Settings.LastSelectedPatient = loAppProfiles.First().PatientId;
                                moMessenger.Publish(new cSelectedProfileMessage(this, new cProfile(loAppProfiles.First(), true)));
                                moResourceService.ClearBackStackAndNavigateToLastValues();
                            }
                        }
                        else
                        {
                            await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, Guid.Empty.ToString());
                            Settings.LastSelectedAppProfile = Guid.Empty;
                            Settings.LastSelectedPatient = Guid.Empty;
                            moMessenger.Publish(new cSelectedProfileMessage(this, new cProfile()));
                            ShowViewModel<cSetupWelcomeViewModel>();
                        }
                    }
                    else
                    {
                        // The delete service returned false, so the guard is cleared and an error
                        // message is shown.
                        mbDeleteIsActive = false;
                        moDialogService.ShowInfoMessage(MylifeTranslation.UI_ErrorDuringDeleteProfile);
                    }
                }
                // Also reached when the user declines the confirmation dialog.
                mbDeleteIsActive = false;
            }
        }
        #endregion DeleteProfileCommand

        #region ShowDateDialogCommand
        /// <summary>
        /// Set by the view to open its date picker; the command does nothing while it is null.
        /// </summary>
        public Action ShowDateDialogCommandAction { get; set; }
        MvxCommand showDateDialogCommand;

        public MvxCommand ShowDateDialogCommand
        {
            get => showDateDialogCommand ?? (showDateDialogCommand = new MvxCommand(DoShowDateDialogCommand));
        }

        private void DoShowDateDialogCommand()
        {
            ShowDateDialogCommandAction?.Invoke();
        }

        /// <summary>
        /// Stores the profile id as the last global profile, updates both Settings ids from the
        /// given cProfile and publishes it as the selected profile.
        /// </summary>
        private async Task SetProfile(cProfile poGuid)
        {
            await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, poGuid.Id.ToString());
            Settings.LastSelectedAppProfile = poGuid.Id;
            Settings.LastSelectedPatient = poGuid.PatientId;
            moMessenger.Publish(new cSelectedProfileMessage(this, poGuid));
        }
        #endregion ShowDateDialogCommand

        /// <summary>
        /// False until the first full load finishes; later InitializeAsync calls on the same
        /// instance only reload the avatar image path and keep the fields the user has edited.
        /// </summary>
        private bool mbIsNavigatingBack;

        public async override Task InitializeAsync()
        {
            await base.InitializeAsync();

            Guid loPatientID;
            Guid loAppProfileId;
            if (this.IsSetupMode)
            {
                loPatientID = moSetupPatientId;
                loAppProfileId = moSetupAppProfileId;
            }
            else
            {
                loPatientID = Settings.LastSelectedPatient;
                loAppProfileId = Settings.LastSelectedAppProfile;
            }

            if (mbIsNavigatingBack)
            {
                // Image path is taken from the entry whose PatientId matches; if none matches the
                // current path stays.
                var loaProfiles = await moUIAppProfileService.GetAppProfileAndPatient(loAppProfileId);
                var loProfile = loaProfiles.Where(loPat => loPat.PatientId == loPatientID).FirstOrDefault();
                if (loProfile != null)
                {
                    mtPRofilePath = loProfile.ImagePath;
                }

                RaiseAllPropertiesChanged();
            }
            else
            {
                // Default avatar used when there is no patient or no matching profile entry.
                mtPRofilePath = "Assets/Avatars/default.png";
                DateTime? ldtDateOfBirth = null;

                // With Guid.Empty as patient id nothing is loaded and the fields keep their
                // defaults, giving an empty form with a null birth date.
                if (loPatientID != Guid.Empty)
                {
                    var loPat = await moUIPatientService.GetPatient(loPatientID);
                    ldtDateOfBirth = loPat.DateOfBirthLocalDate != null ? (DateTime?)loPat.DateOfBirthLocalDate : null;

                    var laProfiles = await moUIAppProfileService.GetAppProfileAndPatient(loAppProfileId);
                    var loProfile = laProfiles.Where(loAppProfile => loAppProfile.PatientId == loPatientID).FirstOrDefault();
                    if (loProfile != null)
                    {
                        mtPRofilePath = loProfile.ImagePath;
                    }

                    SelectedGender = GetGender(loPat.Gender);
                    // Backing fields are written directly so the setters do not clear
                    // mbIsAlreadSaved and no per-field notifications fire before the bulk refresh
                    // at the end.
                    this.mtEmailAdress = loPat.EmailAddress;
                    this.mtFirstName = loPat.FirstName;
                    this.mtLastName = loPat.LastName;
                }

                this.DateOfBirth = new cDateViewModel(ldtDateOfBirth);
                if (loAppProfileId != Guid.Empty)
                {
                    // Read only for a real profile id, with true as the default when nothing is
                    // stored; for Guid.Empty mbUseMobileData stays false.
                    this.mbUseMobileData = await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.Bool.UseMobileData, loAppProfileId, true);
                }
                if (!IsSetupMode)
                {
                    IsConnectedToCloud = await moUISettingsService.IsConnectedToCloud(loAppProfileId);
                }

                // Marks the loaded values as the saved state; it comes after the SelectedGender
                // setter above, which cleared the flag.
                mbIsAlreadSaved = true;

                mbIsNavigatingBack = true;

                var loDistributers = await moUIOnlineAccountService.GetDistributors();
                // Countries sorted by name, each wrapped in a cCountry; the placeholder then goes
                // to index 0 so "not set" is listed first.
                var loCountries = loDistributers.OrderBy(loCountry => loCountry.Country).Select(loCountry => new cCountry(loCountry)).ToList();
                var loInvalidCountry = new cCountry(EMPTY_COUNTRY_ID, MylifeTranslation.UI_NotSet);

                loCountries.Insert(0, loInvalidCountry);

                var ltLastSelectedCountry = await GetCountryAsync(loAppProfileId);

                // Picks the first entry whose Country equals the stored value, or the placeholder
                // when nothing is stored. Example: stored value null selects the id -1 entry; a
                // stored name not in the list finds no match and also ends on the placeholder.
                var loValue = loCountries.Where(loCountry => loCountry.Country == ltLastSelectedCountry || (ltLastSelectedCountry == null && loCountry.Id == EMPTY_COUNTRY_ID)).GetEnumerator();
                cCountry loSelectedCountry = loValue.MoveNext() ? loValue.Current : loInvalidCountry;

                // Assigned to the fields without notifications; RaiseAllPropertiesChanged below
                // updates the view.
                moCountries = loCountries;
                moSelectedCountry = loSelectedCountry;

                var loProfiles = await moUIAppProfileService.GetAppProfileAndPatient(loAppProfileId);
                // When the first profile entry belongs to this patient and a real country is
                // selected, the country stays editable only if the country selection service has
                // no value for the profile; every other case allows selection.
                if (loProfiles.First().PatientId == loPatientID && SelectedCountry.Id != EMPTY_COUNTRY_ID)
                {
                    var ltCountry = await moCountrySelectionService.SelectedCountryAsync(loAppProfileId);
                    CountryIsSelectable = string.IsNullOrEmpty(ltCountry);
                }
                else
                {
                    CountryIsSelectable = true;
                }
                RaiseAllPropertiesChanged();
                RaisePropertyChanged(nameof(SelectedGender));
            }
        }

        #region Toolbar
        public MvxAsyncCommand ToolbarConfirmCommand { get => moToolbarConfirmCommand ?? (moToolbarConfirmCommand = new MvxAsyncCommand(CheckMvxCommand(ConfirmClick)));}
        private MvxAsyncCommand moToolbarConfirmCommand;

        /// <summary>
        /// Runs Validate first, which shows its own message on failure, and does nothing further in
        /// that case. On success it marks the state saved, updates the patient, stores the country
        /// and mobile data settings and publishes the refreshed profile.
        /// </summary>
        private async Task ConfirmClick()
        {
            Guid loPatientID;
            Guid loAppProfileId;
            if (this.IsSetupMode)
            {
                loPatientID = moSetupPatientId;
                loAppProfileId = moSetupAppProfileId;
            }
            else
            {
                loPatientID = Settings.LastSelectedPatient;
                loAppProfileId = Settings.LastSelectedAppProfile;
            }

            if (Validate())
            {
                mbIsAlreadSaved = true;

                // Validate has already ensured a birth date and a non-null gender, so Date and
                // Gender are read here without further checks.
                if (await moUIPatientService.UpdatePersonalSettings(loPatientID, mtFirstName, mtLastName, mtEmailAdress, mdtDateOfBirth.Date, meSelectedGender.Gender))
                {
                    // ProfileId and PatientId are awaited from the base class; the country setting
                    // is stored under this appProfileId, while the mobile data setting uses
                    // loAppProfileId chosen above.
                    var appProfileId = await ProfileId;
                    var patientId = await PatientId;

                    await moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, appProfileId, SelectedCountry.Country);
                    await moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.Bool.UseMobileData, loAppProfileId, mbUseMobileData);

                    var loProfiles = await moUIAppProfileService.GetAppProfileAndPatient(appProfileId);
                    moMessenger.Publish(new cSelectedProfileMessage(this, new cProfile(loProfiles.First(), true)));

                    // Outside setup the screen shows a short toast and closes; in setup mode it
                    // moves on to therapy settings and passes the setup parameter along.
                    if(!this.IsSetupMode)
                    {
                        moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSaved, Valrolin.mylife.Apps.Services.UIService.ToastDuration.Short);
                        CancelView(true);
                    }
                    else
                    {
                        ShowViewModel<cSettingsTherapyViewModel>(new cSetupNavigationParameter(new cSetupNavigationParameter(Parameter)));
                    }
                }
                else
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    await moLoggingService.LogError(this, "Could not save data for patient " + Settings.LastSelectedPatient);
#pragma warning restore CS0618 // Type or member is obsolete
                    ShowCriticalDialog();
                }
            }
        }

        public MvxCommand ToolbarCancelCommand { get => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClick)); }
        private MvxCommand moToolbarCancelCommand;
        /// <summary>
        /// Without unsaved edits it closes at once; otherwise the exit dialog gets CancelView as
        /// its callback, and only a true result closes the view.
        /// </summary>
        private void CancelClick()
        {
            if (!this.mbIsAlreadSaved)
            {
                this.moDialogService.DoYouWantToExit(this.CancelView, MylifeTranslation.UI_SettingsWereChanged);
            }
            else
            {
                this.CancelView(true);
            }
        }

        private void CancelView(bool pbLeaveView)
        {
            if (pbLeaveView)
                this.Close(this);
        }
        #endregion Toolbar

        /// <summary>
        /// Checks every rule before reporting and gathers missing fields in lsEmpty, each prefixed
        /// with a line break, so one dialog lists all problems. Example: empty first name plus an
        /// invalid email gives Err_EmptyFields formatted with the first name label, then a new line
        /// with Err_EmailNotValid.
        /// </summary>
        private bool Validate()
        {
            bool lbHasMissingDate = false;
            bool lbEmailOk = true;
            bool lbDateInFuture = false;
            bool lbValidationOk = true;
            string lsEmpty = "";

            if (string.IsNullOrWhiteSpace(mtFirstName))
            {
                lbValidationOk = false;
                lsEmpty = lsEmpty + Environment.NewLine + MylifeTranslation.UI_FirstNameWithAsterisk;
            }

            if (string.IsNullOrWhiteSpace(mtLastName))
            {
                lbValidationOk = false;
                lsEmpty = lsEmpty + Environment.NewLine + MylifeTranslation.UI_LastNameWithAsterisk;
            }

            // A null gender and NotSpecified both count as missing.
            if (meSelectedGender == null || meSelectedGender.Gender == eGender.NotSpecified)
            {
                lbValidationOk = false;
                lsEmpty = lsEmpty + Environment.NewLine + MylifeTranslation.UI_Gender;
            }

            if (string.IsNullOrWhiteSpace(ProfilePath))
            {
                lbValidationOk = false;
                lsEmpty = lsEmpty + Environment.NewLine + MylifeTranslation.Val_PleaseChooseAvatar;
            }

            // The placeholder entry counts as no country chosen.
            if (moSelectedCountry == null || moSelectedCountry.Id == EMPTY_COUNTRY_ID)
            {
                lbValidationOk = false;
                lsEmpty = lsEmpty + Environment.NewLine + MylifeTranslation.UI_CountryWithAsterisk;
            }

            // A missing birth date is reported by its own message line, not in the list of empty
            // fields.
            if (!mdtDateOfBirth.Date.HasValue)
            {
                lbHasMissingDate = true;
                lbValidationOk = false;
            }
            else if(mdtDateOfBirth.Date.Value.Date > DateTime.Now.Date)
            {
                lbValidationOk = false;
                lbDateInFuture = true;
            }

            // Uses the same check as the MailError text, so the inline error and this dialog
            // agree.
            lbEmailOk = cHelperFunctions.EmailAddressIsValid(this.EmailAdress, true);

            if (!lbEmailOk)
            {
                lbValidationOk = false;
            }


            if(!lbValidationOk)
            {
                string lsMessage = "";
                // The empty-fields heading is only added when at least one field was missing;
                // otherwise the message starts with a line break followed by the other errors.
                if (!string.IsNullOrWhiteSpace(lsEmpty))
                {
                    lsMessage = string.Format(MylifeTranslation.Err_EmptyFields, lsEmpty);
                }

                if (!lbEmailOk)
                {
                    lsMessage = lsMessage + Environment.NewLine + MylifeTranslation.Err_EmailNotValid;
                }

                if (lbDateInFuture)
                {
                    lsMessage = lsMessage + Environment.NewLine + MylifeTranslation.ERR_DateInFuture;
                }

                if (lbHasMissingDate)
                {
                    lsMessage = lsMessage + Environment.NewLine + MylifeTranslation.ERR_DateOfBirthIsNull;
                }

                this.moDialogService.ShowInfoMessage(lsMessage);
            }

            return lbValidationOk;
        }

        /// <summary>
        /// Prefers the value from the country selection service; when that is null or empty it
        /// falls back to the stored CountryLocal profile setting, which yields null when nothing is
        /// stored.
        /// </summary>
        private async Task<string> GetCountryAsync(Guid poAppProfileId)
        {
            var ltCountry = await moCountrySelectionService.SelectedCountryAsync(poAppProfileId);

            if (!string.IsNullOrEmpty(ltCountry))
            {
                return ltCountry;
            }
            else
            {
                return await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, poAppProfileId, null);
            }
        }
    }
}
