/*
 * Provides a settings menu with five entries, each opening one settings view model through
 * ShowViewModel, plus a toolbar cancel that closes the menu. Each command is created on first
 * access and cached in its backing field, so every binding gets the same instance.
 */
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cSettingsLandingPageViewmodel : cViewModelBase
	{
		private MvxCommand moGeneralSettingsCommand;
		public MvxCommand GeneralSettingsCommand
		{
			get { return this.moGeneralSettingsCommand ?? (this.moGeneralSettingsCommand = new MvxCommand(this.NavigateToGeneralSettings)); }
		}
		private MvxCommand moPersonalDataCommand;
		public MvxCommand PersonalDataCommand
		{
			get { return this.moPersonalDataCommand ?? (this.moPersonalDataCommand = new MvxCommand(this.NavigateToPersonalDataSettings)); }
		}
		private MvxCommand moSuggestedBolusCalculatorCommand;
		public MvxCommand SuggestedBolusCalculatorCommand
		{
			get { return this.moSuggestedBolusCalculatorCommand ?? (this.moSuggestedBolusCalculatorCommand = new MvxCommand(this.NavigateToSuggestedBolusCalculator)); }
		}
		private MvxCommand moTherapySettingsCommand;
		public MvxCommand TherapySettingsCommand
		{
			get { return this.moTherapySettingsCommand ?? (this.moTherapySettingsCommand = new MvxCommand(this.NavigateToTherapySettings)); }
		}
		private MvxCommand moDevicesManagementCommand;
		public MvxCommand DevicesManagementCommand
		{
			get { return this.moDevicesManagementCommand ?? (this.moDevicesManagementCommand = new MvxCommand(this.NavigateToDevicesManagement)); }
		}
		
		/// <summary>
		/// No navigation parameter is passed here. This differs from the setup flow in
		/// cSettingsGeneralViewModel, which passes a cSetupNavigationParameter to the next step.
		/// </summary>
		private void NavigateToDevicesManagement()
		{
			ShowViewModel<cSettingsDeviceManagementViewModel>();
		}
		private void NavigateToTherapySettings()
		{
			ShowViewModel<cSettingsTherapyViewModel>();
		}

		private void NavigateToPersonalDataSettings()
		{
			ShowViewModel<cSettingsPersonalDataViewModel>();
		}

		private void NavigateToGeneralSettings()
		{
			ShowViewModel<cSettingsGeneralViewModel>();
		}

		private void NavigateToSuggestedBolusCalculator()
		{
			ShowViewModel<cSettingsSuggestedBolusCalculatorViewModel>();
		}


		
		private MvxCommand moToolbarCancelCommand;
		public MvxCommand ToolbarCancelCommand
		{
			get { return this.moToolbarCancelCommand ?? (this.moToolbarCancelCommand = new MvxCommand(this.CancelClick)); }
		}

		/// <summary>
		/// The menu closes directly because it holds no edits that would need confirming.
		/// </summary>
		private void CancelClick()
		{
			this.Close(this);
		}
	}
}
