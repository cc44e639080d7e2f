/*
 * Welcome screen whose single command sends the user on. It goes to the terms and conditions
 * screen when the global terms-accepted setting is false or missing, and otherwise to setup
 * selection.
 */
using Valrolin.mylife.Apps.Services.UIService;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSetupWelcomeViewModel : cViewModelBase
    {
        #region Fields

        private readonly iUIAppProfileService mUiAppProfileService;

        private readonly iUISettingsService moSettingsService;

        private MvxCommand moNavigateToSetupSelectionCommand;

        #endregion Fields

        #region Initialization
        public cSetupWelcomeViewModel(iUISettingsService poSettingsService, iUIAppProfileService pUiAppProfileService)
        {
            moSettingsService = poSettingsService;
            mUiAppProfileService = pUiAppProfileService;
        }
        #endregion Initialization


        #region Code
        public MvxCommand NavigateToSetupSelectionCommand
        {
            get { return moNavigateToSetupSelectionCommand ?? (moNavigateToSetupSelectionCommand = new MvxCommand(NavigateToSetupSelection)); }
        }

        /// <summary>
        /// The setting is read with false as its default, so a setting that was never stored sends
        /// the user to the terms screen first. No navigation parameters are passed to either
        /// screen.
        /// </summary>
        private async void NavigateToSetupSelection()
        {
            if (!await moSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TermsAccepted, false))
            {
                ShowViewModel<cTermsAndConditionsViewModel>();
            }
            else
            {
                ShowViewModel<cSetupSelectionViewModel>();
            }
        }
        #endregion Code
    }
}
