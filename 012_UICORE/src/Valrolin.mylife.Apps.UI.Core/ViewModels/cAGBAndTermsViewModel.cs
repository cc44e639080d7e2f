/*
 * Drives a two-step consent screen: first the terms page (terms.html) with its own checkbox, then
 * the privacy page (policies.html) whose button reads Confirm or Skip depending on the data
 * processing checkbox. Init stores the navigation state, and InitializeAsync then reads the stored
 * terms flag and the online accounts to pick the starting page. ConfirmedCommand runs Confirmed,
 * which saves the flags, may log every profile out, and navigates back to login or to the last
 * value screen. A non-blank WebViewError, set when a page fails to load, shows a dialog, closes
 * the screen and makes the next Confirmed abort.
 */
#region snip
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;

using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.Validation;
using Valrolin.mylife.Apps.Resources;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Core.Models;
#endregion

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cAGBAndTermsViewModel : cViewModelBase
    {
        #region Fields
        /// <summary>
        /// When true, Confirmed returns to the login view (or closes on skip) instead of going to
        /// cLastValueViewModel.
        /// </summary>
        bool moIsFromLogin;
        string mtProfileId = "";
        string mtPatientId = "";
        /// <summary>
        /// Along with the profile, patient, login, store-password and setup-mode values, this is
        /// only passed back into cSetupNavigationParameter when login is reopened.
        /// </summary>
        string mtPassword;

        bool mbStorePassword;
        bool mbWasInSetupMode;
        string mtLogin = "";

        private iUIDialogService moDIalogService;
        private iUIOnlineAccountService moUIOnlineAccountService;
        private iUISettingsService moSettingsService;
        private iUIPatientService moUIPatientService;

        private readonly iUIAppProfileService mUiAppProfileService;

        private string mtUrlToLoad;
        private bool mbIsAGBView;
        private bool mbAGBConfirmed;
        private bool mbSensitiveDataProcessingConfirmed;
        private string moConfirmButtonTitle;

        cLocale moLocal;

        MvxAsyncCommand moConfirmedCommand;

        /// <summary>
        /// When true, SetFirstAGBView goes to the privacy page without checking online accounts,
        /// and Confirmed adds mtLogin to the mails and reopens login with setup parameters.
        /// </summary>
        private bool mbIsLoginDuringSetupWithoutNewPrivacy;
        private bool mbIsPrivacyView;
        /// <summary>
        /// Cleared by WebViewError; Confirmed checks it before anything else and closes the screen
        /// if it is false.
        /// </summary>
        private bool mbNoErrorOccured;
        private string mtError;
        #endregion

        #region Constructor
        public cAGBAndTermsViewModel(iUIDialogService poDialogService, iUISettingsService poSettingsService, iUIPatientService poUIPatientService, iUIOnlineAccountService poUIOnlineAccountService, iUIAppProfileService pUiAppProfileService)
        {
            // Starts true so confirming works until a page reports a load error.
            NoErrorOccured = true;
            moUIOnlineAccountService = poUIOnlineAccountService;
            moDIalogService = poDialogService;
            moSettingsService = poSettingsService;
            moUIPatientService = poUIPatientService;
            mUiAppProfileService = pUiAppProfileService;
        }

        #endregion

        #region Public properties

        public string UrlToLoad
        {
            get
            {
                return mtUrlToLoad;
            }
            set
            {
                mtUrlToLoad = value;
                // Locale is raised as well, so Locale bindings are refreshed whenever the page
                // changes.
                RaisePropertyChanged("UrlToLoad");
                RaisePropertyChanged("Locale");
            }
        }

        public bool IsAGBView
        {
            get
            {
                return mbIsAGBView;
            }
            set
            {
                mbIsAGBView = value;
                RaisePropertyChanged("IsAGBView");
            }
        }

        public bool AGBConfirmed
        {
            get
            {
                return mbAGBConfirmed;
            }
            set
            {
                mbAGBConfirmed = value;
                RaisePropertyChanged("AGBConfirmed");
                RaisePropertyChanged("AllFieldsConfirmed");
            }
        }

        public bool DataProcessingConfirmed
        {
            get
            {
                return mbSensitiveDataProcessingConfirmed;
            }
            set
            {
                // The setter also rewrites ConfirmButtonTitle, and the title is what
                // AllFieldsConfirmed and Confirmed test to detect skipping, so this checkbox is
                // what decides between skip and accept.
                mbSensitiveDataProcessingConfirmed = value;
                RaisePropertyChanged("DataProcessingConfirmed");

                // set right title for the confirm button
                ConfirmButtonTitle = value ? MylifeTranslation.UI_Confirm : MylifeTranslation.UI_Skip;

                RaisePropertyChanged("AllFieldsConfirmed");
            }
        }

        public string ConfirmButtonTitle
        {
            get
            {
                return moConfirmButtonTitle;
            }
            set
            {
                moConfirmButtonTitle = value;
                RaisePropertyChanged("ConfirmButtonTitle");
            }
        }

        public cLocale Locale
        {
            get
            {
                return moLocal;
            }
            set
            {
                moLocal = value;
                RaisePropertyChanged("Locale");
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Setting DataProcessingConfirmed to false also sets the title to Skip. SetFirstAGBView
        /// then sets it to Confirm for the terms page or to Skip again for the privacy page.
        /// </summary>
        public override async Task InitializeAsync()
        {
            // Init
            this.AGBConfirmed = false;
            this.DataProcessingConfirmed = false;

            await base.InitializeAsync();

            // Built only after base.InitializeAsync has finished, from Settings.Locale.
            this.Locale = new cLocale(this.Settings.Locale);
                        
            // Reads mbIsLoginDuringSetupWithoutNewPrivacy, so the values from Init must already be
            // in place.
            await this.SetFirstAGBView();
        }

        /// <summary>
        /// Chooses the starting state. If terms are accepted, this is not a setup login and no
        /// profile has an online patient, it goes straight to cLastValueViewModel. If terms are
        /// accepted in any other case, it shows the privacy page. If terms are not accepted, it
        /// shows the terms page with the Confirm title.
        /// </summary>
        private async Task SetFirstAGBView()
        {
            var loTerms = await this.moSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TermsAccepted2018, false);

            if (loTerms)
            {
                if (!mbIsLoginDuringSetupWithoutNewPrivacy)
                {
                    var loHasNoAccounts = await ThereAreNoOnlineAccountsAsync();
                    
                    if (loHasNoAccounts)
                    {
                        ShowViewModelAsRoot<cLastValueViewModel>();
                        // Returning here skips the AllFieldsConfirmed notification below because
                        // the view is being replaced.
                        return;
                    }                    
                    else
                    {
                        SetPrivacyState();
                    }
                }
                else
                {
                    SetPrivacyState();
                }
            }
            else
            {
                // nothing done to AGB yet, so show it first
                SetConfirmButtonTitle();
                UrlToLoad = "terms.html";
                IsAGBView = true;
            }

            this.RaisePropertyChanged("AllFieldsConfirmed");
        }
        #endregion

        #region Commands
        /// <summary>
        /// Created on first access and reused after that. Confirmed is passed through
        /// CheckMvxCommand before it is wrapped.
        /// </summary>
        public MvxAsyncCommand ConfirmedCommand => moConfirmedCommand ?? (moConfirmedCommand = new MvxAsyncCommand(CheckMvxCommand(Confirmed)));

        /// <summary>
        /// Lets Confirmed close this view model without passing itself.
        /// </summary>
        public void Close()
        {
            Close(this);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A non-blank WebViewError always disables the button. On the terms page the result equals
        /// AGBConfirmed. Otherwise the result is true when the title is Skip or the data processing
        /// box is checked. Example: on the privacy page with the box unchecked the title is Skip,
        /// so the result is true. With the box checked the title is Confirm and the result is true,
        /// so the button stays enabled either way.
        /// </summary>
        public bool AllFieldsConfirmed
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(WebViewError))
                {
                    return false;
                }

                if (this.IsAGBView && !this.AGBConfirmed)
                {
                    return false;
                }

                if (this.IsAGBView && this.AGBConfirmed)
                {
                    return true;
                }

                var lbSkip = this.ConfirmButtonTitle == MylifeTranslation.UI_Skip;
                if (lbSkip)
                {
                    return true;
                }

                if (!lbSkip && this.DataProcessingConfirmed)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Set parameters so that LoginViewModel can be reopened with corresponding state 
        /// (if cancel is clicked)
        /// </summary>
        /// <param name="pIsFromLogin">is this view accessed from login view</param>
        /// <param name="pbIsLoginDuringSetupWithoutPrivacy">is the user about to login in setup mode - no new privacy &amp; AGB</param>
        /// <param name="ptProfileId">profile id of setup account</param>
        /// <param name="ptPatientId">patient id of account</param>
        public void Init(bool pIsFromLogin, bool pbIsLoginDuringSetupWithoutPrivacy, string ptProfileId, string ptPatientId, string ptLogin, string ptPassword, bool pbStorePassword, bool pbWasInSetupMode)
        {
            this.moIsFromLogin = pIsFromLogin;
            this.mbIsLoginDuringSetupWithoutNewPrivacy = pbIsLoginDuringSetupWithoutPrivacy;
            this.mtProfileId = ptProfileId;
            this.mtPatientId = ptPatientId;
            this.mtLogin = ptLogin;
            this.mtPassword = ptPassword;
            this.mbStorePassword = pbStorePassword;
            this.mbWasInSetupMode = pbWasInSetupMode;
        }
        #endregion

        private async Task Confirmed()
        {
            // Captured before any await, so it reflects the title at the moment the button was
            // pressed.
            var lbCancel = this.ConfirmButtonTitle == MylifeTranslation.UI_Skip;

            // After a page load error, confirming shows a general error and closes the screen
            // without saving anything.
            if (!NoErrorOccured)
            {
                await moDIalogService.ShowInfoMessageAsync(MylifeTranslation.Msg_GeneralErrorOccured);
                Close();
                return;
            }

            if (this.IsAGBView)
            {
                // Ignores the press when the terms box is unchecked, even if the command still
                // runs.
                if (!this.AGBConfirmed)
                {
                    return;
                }

                RaisePropertyChanged("AllFieldsConfirmed");

                // With no online accounts the terms flag is saved right away. With online accounts
                // it is saved only after the privacy step, in the else branch below.
                var lbHasNoAccounts = await ThereAreNoOnlineAccountsAsync();
                if (lbHasNoAccounts)
                {
                    await this.SetTermsAccepted();

                     if (!mbIsLoginDuringSetupWithoutNewPrivacy)
                    {
                        this.ShowViewModelAsRoot<cLastValueViewModel>();
                        return;
                    }
                    else
                    {
                        // In a setup login the privacy page is still shown after the terms page,
                        // even without online accounts.
                        this.IsAGBView = false;
                        SetPrivacyState();
                        RaisePropertyChanged("AllFieldsConfirmed");
                    }
                }
                else
                {
                    this.IsAGBView = false;
                    SetPrivacyState();
                    RaisePropertyChanged("AllFieldsConfirmed");
                }

                RaisePropertyChanged("AllFieldsConfirmed");
            }
            else
            {
                // Accept
                await this.SetTermsAccepted();

                // Skipping means the title was Skip and the box is unchecked. In that case the
                // privacy flag is not set and every profile is logged out.
                if (lbCancel && !DataProcessingConfirmed)
                {
                    await this.LogoutAllProfiles();

                    if(moIsFromLogin)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.ShowViewModelAsRoot<cLastValueViewModel>();
                    }
                    return;
                }

                // The login typed during setup is added to the mails reported as accepted, because
                // it may not be stored on a profile yet.
                var ltMail = "";
                if (mbIsLoginDuringSetupWithoutNewPrivacy)
                {
                    ltMail = mtLogin;
                }

                await this.SetPrivacyAccepted(ltMail);

                if (moIsFromLogin)
                {
                    if (mbIsLoginDuringSetupWithoutNewPrivacy)
                    {
                        // Reopens login as the root view with the stored setup values and an empty
                        // third argument, so the interrupted setup login can continue.
                        this.ShowViewModelAsRoot<cLoginViewModel>(new cSetupNavigationParameter(mtProfileId, mtPatientId, "", mtPassword, mbStorePassword, mtLogin, true, mbWasInSetupMode));
                    }
                    else
                    {
                        // A non-setup login opens the login view normally rather than as a new
                        // root.
                        this.ShowViewModel(typeof(cLoginViewModel));
                    }
                }
                else
                {
                    this.ShowViewModelAsRoot(typeof(cLastValueViewModel));
                }
            }
        }

        /// <summary>
        /// Loads every app profile, fetches their patients in parallel with Task.WhenAll, and
        /// returns true when none has a non-empty OnlineId. An empty profile list returns true.
        /// </summary>
        private async Task<bool> ThereAreNoOnlineAccountsAsync()
        {
            var accounts = await this.mUiAppProfileService.GetAppProfilesAndPatients(true);

            var patients = await System.Threading.Tasks.Task.WhenAll(accounts.Select(loProfile => moUIPatientService.GetPatient(loProfile.PatientId)));

            var loOnlinePatient = patients.FirstOrDefault(loP => loP.OnlineId != Guid.Empty);

            return loOnlinePatient == null;
        }

        /// <summary>
        /// Switches to the privacy page. RaiseAllPropertiesChanged refreshes every binding,
        /// including AllFieldsConfirmed, which has no setter of its own.
        /// </summary>
        private void SetPrivacyState()
        {
            this.IsAGBView = false;
            this.IsPrivacyView = true;
            this.UrlToLoad = "policies.html";

            // Skip matches the unchecked data processing box after InitializeAsync.
            SetSkipButtonTitle();

            this.RaiseAllPropertiesChanged();
        }

        private void SetConfirmButtonTitle()
        {
            this.ConfirmButtonTitle = MylifeTranslation.UI_Confirm;
        }

        private void SetSkipButtonTitle()
        {
            this.ConfirmButtonTitle = MylifeTranslation.UI_Skip;
        }



        private async Task SetTermsAccepted()
        {
            await this.moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TermsAccepted2018, true);
        }

        /// <summary>
        /// First sets the local privacy flag, then gathers mails from all profiles plus the
        /// optional parameter mail, and calls the online service only if at least one mail was
        /// found. Example: two profiles with mails plus a setup login gives three entries.
        /// Duplicates are not removed.
        /// </summary>
        private async Task SetPrivacyAccepted(string ptParameterMail)
        {
            await this.moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, true);

            var laMails = new List<string>();
                       
            var laProfiles =  await this.mUiAppProfileService.GetAppProfilesAndPatients(true);

            // Mails are looked up only when at least one profile exists.
            if(laProfiles.Count > 0)
            {
                var laMailsOnRecords = await GetValidProfileMailsAsync(moUIPatientService, laProfiles);
                laMails.AddRange(laMailsOnRecords);  
            }

            if (!string.IsNullOrEmpty(ptParameterMail))
            {
                laMails.Add(ptParameterMail);
            }
            
            if(laMails.Count > 0)
            {
                await moUIOnlineAccountService.SetUsersAcceptedTerms2018(laMails.ToArray()); 
            }
        }
            
        #region Error

        public bool IsPrivacyView
        {
            get { return mbIsPrivacyView; }
            set
            {
                mbIsPrivacyView = value;
                RaisePropertyChanged("IsPrivacyView");
            }
        }

        public bool NoErrorOccured
        {
            get { return mbNoErrorOccured; }
            set
            {
                mbNoErrorOccured = value;
                RaisePropertyChanged("NoErrorOccured");
            }
        }

        /// <summary>
        /// Stores the value every time, but only a non-blank value shows the page-specific dialog
        /// and marks the error. The dialog is chosen from IsAGBView first, then IsPrivacyView.
        /// </summary>
        public string WebViewError
        {
            get { return mtError; }
            set
            {
                mtError = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (IsAGBView)
                    {
                        Display(enmDisplayErrorMessage.AGB);
                    }
                    else if (IsPrivacyView)
                    {
                        Display(enmDisplayErrorMessage.Privacy);
                    }
                    // Later Confirmed calls see this and close with the general error message.
                    NoErrorOccured = false;
                }
            }
        }

        private enum enmDisplayErrorMessage
        {
            AGB,
            Privacy
        }

        /// <summary>
        /// Shows the message for the page that failed, then closes this view model in every case,
        /// including a value matching neither branch.
        /// </summary>
        private async Task Display(enmDisplayErrorMessage peError)
        {
            if (peError == enmDisplayErrorMessage.AGB)
            {
                await moDIalogService.MessageDialogAsync(
                    new cMessageDialogModel(MylifeTranslation.UI_AGBCouldNotBeLoaded, MessageDialogIcon.Error, MylifeTranslation.UI_OK,
                        MessageButtonColor.Green));
            }
            else if (peError == enmDisplayErrorMessage.Privacy)
            {
                await moDIalogService.MessageDialogAsync(
                    new cMessageDialogModel(MylifeTranslation.UI_PrivacyCouldNotBeLoaded, MessageDialogIcon.Error, MylifeTranslation.UI_OK,
                        MessageButtonColor.Green));
            }
            Close(this);
            return;
        }
        #endregion
        #region Logout

        /// <summary>
        /// Shows the logout warning once, recording in MylifeOnlineSyncLogout that it was shown. It
        /// then clears the stored password of every profile so each one must sign in again.
        /// </summary>
        private async Task LogoutAllProfiles()
        {
            // force user to accept before logging in again
            var lbLogout = await this.moSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.MylifeOnlineSyncLogout, false);

            if (!lbLogout)
            {
                await moDIalogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_Logout, MessageDialogIcon.Warning, MylifeTranslation.UI_OK, MessageButtonColor.Green));
                await this.moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.MylifeOnlineSyncLogout, true);
            }

            // Profiles are fetched again here rather than reused, so any profile added in the
            // meantime is logged out too.
            var laAccounts = await this.mUiAppProfileService.GetAppProfilesAndPatients(true);

            foreach (var loAccount in laAccounts)
            {
                var loProfileId = loAccount.ProfileId;

                // logout online profile
                await this.moSettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, loProfileId, string.Empty, false);
                // Removes the transient copy as well, so the cleared stored password is not
                // bypassed by a value held in memory.
                this.moSettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), loProfileId);
            }
        }
        #endregion
    }
}
