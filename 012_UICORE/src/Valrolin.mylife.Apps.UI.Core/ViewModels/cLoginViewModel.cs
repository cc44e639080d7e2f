/*
 * Drives a login screen. It holds the email address, the password and focus flags, and checks the
 * address's shape whenever another property changes. On confirm it logs into the online account,
 * either during setup or for the current profile. It stores the password either persistently or
 * only transiently, then moves on to the privacy-terms, general-settings or last-value screen.
 * Initialization loads the patient's email, may redirect to the privacy flow first, and can
 * trigger an immediate login from navigation parameters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.UIService;
using UIOnlineAccountService = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;
using Valrolin.mylife.Apps.UI.Core.Helper;
using Valrolin.mylife.Apps.UI.Core.Models;
using Mylife_UI_Resources = Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cLoginViewModel : cSetupViewModelBase
	{
		private readonly iUIResourceService moResourceService;
		private readonly iUIDialogService moDialogService;
		private readonly iUIPatientService moUIPatientService;
		private readonly iUIAppProfileService moUIAppProfileService;
		private readonly iUISettingsService moUISettingsService;
		private readonly iLoggingService moLoggingService;
		private readonly iUIOnlineAccountService moUIOnlineAccountService;

		/// <summary>
		/// The online account service arrives through the parameter named poUISyncService and is
		/// kept in moUIOnlineAccountService.
		/// </summary>
		public cLoginViewModel(
			iUIDialogService poDialogService,
			iUIOnlineAccountService poUISyncService,
			iUIPatientService poUIPatientService,
			iUIAppProfileService poUIAppProfileService,
			iUISettingsService poUISettingsService,
			iLoggingService poLoggingService,
			iUIResourceService poResourceService)
		{
			moDialogService = poDialogService;
			moUIPatientService = poUIPatientService;
			moUIAppProfileService = poUIAppProfileService;
			moUISettingsService = poUISettingsService;
			moLoggingService = poLoggingService;
			moResourceService = poResourceService;
			moUIOnlineAccountService = poUISyncService;
		}
		//Labels
		public string Title => Mylife_UI_Resources.MylifeTranslation.UI_Login;
		public string ConfirmButtonLabel => Mylife_UI_Resources.MylifeTranslation.UI_LoginConfirm;

		//Variable
		private string mtMailError;

		public string MailError
		{
			get { return mtMailError; }
			// Setting this raises a "MailError" notification that passes through
			// InterceptRaisePropertyChanged, which skips that name so validation does not re-enter
			// itself.
			set { mtMailError = value; RaisePropertyChanged(() => MailError); }
		}

		private bool mbEmailAddressFocus;

		public bool EmailAddressFocus
		{
			get { return mbEmailAddressFocus; }
			set { SetProperty(ref mbEmailAddressFocus, value); }
		}

		private string mtEmailAdress;

		public string EmailAdress
		{
			get { return mtEmailAdress; }
			set
			{
				SetProperty(ref mtEmailAdress, value);
			}
		}

		private bool mbEmailAlreadySaved;

		public bool EmailAlreadySaved
		{
			get { return mbEmailAlreadySaved; }
			set
			{
				mbEmailAlreadySaved = value;
				RaisePropertyChanged(() => EmailAlreadySaved);
			}
		}

		private bool mbResetPasswordVisible;

		public bool ResetPasswordVisible
		{
			get { return mbResetPasswordVisible; }
			set
			{
				mbResetPasswordVisible = value;
				RaisePropertyChanged(() => ResetPasswordVisible);
			}
		}

		private MvxCommand moSetEmailAddressFocusedCommand;

		public MvxCommand SetEmailAddressFocusedCommand => moSetEmailAddressFocusedCommand ?? (moSetEmailAddressFocusedCommand = new MvxCommand(SetEmailAddressFocused));

		/// <summary>
		/// The value is set to false and then true so SetProperty sees a real change and notifies
		/// the view even when the flag was already true, letting the view re-apply focus.
		/// </summary>
		private void SetEmailAddressFocused()
		{
			EmailAddressFocus = false;
			EmailAddressFocus = true;
		}

		//Password Part
		private string mtPassword;

		public string Password
		{
			get { return mtPassword; }
			set
			{
				SetProperty(ref mtPassword, value);
			}
		}

		private bool mbPasswordFocus;

		public bool PasswordFocus
		{
			get { return mbPasswordFocus; }
			set { SetProperty(ref mbPasswordFocus, value); }
		}

		private MvxCommand moSetPasswordFocusedCommand;

		public MvxCommand SetPasswordFocusedCommand => moSetPasswordFocusedCommand ?? (moSetPasswordFocusedCommand = new MvxCommand(SetPasswordFocused));

		/// <summary>
		/// Same false-then-true toggle as SetEmailAddressFocused, so the password field can be
		/// refocused repeatedly.
		/// </summary>
		private void SetPasswordFocused()
		{
			PasswordFocus = false;
			PasswordFocus = true;
		}

		private bool mbStorePassword;

		public bool StorePassword
		{
			get { return mbStorePassword; }
			set
			{
				mbStorePassword = value;
				RaisePropertyChanged(() => StorePassword);
			}
		}

		/// <summary>
		/// Tracks whether the privacy flow was already shown from InitializeAsync, so a second
		/// initialization closes this view instead of redirecting again.
		/// </summary>
		private bool mbWasAlreadyVisible;

		/// <summary>
		/// Revalidates the email on every property notification except those for EmailAdress and
		/// MailError. Typing alone therefore does not refresh MailError; the error updates on the
		/// next other change, such as a focus toggle.
		/// </summary>
		protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs changedArgs)
		{
			// Validation
			if (!changedArgs.PropertyName.Equals("EmailAdress") &&
				!changedArgs.PropertyName.Equals("MailError"))
			{
				MailError = EmailAddressIsValid() ? string.Empty : Mylife_UI_Resources.MylifeTranslation.Err_EmailNotValid;
			}
			return base.InterceptRaisePropertyChanged(changedArgs);
		}

		private bool EmailAddressIsValid()
		{
			if (string.IsNullOrWhiteSpace(EmailAdress))
			{
				return true;
			}
			if (EmailAdress.Contains("@"))
			{
				if (!EmailAdress.Last().Equals('@') && !EmailAdress.First().Equals('@') && EmailAdress.Count(x => x.Equals('@')) <= 1)
				{
					return true;
				}
			}
			return false;
		}

		//Command

		private MvxAsyncCommand moResetPasswordCommand;
		public MvxAsyncCommand ResetPasswordCommand => moResetPasswordCommand ?? (moResetPasswordCommand = new MvxAsyncCommand(CheckMvxCommand(ResetPassword)));

		private MvxCommand moToolbarCancelCommand;
		public MvxCommand ToolbarCancelCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClicked));

		private MvxAsyncCommand moToolbarConfirmCommand;
		public MvxAsyncCommand ToolbarConfirmCommand => moToolbarConfirmCommand ?? (moToolbarConfirmCommand = new MvxAsyncCommand(CheckMvxCommand(LoginToAccount)));


		private async Task LoginToAccount()
		{
			// This blank-field check guards only the toolbar path; InitializeAsync calls Login
			// directly.
			if (string.IsNullOrWhiteSpace(EmailAdress) || string.IsNullOrWhiteSpace(Password))
			{
				moDialogService.ShowInfoMessage(Mylife_UI_Resources.MylifeTranslation.ERR_PleaseFillAllFields);
			}
			else
			{
				await Login();
			}
		}

		/// <summary>
		/// Returns early on a duplicate email or an unaccepted terms check, then splits on
		/// IsSetupMode. In normal mode it logs in for the last selected patient; in setup mode it
		/// logs in for the setup patient and continues to general settings.
		/// </summary>
		private async Task Login()
		{
			var profileId = await ProfileId; //always filled!!!
			var patientId = await PatientId; //always filled!!!

			if (await moUISettingsService.IsEmailAlreadyUsed(EmailAdress, profileId))
			{
				await moDialogService.MessageDialogAsync(new cMessageDialogModel(Mylife_UI_Resources.MylifeTranslation.ERR_EmailTwiceInUse, MessageDialogIcon.QuestionMark
					, Mylife_UI_Resources.MylifeTranslation.UI_OK
					, MessageButtonColor.Grey));
				return;
			}
			try
			{
				var patient = await moUIPatientService.GetPatient(patientId);

				// Only a patient without an online id is checked for accepted terms here. If not
				// accepted, the credentials and store choice are handed to the privacy view so it
				// can finish the login.
				if (patient.OnlineId == Guid.Empty)
				{
					if (!await moUIOnlineAccountService.HasAcceptedTerms2018(EmailAdress))
					{
						ShowViewModel<cNewGdprViewModel>(new
						{
							pIsFromLogin = true,
							pbGoBackOnCancel = true,
							pbIsLoginDuringSetup = true,
							ptProfileID = profileId.ToString(),
							ptPatientID = patientId.ToString(),
							ptLogin = EmailAdress,
							ptPassword = Password,
							pbStorePassword = StorePassword,
							pbWasInSetupMode = IsSetupMode
						});
						return;
					}
				}


				if (!IsSetupMode)
				{
					// Normal mode uses the last selected patient and profile from Settings rather
					// than the patientId read above.
					var currentPatient = await moUIPatientService.GetPatient(Settings.LastSelectedPatient);
					var eStateOnline = await moUIOnlineAccountService.LoginFinishedSetup(currentPatient, profileId, EmailAdress, Password);
					if (eStateOnline == UIOnlineAccountService.eLoginState.Succesful)
					{
						await UpdateLoginDataForProfile(Settings.LastSelectedAppProfile, Settings.LastSelectedPatient);

						await cHelperFunctions.DisplayeAutomationErrorHandling(await moUIOnlineAccountService.StartManualSync(Settings.LastSelectedPatient), moDialogService);

						await moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.Bool.SetupProcessCompleted, Settings.LastSelectedAppProfile, true);

						ShowViewModelAsRoot<cLastValueViewModel>();
						return;
					}
					// These states leave the stored credentials untouched and simply stay on this
					// view; any state not handled below also falls through without action.
					if (eStateOnline is UIOnlineAccountService.eLoginState.FailedSendPatient or UIOnlineAccountService.eLoginState.LockedByAnotherIoTApp)
					{
						return;
					}
					// Disconnected or scheduled logins clear the password in both places it may
					// live, the persistent account store and the transient setting.
					if (eStateOnline is UIOnlineAccountService.eLoginState.Disconnected or UIOnlineAccountService.eLoginState.Scheduled)
					{
						await moUISettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, Settings.LastSelectedAppProfile, string.Empty);
						moUISettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), Settings.LastSelectedAppProfile);
						return;
					}
				}

				else
				{
					//Login Only For SetUpMode
					var eState = await moUIOnlineAccountService.LoginDuringSetup(patientId, profileId, EmailAdress, Password);

					// Any state other than these two counts as success in setup mode, so
					// credentials are saved and setup continues.
					if (eState is (UIOnlineAccountService.eLoginState.FailedSendPatient or UIOnlineAccountService.eLoginState.Disconnected))
					{
						//user got back to login view but no login has happened (potentialy wants to try new credentials)
						return;
					}

					await UpdateLoginDataForProfile(profileId, patientId);

					//That Setting must me Set Before GeneralView is called because ConfirmationSettingsFromViewModel will Check this and Change Password by Reset
					await moUISettingsService.SetProfileSetting(cSettingKeys.ProfileSettings.Bool.SetupProcessCompleted, profileId, true);

					ShowViewModel<cSettingsGeneralViewModel>(new cSetupNavigationParameter(profileId.ToString(), patientId.ToString()));
				}
			}
			catch (Exception e)
			{
				// Any exception wipes the password for the profile, both transient and stored,
				// before the critical dialog appears.
				await cLogger.LogException(this, e);

				//if anything went wrong we reset user to corrent login data
				moUISettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), profileId);
				await moUISettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, profileId, "");

				ShowCriticalDialog();
			}
		}

		/// <summary>
		/// When StorePassword is set, the password is saved persistently; otherwise it is kept only
		/// as a transient setting. The login email is persisted in both cases.
		/// </summary>
		private async Task UpdateLoginDataForProfile(System.Guid poProfileId, System.Guid poPatientId)
		{
			if (StorePassword)
			{
				await moUISettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, poProfileId, Password);
			}
			else
			{
				moUISettingsService.SetTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), poProfileId, Password);
			}
			await moUISettingsService.SaveAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.LOGIN, poProfileId, EmailAdress);
		}

		private void CancelClicked()
		{
			Close(this);
		}

		/// <summary>
		/// Uses the shared helper's email check, not the local EmailAddressIsValid, so an empty
		/// address is not passed along by the local rule. The user must also confirm the dialog
		/// before the reset request is sent.
		/// </summary>
		private async Task ResetPassword()
		{
			var profileId = Guid.Empty;
			if (IsSetupMode)
			{
				profileId = moSetupAppProfileId;
			}
			else
			{
				profileId = Settings.LastSelectedAppProfile;
			}

			var emaiIsvalid = cHelperFunctions.EmailAddressIsValid(EmailAdress);
			if (emaiIsvalid)
			{
				emaiIsvalid = await moDialogService.ResetPasswortConfirmationDialogAsync(EmailAdress);
			}

			if (emaiIsvalid)
			{
				if (await moUIOnlineAccountService.ResetPassword(EmailAdress, this.Settings.Locale))
				{
					ShowViewModelAsRoot<cLastValueViewModel>();
				}
			}
		}


		/// <summary>
		/// Writes mtEmailAdress and mbStorePassword directly to skip per-property notifications and
		/// interception, then publishes everything at once through RaiseAllPropertiesChanged at the
		/// end.
		/// </summary>
		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();
			await InitializeCountries();

			Guid patientId;
			Guid profileId;
			if (IsSetupMode)
			{
				patientId = moSetupPatientId;
				profileId = moSetupAppProfileId;
			}
			else
			{
				patientId = Settings.LastSelectedPatient;
				profileId = Settings.LastSelectedAppProfile;
			}

			ResetPasswordVisible = !IsSetupMode;
			mbStorePassword = false;

			var patient = await moUIPatientService.GetPatient(patientId);
			mtEmailAdress = patient.EmailAddress;

			// A patient linked online whose privacy acceptance cannot be confirmed goes to the
			// privacy flow on the first pass; on a later pass the view closes itself.
			if (patient.OnlineId != Guid.Empty && !await HasConfirmedNewPrivacy(moUIOnlineAccountService, moUISettingsService, EmailAdress))
			{
				//This is needed so the Login should not be visible even for a short amount of time when GernalSetting return without conformation
				if (mbWasAlreadyVisible == false)
				{
					mbWasAlreadyVisible = true;
					// if the patient hes a onlineId and has not already accepted the gdpr terms then show the gdpr flow
					ShowViewModel<cNewGdprViewModel>(new { pIsFromLogin = true, pbGoBackOnCancel = true });
					return;
				}
				else
				{
					Close(this);
				}
			}

			// Navigation parameters with LoginDirectly fill the credentials and log in
			// immediately, bypassing the blank-field check in LoginToAccount.
			if (Parameter is { LoginDirectly: true })
			{
				this.EmailAdress = Parameter.Login;
				this.StorePassword = Parameter.StayLoggedIn;
				this.Password = Parameter.AccountCreationPassword;
				await this.Login();
			}

			RaiseAllPropertiesChanged();
		}

		public async System.Threading.Tasks.Task InitializeCountries()
		{
		}

		/// <summary>
		/// Checks the cached global flag first. Without it, a non-empty address is checked with the
		/// online service, and a positive answer is cached globally so later calls skip the
		/// service. An empty or null address yields false.
		/// </summary>
		protected async Task<bool> HasConfirmedNewPrivacy(iUIOnlineAccountService pAccountService, iUISettingsService pUiSettingsService, string poEmailAddress)
		{
			if (await pUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, false))
			{
				return true;
			}
			if (!string.IsNullOrEmpty(poEmailAddress))
			{
				if (await pAccountService.HasAcceptedTerms2018(poEmailAddress))
				{
					await pUiSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, true);
					return true;
				}
			}

			return false;
		}
	}
}
