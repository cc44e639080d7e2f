/*
 * Backs a password change form. Bound text properties hold the login email, the current password,
 * the new password and its confirmation, and one focus flag per field lets the view move the
 * cursor on request. InitializeAsync fills the email from the stored login of the last selected
 * profile. The change command checks the fields locally and then calls the online account service.
 * Only on success does it save the new password to the account settings and show
 * cLastValueViewModel as root. Each command is created on first read and reused afterwards.
 */
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using static Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cChangePasswordViewModel : cViewModelBase
    {
        #region Fields (Private)

        /// <summary>
        /// Service dependencies, all supplied by the constructor and never replaced afterwards.
        /// </summary>
        private iUISettingsService moUISettingsService;
        private iUIPatientService moUIPatientService;
        private iUIDialogService moDialogService;
        private iUIAppProfileService moAppProfileService;
        private iUIOnlineAccountService moUIOnlineAccountService;
        private string mtMailError;
        /// <summary>
        /// Focus flags are bound to the view. The Set…FocusedCommand methods pulse them from false
        /// to true to request focus on a field.
        /// </summary>
        private bool mbEmailAddressFocus;
        private string mtEmailAdress;
        private bool mbEmailAlreadySaved;
        private MvxCommand moSetEmailAddressFocusedCommand;
        private string mtPassword;
        private bool mbPasswordFocus;
        private MvxCommand moSetPasswordFocusedCommand;
        private string mtPasswordConfirm;
        private bool mbPasswordConfirmFocus;
        private MvxCommand moSetPasswordConfirmFocusedCommand;
        private string mtNewPassword;
        private bool mbNewPasswordFocus;
        private MvxCommand moSetNewPasswordFocusedCommand;
        private MvxCommand moChangePasswordCommand;
        private MvxCommand moToolbarCancelCommand;

        #endregion Fields (Private)

        #region Methods (Public)

        public cChangePasswordViewModel(
            iUISettingsService poUiSettingsService,
            iUIPatientService poUIPatientService,
            iUIDialogService poDialogService,
            iUIOnlineAccountService poUIOnlineAccountService,
            iUIAppProfileService poAppProfileService)
        {
            moUISettingsService = poUiSettingsService;
            moUIPatientService = poUIPatientService;
            moDialogService = poDialogService;
            moUIOnlineAccountService = poUIOnlineAccountService;
            moAppProfileService = poAppProfileService;
        }

        /// <summary>
        /// Read from the translation resources on each get, so it follows the current app language.
        /// </summary>
        public string ToolbarTitle
        {
            get { return MylifeTranslation.UI_ChangePasswordHeader; }
        }

        #endregion Methods (Public)

        #region Properties (Public)

        /// <summary>
        /// Raises the change event by a string literal, so renaming this property needs that string
        /// renamed too.
        /// </summary>
        public string MailError
        {
            get
            {
                return mtMailError;
            }

            set
            {
                mtMailError = value;
                RaisePropertyChanged("MailError");
            }
        }

        /// <summary>
        /// EmailAddressFocus
        /// </summary>
        public bool EmailAddressFocus
        {
            get
            {
                return mbEmailAddressFocus;
            }

            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one. The focus helpers below depend on this.
                SetProperty(ref mbEmailAddressFocus, value);
            }
        }

        /// <summary>
        /// EmailAdress
        /// </summary>
        public string EmailAdress
        {
            get
            {
                return mtEmailAdress;
            }

            set
            {
                if (mtEmailAdress != value) { }
                SetProperty(ref mtEmailAdress, value);
            }
        }

        /// <summary>
        /// EmailAlreadySaved
        /// </summary>
        public bool EmailAlreadySaved
        {
            get
            {
                return mbEmailAlreadySaved;
            }

            set
            {
                mbEmailAlreadySaved = value;
                RaisePropertyChanged("EmailAlreadySaved");
            }
        }

        /// <summary>
        /// Sets the email address focused
        /// </summary>
        public MvxCommand SetEmailAddressFocusedCommand => moSetEmailAddressFocusedCommand ?? (moSetEmailAddressFocusedCommand = new MvxCommand(SetEmailAddressFocused));

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get
            {
                return mtPassword;
            }

            set
            {
                if (mtPassword != value) { }
                SetProperty(ref mtPassword, value);
            }
        }

        /// <summary>
        /// PasswordFocus
        /// </summary>
        public bool PasswordFocus
        {
            get
            {
                return mbPasswordFocus;
            }

            set
            {
                SetProperty(ref mbPasswordFocus, value);
            }
        }

        /// <summary>
        /// Sets the password focused
        /// </summary>
        public MvxCommand SetPasswordFocusedCommand => moSetPasswordFocusedCommand ?? (moSetPasswordFocusedCommand = new MvxCommand(SetPasswordFocused));

        /// <summary>
        /// PasswordConfirm
        /// </summary>
        public string PasswordConfirm
        {
            get
            {
                return mtPasswordConfirm;
            }

            set
            {
                if (mtPasswordConfirm != value) { }
                SetProperty(ref mtPasswordConfirm, value);
            }
        }

        /// <summary>
        /// PasswordConfirmFocus
        /// </summary>
        public bool PasswordConfirmFocus
        {
            get
            {
                return mbPasswordConfirmFocus;
            }

            set
            {
                SetProperty(ref mbPasswordConfirmFocus, value);
            }
        }

        /// <summary>
        /// Sets the password confirmation focused
        /// </summary>
        public MvxCommand SetPasswordConfirmFocusedCommand => moSetPasswordConfirmFocusedCommand ?? (moSetPasswordConfirmFocusedCommand = new MvxCommand(SetPasswordConfirmedFocused));

        /// <summary>
        /// NewPassword
        /// </summary>
        public string NewPassword
        {
            get
            {
                return mtNewPassword;
            }

            set
            {
                if (mtNewPassword != value) { }
                SetProperty(ref mtNewPassword, value);
            }
        }

        /// <summary>
        /// NewPasswordFocus
        /// </summary>
        public bool NewPasswordFocus
        {
            get
            {
                return mbNewPasswordFocus;
            }

            set
            {
                SetProperty(ref mbNewPasswordFocus, value);
            }
        }

        /// <summary>
        /// Sets the new password focused
        /// </summary>
        public MvxCommand SetNewPasswordFocusedCommand => moSetNewPasswordFocusedCommand ?? (moSetNewPasswordFocusedCommand = new MvxCommand(SetNewPasswordFocused));

        /// <summary>
        /// Changes the password.
        /// </summary>
        public MvxCommand ChangePasswordCommand => moChangePasswordCommand ?? (moChangePasswordCommand = new MvxCommand(ChangePassword));

        #endregion Properties (Public)

        #region Methods (Private)

        /// <summary>
        /// Setting false and then true produces two real changes. If the flag were already true,
        /// setting true alone would raise nothing and the view would not move focus again.
        /// </summary>
        private void SetPasswordConfirmedFocused()
        {
            PasswordConfirmFocus = false;
            PasswordConfirmFocus = true;
        }

        /// <summary>
        /// Same false-then-true pulse as above, for the email field.
        /// </summary>
        private void SetEmailAddressFocused()
        {
            EmailAddressFocus = false;
            EmailAddressFocus = true;
        }

        /// <summary>
        /// Same pulse, for the new password field.
        /// </summary>
        private void SetNewPasswordFocused()
        {
            NewPasswordFocus = false;
            NewPasswordFocus = true;
        }

        /// <summary>
        /// Same pulse, for the current password field.
        /// </summary>
        private void SetPasswordFocused()
        {
            PasswordFocus = false;
            PasswordFocus = true;
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public override async Task InitializeAsync()
        {
            // The base initialisation runs before the stored login is read.
            await base.InitializeAsync();

            // This writes the backing field directly, so no single change event fires here. The
            // RaiseAllPropertiesChanged call below refreshes the view once the value has been
            // loaded.
            mtEmailAdress = await moUISettingsService.GetAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, Settings.LastSelectedAppProfile);

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Closes this view model without validating or saving anything.
        /// </summary>
        public MvxCommand ToolbarBackCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClicked));

        /// <summary>
        /// Passes this instance to Close, so only this view model is closed.
        /// </summary>
        private void CancelClicked()
        {
            this.Close(this);
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        private async void ChangePassword()
        {
            // Check password, email and new password
            if (string.IsNullOrWhiteSpace(Password) || string.IsNullOrWhiteSpace(PasswordConfirm) || string.IsNullOrWhiteSpace(EmailAdress) || string.IsNullOrWhiteSpace(NewPassword))
            {
                // A value of only spaces counts as empty here. For example, NewPassword " " stops
                // the command at this check.
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_PleaseFillAllFields);
                return;
            }
            else
            {
                //check if oldpw is not the same as new pw
                if (Password.Equals(NewPassword))
                {
                    moDialogService.ShowInfoMessage(MylifeTranslation.Err_NewPWEqualsOld);
                    return;
                }

                //check that new passwords fields are the same
                if (!NewPassword.Equals(PasswordConfirm))
                {
                    moDialogService.ShowInfoMessage(MylifeTranslation.ERR_PasswordsDontMatch);
                    return;
                }
            }

            // The argument order is new password, locale, email and then the old password. The
            // email is the one loaded in InitializeAsync, unless the user edited it.
            var lbResult = await moUIOnlineAccountService.ChangePassword(NewPassword, Settings.Locale, EmailAdress, Password);

            // When the service returns false, this method shows nothing and stays on the form, and
            // the stored password is left unchanged.
            if (lbResult == true)
            {
                // The stored password is updated only after the service has accepted the change,
                // so the saved credential follows the server. Navigation waits until that save has
                // finished.
                await moUISettingsService.UpdateAccountSetting(cAccountStoreSettings.String.PASSWORD, Settings.LastSelectedAppProfile, NewPassword);
                ShowViewModelAsRoot<cLastValueViewModel>();
            }
        }

        #endregion Methods (Private)
    }
}
