/*
 * Lets the user choose a display language and blood glucose unit, either from the settings menu or
 * as one step of initial setup. InitializeAsync loads both option lists and the current choices
 * from Settings and keeps the starting locale. The two selection setters clear a shared saved flag
 * when a value really changes. Confirming saves both choices and applies the language, then leaves
 * the view or moves on to the personal data step. Cancelling asks before discarding unsaved
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cSettingsGeneralViewModel : cSetupViewModelBase
	{
		private iUIResourceService moResourceService;
		private iUIDialogService moDialogService;
		private iUIOnlineAccountService moUISyncService;
		private iUISettingsService moUISettingsService;
		public iSharedDataService SharedData { get; private set; }

		private List<cLocale> moLanguages;
		/// <summary>
		/// Holds the locale in effect when InitializeAsync ran. On confirm its culture name is
		/// compared with the new choice to decide how to leave the view.
		/// </summary>
		private cLocale moLanguageBAckup;
		private cLocale moSelectedLanguage;
		public List<cLocale> Languages
		{
			get { return this.moLanguages; }
			set { this.SetProperty(ref this.moLanguages, value); }
		}
		public cLocale SelectedLanguage
		{
			get { return this.moSelectedLanguage; }
			set
			{
				if (this.moSelectedLanguage != value)
				{
					// The first assignment, made while the old value is still null, does not count
					// as a user change.
					if (moSelectedLanguage != null)
						this.mbAlreadySaved = false;
				}
				this.SetProperty(ref this.moSelectedLanguage, value);
			}
		}


		private List<cBGUnit> moBGUnits;
		public List<cBGUnit> BGUnits
		{
			get { return this.moBGUnits; }
		}

		private cBGUnit moSelectedBGUnit;
		public cBGUnit SelectedBGUnit
		{
			get { return this.moSelectedBGUnit; }
			set
			{
				// Only a switch to a different unit marks the view as changed. A null on either
				// side, or the same unit again, leaves the flag as it is.
				if (value != null && moSelectedBGUnit != null&&moSelectedBGUnit.BloodGlucoseUnit!=value.BloodGlucoseUnit)
					this.mbAlreadySaved = false;
				this.SetProperty(ref this.moSelectedBGUnit, value);
			}
		}
		/// <summary>
		/// Starts true and is cleared by either selection setter. InitializeAsync and ConfirmClick
		/// set it back to true, and CancelClick reads it to decide whether to ask before closing.
		/// </summary>
		private bool mbAlreadySaved = true;

		public string Title
		{
			get { return MylifeTranslation.UI_GeneralSettings; }
		}


		public cSettingsGeneralViewModel(iUIDialogService poDialogService, iUIOnlineAccountService poUISyncService, iUISettingsService poUISettingsService, iUIResourceService poResourceService, iSharedDataService sharedData)
		{
			this.moDialogService = poDialogService;
			this.moUISyncService = poUISyncService;
			this.moUISettingsService = poUISettingsService;
			this.moResourceService = poResourceService;
			this.SharedData = sharedData;
		}


		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();

			// These fields are set directly rather than through the setters, so loading the stored
			// values does not clear mbAlreadySaved.
			moBGUnits = cMisc.GetEnumValues<eBloodGlucoseUnit>().Select(loUnit => new cBGUnit(loUnit)).ToList();
			moSelectedBGUnit = new cBGUnit(Settings.BloodGlucoseUnit);

			moLanguages = cCommon.SUPPORTED_LOCALES.Select(ltLang => new cLocale(ltLang)).ToList();
			moSelectedLanguage = new cLocale(Settings.Locale);
			moLanguageBAckup = new cLocale(Settings.Locale);

			this.RaiseAllPropertiesChanged();
			// The flag is reset after the change notifications are raised, so setter calls made
			// while bindings refresh do not leave the view marked as changed.
			mbAlreadySaved = true;
		}

		#region Commands
		private MvxAsyncCommand moToolbarConfirmCommand;
		public MvxAsyncCommand ToolbarConfirmCommand
		{
			get { return this.moToolbarConfirmCommand ?? (this.moToolbarConfirmCommand = new MvxAsyncCommand(this.CheckMvxCommand(this.ConfirmClick))); }
		}

		private async Task ConfirmClick()
		{
			// This is set before the awaits, so a cancel issued while saving closes without
			// asking.
			mbAlreadySaved = true;
			// save settings
			await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.Locale, SelectedLanguage.Name);
			await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Integer.BloodGlucoseUnit, (int)SelectedBGUnit.BloodGlucoseUnit);

			Settings.Locale = SelectedLanguage.Name;
			SetLanguage(SelectedLanguage.Name, Settings.DecimalFormatProvider);
			SharedData.ReInitialization();
			Settings.BloodGlucoseUnit = SelectedBGUnit.BloodGlucoseUnit;

			if (!IsSetupMode)
			{
				moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSaved, ToastDuration.Short);

				// If the culture changed since InitializeAsync, the back stack is cleared instead
				// of only closing this view.
				if (!moLanguageBAckup.CultureInfo.Name.Equals(moSelectedLanguage.CultureInfo.Name))
					moResourceService.ClearBackStackAndNavigateToLastValues();
				else
					CancelView(true);
			}
			else
			{
				// In setup mode the flow goes on to the personal data step and passes the same
				// navigation parameter along.
				ShowViewModel<cSettingsPersonalDataViewModel>(new cSetupNavigationParameter(Parameter));
			}
			Messenger.Publish(new cGeneralSettingsChangedMessage(this, Settings));
		}

		private MvxCommand moToolbarCancelCommand;
		public MvxCommand ToolbarCancelCommand
		{
			get { return this.moToolbarCancelCommand ?? (this.moToolbarCancelCommand = new MvxCommand(this.CancelClick)); }
		}

		private void CancelClick()
		{
			if (!mbAlreadySaved)
			{
				// CancelView is the dialog's callback, and it closes the view only when it is
				// passed true.
				moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
			}
			else
				CancelView(true);

		}
		private void CancelView(bool pbLeaveViewNow)
		{
			if (pbLeaveViewNow)
				Close(this);
		}
		#endregion

	}
}
