/*
 * Drives a two-step legal confirmation that ends in online account creation. InitializeAsync shows
 * the terms page in a web view. The first ConfirmedCommand run, with AGBConfirmed set, switches to
 * the privacy page. The second run, with SensitiveDataProessingConfirmed set, builds the account
 * from the navigation parameter given to Init and creates it. It then records acceptance in
 * settings and navigates on: to general settings during setup, otherwise to cLastValueViewModel as
 * root. A web view error shows a dialog, closes the view and clears NoErrorOccured, which makes
 * later confirmations only report a general error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.UI.Core.Models;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using static Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cCreateCloudAccountTermsAndPrivacyViewModel
		: cViewModelBase
	{
		#region private fields

		private iUIDialogService moDIalogService;
		private iUIOnlineAccountService moUIOnlineAccountService;
		private iUISettingsService moSettingsService;
		private iUIPatientService moUIPatientService;
		private readonly iUIAppProfileService mUiAppProfileService;
		private string mtUrlToLoad;
		private bool mbIsAGBView;
		private bool mbAGBConfirmed;
		private bool mbSensitiveDataProessingConfirmed;
		
		#endregion

		public string UrlToLoad
		{
			get { return mtUrlToLoad; }
			set
			{
				mtUrlToLoad = value;
				RaisePropertyChanged(() => UrlToLoad);
			}
		}

		public bool IsAGBView
		{
			get { return mbIsAGBView; }
			set
			{
				mbIsAGBView = value;
				RaisePropertyChanged(() => IsAGBView);
			}
		}

		/// <summary>
		/// Each checkbox setter also raises AllFieldsConfirmed, because that computed property
		/// depends on both flags and has no backing field to notify from.
		/// </summary>
		public bool AGBConfirmed
		{
			get { return mbAGBConfirmed; }
			set
			{
				mbAGBConfirmed = value;
				RaisePropertyChanged(() => AGBConfirmed);
				RaisePropertyChanged(() => AllFieldsConfirmed);
			}
		}

		public bool SensitiveDataProessingConfirmed
		{
			get { return mbSensitiveDataProessingConfirmed; }
			set
			{
				mbSensitiveDataProessingConfirmed = value;
				RaisePropertyChanged(() => SensitiveDataProessingConfirmed);
				RaisePropertyChanged(() => AllFieldsConfirmed);
			}
		}
		
		/// <summary>
		/// Both legal page URLs take their lang query value from this locale's two-letter ISO
		/// language name, so it must exist before SetAGBView runs.
		/// </summary>
		public cLocale Locale { get; set; }

		public async override Task InitializeAsync()
		{
			// Resetting through the setters also raises AllFieldsConfirmed, so bound controls
			// start out unconfirmed each time the view model initializes.
			AGBConfirmed = false;
			SensitiveDataProessingConfirmed = false;
            
			await base.InitializeAsync();
			// Created before SetAGBView, which reads it; for example, a de-DE setting yields
			// lang=de in the terms URL.
			Locale = new cLocale(Settings.Locale);            

			SetAGBView();
		}

		/// <summary>
		/// sets views for AGB confirmation
		/// web view loads AGB web site
		/// check boxes for user confirmation are set to visible
		/// </summary>
		private void SetAGBView()
		{
			UrlToLoad = $"https://legal-docs.example/terms?lang={Locale.CultureInfo.TwoLetterISOLanguageName}";
			IsAGBView = true;
		}

		#region ConfirmedCommand

		private MvxAsyncCommand moConfirmedCommand;
		public MvxAsyncCommand ConfirmedCommand
		{
			get
			{
				// Built on first read and cached, so every binding gets the same command instance.
				moConfirmedCommand = moConfirmedCommand ?? new MvxAsyncCommand(
				                                          CheckMvxCommand(Confirmed));

				return moConfirmedCommand;
			}
		}

		#endregion

		public void Close()
		{
			Close(this);
		}

		public cCreateCloudAccountTermsAndPrivacyViewModel(iUIDialogService poDialogService,
		                                                   iUISettingsService poSettingsService,
		                                                   iUIPatientService poUIPatientService,
		                                                   iUIOnlineAccountService poUIOnlineAccountService,
		                                                   iUIAppProfileService poUiAppProfileService)
		{
			// Starts true; only a non-blank WebViewError or a failed CreateAccount sets it to
			// false.
			NoErrorOccured = true;

			moUIOnlineAccountService = poUIOnlineAccountService;
			moDIalogService = poDialogService;
			moSettingsService = poSettingsService;
			moUIPatientService = poUIPatientService;
			mUiAppProfileService = poUiAppProfileService;
		}

		/// <summary>
		/// A non-blank WebViewError always disables confirmation; otherwise the current step's
		/// checkbox decides. For example, on the privacy step (IsAGBView false) with
		/// SensitiveDataProessingConfirmed true and no error, the result is true, whatever
		/// AGBConfirmed holds.
		/// </summary>
		public bool AllFieldsConfirmed
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(WebViewError))
				{
					return false;
				}

				if (IsAGBView && AGBConfirmed)
				{
					return true;
				}

				if (!IsAGBView && SensitiveDataProessingConfirmed)
				{
					return true;
				}
				return false;
			}
		}

		private cAccountCreationNavigationParameter Parameter { get; set; }

		/// <summary>
		/// Confirmed reads Email, Password, names, Country, ProfileId, PatientIt and IsSetup from
		/// this parameter, so Init must run before the second step.
		/// </summary>
		public void Init(cAccountCreationNavigationParameter poAccountCreationParameter)
		{
			Parameter = poAccountCreationParameter;
		}

		/// <summary>
		/// Each run advances one step, chosen by IsAGBView and the matching checkbox; if neither
		/// condition holds, nothing happens.
		/// </summary>
		private async Task Confirmed()
		{
			if (!NoErrorOccured)
			{
				await moDIalogService.ShowInfoMessageAsync(
				                                           MylifeTranslation
						                                           .Msg_GeneralErrorOccured);
				Close();
				return;
			}

			// Leaving the terms step: IsAGBView's setter does not raise AllFieldsConfirmed, so it
			// is raised here. AGBConfirmed stays true but no longer counts once IsAGBView is
			// false.
			if (IsAGBView && AGBConfirmed)
			{
				IsAGBView = false;
				IsPrivacyView = true;
				RaisePropertyChanged(() => AllFieldsConfirmed);
				UrlToLoad = $"https://legal-docs.example/privacy?lang={Locale.CultureInfo.TwoLetterISOLanguageName}";
			}
			else if (!IsAGBView && SensitiveDataProessingConfirmed)
			{                
                // The account language comes from the global locale setting, with "en-GB" as the
                // fallback, while Country comes from the navigation parameter.
                var lsCountry = await moSettingsService.GetGlobalSetting(GlobalSettings.String.Locale, "en-GB");
                var loAccount = new cNewAccountEntity
				{
					LoginName = Parameter.Email,
					Password = Parameter.Password,
					Country = Parameter.Country,
                    Firstname = Parameter.FirstName,
					Lastname = Parameter.LastName,
					Language =lsCountry,
					ProfileId = Guid.Parse(Parameter.ProfileId)
				};

				// Everything below runs only when this returns true; false leads to the error
				// branch that closes the view.
				var lbSuccessCreatingAccount = await moUIOnlineAccountService.CreateAccount(loAccount);

				if (lbSuccessCreatingAccount)
				{
					// The acceptance and account flags are written only after the server has
					// created the account.
					await moSettingsService.SetGlobalSetting(GlobalSettings.Bool.PrivacyAccepted2018, true);
					await moSettingsService.SetGlobalSetting(GlobalSettings.Bool.AccountCreated, true);                    
                    // Reports acceptance for every collected address, including this email. The
                    // next call repeats it for this email alone, and any exception from that call
                    // is swallowed so that account setup continues.
                    await SetPrivacyAccepted(Parameter.Email);
					try
					{
						await moUIOnlineAccountService.SetUsersAcceptedTerms2018(Parameter.Email);
					}
					catch
					{
					}
					// Stores the email as the LOGIN account store value for the profile;
					// Guid.Parse throws on a malformed ProfileId.
					await moSettingsService.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, Guid.Parse(Parameter.ProfileId), Parameter.Email);

					// The patient is loaded before the dialog because both navigation branches
					// need its stored data.
					var loPatientId = Guid.Parse(Parameter.PatientIt);
					var loPatient = await moUIPatientService.GetPatient(loPatientId);			        
					var lMsgCompleted = string.Format(MylifeTranslation.Msg_EmailActivationLinkSend, Parameter.Email);
					await moDIalogService.MessageDialogAsync(new cMessageDialogModel(
					                                                          lMsgCompleted,
					                                                          MessageDialogIcon
					                                                                  .Warning, 
					                                                          MylifeTranslation
					                                                                  .UI_OK,
					                                                          MessageButtonColor
					                                                                  .Green));

					// Setup path: personal settings are overwritten with the parameter's names and
					// email, and the stored birth date and gender are kept.
					if (Parameter.IsSetup)
					{
						// The birth date is copied only when present and stays null otherwise.
						DateTime? ldDateOfBirth = null;
						if (loPatient.DateOfBirthLocalDate != null)
						{
							var ldDate = (DateTime)loPatient.DateOfBirthLocalDate;
							ldDateOfBirth = ldDate;
						}

						await moUIPatientService.UpdatePersonalSettings(loPatientId,
						                                                Parameter.FirstName,
						                                                Parameter.LastName,
						                                                Parameter.Email,
						                                                ldDateOfBirth,														        
						                                                loPatient.Gender);
						await moSettingsService
								.SetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal,
								           Guid.Parse(Parameter.ProfileId),										         
								           Parameter
										          .Country);
						// Hands profile, patient and password to the general settings view to
						// continue setup.
						ShowViewModel<cSettingsGeneralViewModel>(new cSetupNavigationParameter(Parameter.ProfileId,
						                                                                       Parameter.PatientIt,
						                                                                       "",
						                                                                       Parameter.Password));
					}
					else
					{
                        // Outside setup, the stored patient data is kept and only an empty email
                        // address is filled with the new login.
                        if (string.IsNullOrWhiteSpace(loPatient.EmailAddress))
						{
							await moUIPatientService.UpdatePersonalSettings(loPatientId,
							                                                loPatient.FirstName,
							                                                loPatient.LastName,
							                                                Parameter.Email,
							                                                loPatient.DateOfBirthLocalDate,														        
							                                                loPatient.Gender);
						}
						// The patient is created online with the account password before
						// cLastValueViewModel becomes the root view.
						await moUIOnlineAccountService.CreatePatient(loPatientId, Parameter.Password);
						ShowViewModelAsRoot<cLastValueViewModel>();
					}
				}
				else
				{
					// On failure, both page flags and NoErrorOccured are cleared before closing,
					// so AllFieldsConfirmed falls back to the privacy-step checkbox.
					NoErrorOccured = false;
					IsPrivacyView = false;
					IsAGBView = false;
					Close();
				}
			}
		}

		/// <summary>
		/// Gathers addresses from all app profiles and patients through GetValidProfileMailsAsync,
		/// adds the given email if it is not empty, and makes one call only when the list is not
		/// empty. The given email can appear twice if a profile already holds it.
		/// </summary>
		private async Task SetPrivacyAccepted(string ptParameterMail)
		{
			var tUserMail = new List<string>();

			var tProfileMails = await mUiAppProfileService.GetAppProfilesAndPatients(true);
			if (tProfileMails.Count > 0)  
			{ 
				var tMailsFromProfiles = await GetValidProfileMailsAsync(moUIPatientService, tProfileMails);
				tUserMail.AddRange(tMailsFromProfiles);
			}

			if (!string.IsNullOrEmpty(ptParameterMail))
			{ 
				tUserMail.Add(ptParameterMail);
			}

			if (tUserMail.Count>0)
			{ 
				await moUIOnlineAccountService.SetUsersAcceptedTerms2018(tUserMail.ToArray());
			}
		}

		private bool mbIsPrivacyView;
		/// <summary>
		/// Set only by Confirmed; WebViewError uses it to choose the privacy message when the terms
		/// view is not shown.
		/// </summary>
		public bool IsPrivacyView
		{
			get { return mbIsPrivacyView; }
			set
			{
				mbIsPrivacyView = value;
				RaisePropertyChanged(() => IsPrivacyView);
			}
		}

		/// <summary>
		/// if WebViewErrored then for Privacy and AGB a error message is displayed,
		/// WebViewErrors could be e.g. if page could not be loaded
		/// </summary>
		private bool mbNoErrorOccured;
		public bool NoErrorOccured
		{
			get { return mbNoErrorOccured; }
			set
			{
				mbNoErrorOccured = value;
				RaisePropertyChanged(() => NoErrorOccured);
			}
		}

		private string mtError;
		/// <summary>
		/// A blank value is just stored; a non-blank one shows the message for the current page,
		/// then clears NoErrorOccured. If neither page flag is set, no dialog is shown, but
		/// NoErrorOccured is still cleared.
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
					NoErrorOccured = false;
				}
			}
		}

		/// <summary>
		/// Selects which page-load message Display shows.
		/// </summary>
		private enum enmDisplayErrorMessage
		{
			AGB,
			Privacy
		}

		/// <summary>
		/// Shows the matching warning and closes the view model once the dialog completes.
		/// </summary>
		private async Task Display(enmDisplayErrorMessage peError)
		{
			if (peError == enmDisplayErrorMessage.AGB)
			{
				await moDIalogService.MessageDialogAsync(new cMessageDialogModel(
				                                                          MylifeTranslation.UI_AGBCouldNotBeLoaded,
				                                                          MessageDialogIcon.Warning, 
				                                                          MylifeTranslation.UI_OK, 
				                                                          MessageButtonColor.Green));
			}
			else if (peError == enmDisplayErrorMessage.Privacy)
			{
				await moDIalogService.MessageDialogAsync(new cMessageDialogModel(
			             MylifeTranslation.UI_PrivacyCouldNotBeLoaded,
			             MessageDialogIcon.Warning, 
			             MylifeTranslation.UI_OK, 
			             MessageButtonColor.Green));

			}
			Close();
		}
	}
}
