/*
 * Backs a registration form that collects first name, last name, email, country and a password
 * typed twice, then hands them on to a terms-and-privacy step. InitializeAsync picks the patient
 * and app profile either from the setup-mode fields or from Settings. It then builds the country
 * list from the distributors, pre-fills the name and email fields from the stored patient, and
 * reads the cloud connection state. Every property change notification other than the email and
 * error ones re-checks the email into MailError. CreateAccount validates the form, checks the
 * email against the profile, and only then navigates on with the collected values.
 */
using System.Threading.Tasks;
using System;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.UIService;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Helper;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System.ComponentModel;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cRegistrationFormViewModel : cSetupViewModelBase
    {
        /// <summary>
        /// Id of the placeholder "not set" country that InitializeCountries inserts at index 0; it
        /// is also matched when no country is stored for the profile.
        /// </summary>
        private const int EMPTY_COUNTRY_ID = -1;

        #region locals

        private readonly iUIOnlineAccountService moUISyncService;
        private readonly iUISettingsService moUISettingsService;
        private readonly iUIPatientService moUIPatientService;
        private readonly iUIDialogService moDialogService;
        private readonly iUIAppProfileService moUIAppProfileService;
        private readonly iUICountrySelectionService moCountrySelectionService;
        /// <summary>
        /// Backing field for MailError: InterceptRaisePropertyChanged sets it to an empty string
        /// when the email is valid, or to the translated error text when it is not.
        /// </summary>
        private string mtMailError;

        #endregion

        public cRegistrationFormViewModel(
            iUIOnlineAccountService poUISyncService,
            iUISettingsService poUiSettingsService,
            iUIPatientService poUIPatientService,
            iUIDialogService poDialogService,
            iUIAppProfileService poUIAppProfileService,
            iUICountrySelectionService poCountrySelectionService)
            : base()
        {
            moUISyncService = poUISyncService;
            moUISettingsService = poUiSettingsService;
            moUIPatientService = poUIPatientService;
            moDialogService = poDialogService;
            moUIAppProfileService = poUIAppProfileService;
            moCountrySelectionService = poCountrySelectionService;
        }

        #region oraganization
        /// <summary>
        /// If there is any error in the email field show it
        /// </summary>
        public string MailError { get { return mtMailError; } set { mtMailError = value;  RaisePropertyChanged(() => MailError); } }

        private bool mbEmailAddressFocus;
        /// <summary>
        /// Bound to the email control's focus state; SetEmailAddressFocused pulses it false then
        /// true to move focus there.
        /// </summary>
        public bool EmailAddressFocus { get { return mbEmailAddressFocus; } set { SetProperty<bool>(ref mbEmailAddressFocus, value, "EmailAddressFocus"); } }

        private string mtEmailAdress;
        public string EmailAdress { get { return mtEmailAdress; } set { SetProperty<string>(ref mtEmailAdress, value, "EmailAdress"); } }

        private bool mbIsConnectedToCloud;
        /// <summary>
        /// InitializeAsync sets this from the settings service and then raises change notifications
        /// for every property.
        /// </summary>
        public bool IsConnectedToCloud { get { return mbIsConnectedToCloud; } set { if (mbIsConnectedToCloud != value) { mbIsConnectedToCloud = value; } SetProperty<bool>(ref mbIsConnectedToCloud, value, "IsConnectedToCloud"); } }

        private bool mbEmailAlreadySaved;
        /// <summary>
        /// True when the loaded patient record already had a non-blank email; InitializeAsync
        /// clears it first and sets it again after loading.
        /// </summary>
        public bool EmailAlreadySaved { get { return mbEmailAlreadySaved; } set { mbEmailAlreadySaved = value; RaisePropertyChanged(() => EmailAlreadySaved); } }

        #endregion

        #region focus commands

        private MvxCommand moSetEmailAddressFocusedCommand;
        /// <summary>
        /// To fix focus issue to EmailAdress control
        /// </summary>
        /// <value>The name of the set email address focused.</value>
        public MvxCommand SetEmailAddressFocusedCommand => moSetEmailAddressFocusedCommand ?? (moSetEmailAddressFocusedCommand = new MvxCommand(SetEmailAddressFocused));
        #endregion

        #region first name

        private bool mbFirstNameAlreadySaved;
        public bool FirstNameAlreadySaved { get { return mbFirstNameAlreadySaved; } set { mbFirstNameAlreadySaved = value; RaisePropertyChanged(() => FirstNameAlreadySaved); } }

        private string mtFirstName;
        public string FirstName { get { return mtFirstName; } set { SetProperty<string>(ref mtFirstName, value, "FirstName"); } }

        private bool mbFirstNameFocus;
        public bool FirstNameFocus { get { return mbFirstNameFocus; } set { SetProperty<bool>(ref mbFirstNameFocus, value, "FirstNameFocus"); } }

        #endregion
        #region last name
        private MvxCommand moSetFirstNameFocusedCommand;
        /// <summary>
        /// To fix focus issue to first name control
        /// </summary>
        /// <value>The name of the set first name focused.</value>
        public MvxCommand SetFirstNameFocusedCommand => moSetFirstNameFocusedCommand ?? (moSetFirstNameFocusedCommand = new MvxCommand(SetFirstNameFocused));

        private bool mbLastNameAlreadySaved;
        public bool LastNameAlreadySaved { get { return mbLastNameAlreadySaved; } set { mbLastNameAlreadySaved = value; RaisePropertyChanged(() => LastNameAlreadySaved); } }

        private string mtLastName;
        public string LastName { get { return mtLastName; } set { SetProperty<string>(ref mtLastName, value, "LastName"); } }

        private bool mbLastNameFocus;
        public bool LastNameFocus { get { return mbLastNameFocus; } set { SetProperty<bool>(ref mbLastNameFocus, value, "LastNameFocus"); } }
        #endregion

        private MvxCommand moSetLastNameFocusedCommand;
        /// <summary>
        /// To fix focus issue to lastname control
        /// </summary>
        /// <value>The name of the set last name focused.</value>
        public MvxCommand SetLastNameFocusedCommand => moSetLastNameFocusedCommand ?? (moSetLastNameFocusedCommand = new MvxCommand(SetLastNameFocused));

        private List<cCountry> moCountries;
        /// <summary>
        /// After InitializeCountries runs, holds the placeholder entry first and then one entry per
        /// distributor, sorted by the distributor's Country value.
        /// </summary>
        public List<cCountry> Countries { get { return moCountries; } set { SetProperty<List<cCountry>>(ref moCountries, value, "Countries"); } }

        private cCountry moSelectedCountry;
        /// <summary>
        /// CreateAccount treats a selection whose DisplayName equals the translated "not set" text
        /// as no country chosen.
        /// </summary>
        public cCountry SelectedCountry { get { return moSelectedCountry; } set { SetProperty<cCountry>(ref moSelectedCountry, value, "SelectedCountry"); } }

        #region password

        private string mtPassword;
        public string Password { get { return mtPassword; } set { SetProperty<string>(ref mtPassword, value, "Password"); } }

        private bool mbPasswordFocus;
        public bool PasswordFocus { get { return mbPasswordFocus; } set { SetProperty<bool>(ref mbPasswordFocus, value, "PasswordFocus"); } }

        private MvxCommand moSetPasswordFocusedCommand;
        /// <summary>
        /// To fix focus issue to Password control
        /// </summary>
        /// <value>The name of the set password focused.</value>
        public MvxCommand SetPasswordFocusedCommand => moSetPasswordFocusedCommand ?? (moSetPasswordFocusedCommand = new MvxCommand(SetPasswordFocused));
        #endregion

        #region password confirm

        private string mtPasswordConfirm;
        public string PasswordConfirm { get { return mtPasswordConfirm; } set { SetProperty<string>(ref mtPasswordConfirm, value, "PasswordConfirm"); } }

        private bool mbPasswordConfirmFocus;
        public bool PasswordConfirmFocus { get { return mbPasswordConfirmFocus; } set { SetProperty<bool>(ref mbPasswordConfirmFocus, value, "PasswordConfirmFocus"); } }

        private MvxCommand moSetPasswordConfirmFocusedCommand;
        /// <summary>
        /// To fix focus issue to passwordconfirmed control
        /// </summary>
        /// <value>The name of the set password confirm focused.</value>
        public MvxCommand SetPasswordConfirmFocusedCommand => moSetPasswordConfirmFocusedCommand ?? (moSetPasswordConfirmFocusedCommand = new MvxCommand(SetPasswordConfirmedFocused));
        #endregion

        /// <summary>
        /// Setting false before true makes sure a notification carrying true reaches the view even
        /// when the flag is already true. MvvmCross SetProperty raises a change only when the value
        /// actually differs, so a single assignment would not refocus the control. The four other
        /// focus helpers below use the same pattern.
        /// </summary>
        private void SetPasswordConfirmedFocused()
        {
            PasswordConfirmFocus = false;
            PasswordConfirmFocus = true;
        }

        private void SetLastNameFocused()
        {
            LastNameFocus = false;
            LastNameFocus = true;
        }

        private void SetEmailAddressFocused()
        {
            EmailAddressFocus = false;
            EmailAddressFocus = true;
        }

        private void SetFirstNameFocused()
        {
            FirstNameFocus = false;
            FirstNameFocus = true;
        }

        private void SetPasswordFocused()
        {
            PasswordFocus = false;
            PasswordFocus = true;
        }

        /// <summary>
        /// Runs for each property change notification before it is raised. Changes to EmailAdress
        /// itself do not trigger the check, so MailError catches up on the next change to any other
        /// property. Skipping MailError stops recursion, because setting MailError raises its own
        /// notification, which would come back through here.
        /// </summary>
        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (!changedArgs.PropertyName.Equals("EmailAdress") && !changedArgs.PropertyName.Equals("MailError"))
            {
                // EmailAddressIsValid is called with true as its second argument, the same as in
                // CreateAccount; a valid address clears the message.
                MailError = cHelperFunctions.EmailAddressIsValid(EmailAdress, true) ? string.Empty : MylifeTranslation.Err_EmailNotValid;
            }
            return base.InterceptRaisePropertyChanged(changedArgs);
        }

        /// <summary>
        /// The stored country is compared with each entry's Country value. A null stored value
        /// matches the placeholder through its id, and a value that matches no entry falls back to
        /// the placeholder through the ?? operator. The backing fields are written directly and a
        /// single RaiseAllPropertiesChanged updates the view, so no separate per-property
        /// notifications fire.
        /// </summary>
        public async Task InitializeCountries()
        {
            List<cDistributor> loDistributors = await moUISyncService.GetDistributors();
            List<cCountry> llCountries = loDistributors.OrderBy(loCountry => loCountry.Country).Select(loCountry => new cCountry(loCountry)).ToList();
            cCountry loUnSelectedCountry = new cCountry(EMPTY_COUNTRY_ID, MylifeTranslation.UI_NotSet);
            llCountries.Insert(0, loUnSelectedCountry);

            // In setup mode the profile comes from the setup field; otherwise it is the last
            // selected profile from Settings. InitializeAsync and CreateAccount make the same
            // choice.
            string ltCountry = await GetCountryAsync(IsSetupMode ? moSetupAppProfileId : Settings.LastSelectedAppProfile);

            cCountry loCurrentCountry = llCountries.Where(loCountry => loCountry.Country == ltCountry || (ltCountry == null && loCountry.Id == EMPTY_COUNTRY_ID)).FirstOrDefault() ?? loUnSelectedCountry;
            moCountries = llCountries;
            moSelectedCountry = loCurrentCountry;
            RaiseAllPropertiesChanged();
        }

        public override async Task InitializeAsync()
        {
            // Steps run in order: reset the saved flags, load the countries, load the patient, set
            // the flags from the patient's values, read the cloud state, then notify all bindings
            // at once.
            await base.InitializeAsync();

            Guid loPatientId;
            if (IsSetupMode)
            {
                loPatientId = moSetupPatientId;
            }
            else
            {
                loPatientId = Settings.LastSelectedPatient;
            }
            // Cleared before loading so that each flag ends up true only when the freshly loaded
            // patient has a non-blank value.
            EmailAlreadySaved = false;
            LastNameAlreadySaved = false;
            FirstNameAlreadySaved = false;
            
            await InitializeCountries();

            cPatient loPatient = await moUIPatientService.GetPatient(loPatientId);
            // Backing fields are assigned directly, so loading the values raises no per-field
            // notifications; the final RaiseAllPropertiesChanged pushes them to the view.
            mtEmailAdress = loPatient.EmailAddress;
            mtFirstName = loPatient.FirstName;
            mtLastName = loPatient.LastName;
            // A value made only of whitespace counts as not saved, matching the IsNullOrWhiteSpace
            // checks in CreateAccount.
            if(!string.IsNullOrWhiteSpace(mtEmailAdress))
                EmailAlreadySaved = true;
            if(!string.IsNullOrWhiteSpace(mtLastName))
                LastNameAlreadySaved = true;
            if (!string.IsNullOrWhiteSpace(mtFirstName))
                FirstNameAlreadySaved = true;
            bool lbIsConnectedToCloud = await moUISettingsService.IsConnectedToCloud(IsSetupMode ? moSetupAppProfileId : Settings.LastSelectedAppProfile);
            IsConnectedToCloud = lbIsConnectedToCloud;

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// The back button runs CancelClicked, which closes this view model without validating or
        /// storing anything.
        /// </summary>
        public MvxCommand ToolbarBackCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClicked));

        private MvxCommand moToolbarCancelCommand;

        private void CancelClicked()
        {
            Close(this);
        }

        private MvxAsyncCommand moCreateAccountCommand;
        /// <summary>
        /// Created once on first access and wraps CreateAccount as an async command.
        /// </summary>
        public MvxAsyncCommand CreateAccountCommand => moCreateAccountCommand ?? (moCreateAccountCommand = new MvxAsyncCommand(CheckMvxCommand(CreateAccount)));

        /// <summary>
        /// Checks run in order, and the first one that fails shows a single message and stops. For
        /// example, with every field filled and a valid email but the passwords "abc" and "abd",
        /// the user sees the passwords-don't-match message. The uniqueness check only runs when all
        /// local checks pass.
        /// </summary>
        private async Task CreateAccount()
        {
            // The country is checked by comparing display text with the translated "not set"
            // label, not by comparing against EMPTY_COUNTRY_ID.
            if (string.IsNullOrWhiteSpace(Password) ||
                string.IsNullOrWhiteSpace(PasswordConfirm) ||
                string.IsNullOrWhiteSpace(EmailAdress) ||
                string.IsNullOrWhiteSpace(LastName) ||
                string.IsNullOrWhiteSpace(FirstName) ||
                SelectedCountry.DisplayName == MylifeTranslation.UI_NotSet)
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_PleaseFillAllFields);
            }
            else if (!cHelperFunctions.EmailAddressIsValid(EmailAdress, true))
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.Err_EmailNotValid);
            }
            else if (!Password.Equals(PasswordConfirm))
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_PasswordsDontMatch);
            }
            else
            {
                Guid loAppProfileId;
                Guid loPatientId;

                if (IsSetupMode)
                { 
                    loAppProfileId = moSetupAppProfileId;
                    loPatientId = moSetupPatientId;
                }
                else
                {
                    loAppProfileId = Settings.LastSelectedAppProfile;
                    loPatientId = Settings.LastSelectedPatient;
                }

                // Asks whether the email is already in use for the chosen app profile; if so, a
                // dialog is shown and the user stays on this form.
                bool lbIsEmailAlreadyInUse = await moUISettingsService.IsEmailAlreadyUsed(EmailAdress, loAppProfileId);
                if (lbIsEmailAlreadyInUse)
                {
                    await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                     MylifeTranslation.ERR_EmailTwiceInUse,
                     MessageDialogIcon.QuestionMark,
                     MylifeTranslation.UI_OK,
                     MessageButtonColor.Red));
                }
                else
                {
                    // The ids are passed as strings, together with the names, email, the selected
                    // country's Country value, the password and the setup-mode flag.
                    ShowViewModel<cCreateCloudAccountTermsAndPrivacyViewModel>(new cAccountCreationNavigationParameter(loAppProfileId.ToString(), loPatientId.ToString(), FirstName, LastName, EmailAdress, SelectedCountry.Country, Password, IsSetupMode));
                }
            }
        }

        /// <summary>
        /// Returns the country chosen through the selection service. When that is null or empty, it
        /// falls back to the profile's CountryLocal setting with a null default, so the result can
        /// be null; InitializeCountries maps null to the placeholder.
        /// </summary>
        private async Task<string> GetCountryAsync(Guid poAppProfileId)
        {
            string ltCountry = await moCountrySelectionService.SelectedCountryAsync(poAppProfileId);
            if (String.IsNullOrEmpty(ltCountry))
                ltCountry = await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, poAppProfileId, null);

            return ltCountry;
        }
    }
}
