/*
 * Shows the terms page in a web view and lets the user accept them. InitializeAsync sets the page
 * and takes the locale from settings. A non-empty error reported through WebViewError switches the
 * locale to en-GB; if the locale is already English, it disables acceptance and shows a critical
 * dialog. Confirming with the box ticked stores the acceptance and setup flags, then moves to
 * setup selection.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Platform;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cTermsAndConditionsViewModel : cViewModelBase
    {
        iUISettingsService moSettingsService;

        private string mtUrlToLoad;

        string mtError;

        private bool mbAGBConfirmed;
        private bool mbAGBEnabled;

        private cLocale moLocale;
        public cTermsAndConditionsViewModel(iUISettingsService poSettingsService)
        {
            moSettingsService = poSettingsService;
        }

        public string UrlToLoad
        {
            get { return mtUrlToLoad; }
            set
            {
                mtUrlToLoad = value;
                RaisePropertyChanged(nameof(UrlToLoad));
            }
        }

        public string WebViewError
        {
            get { return mtError; }
            set
            {
                mtError = value;

                // Empty or whitespace values only store the text. No change notification is raised
                // here, and setting the same non-empty error again repeats the handling.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    AnErrorOccured();
                }
            }
        }
        public bool AGBConfirmed {
            get { return mbAGBConfirmed; }
            set
            {
                mbAGBConfirmed = value;
                RaisePropertyChanged(nameof(AGBConfirmed));
            }
        }

        public bool AGBEnabled {
            get
            {
                return mbAGBEnabled;
            }
            set
            {
                mbAGBEnabled = value;
                RaisePropertyChanged(nameof(AGBEnabled));
            }
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            AGBEnabled = true;
            UrlToLoad = "terms.html";
            Locale = new cLocale(Settings.Locale);
        }

        public cLocale Locale
        {
            get{ return moLocale;}
            set{
                moLocale = value;
                RaisePropertyChanged(nameof(Locale));
            }
        }

        private void AnErrorOccured()
        {
            // Example: a "de-DE" locale fails and switches to "en-GB"; a further error then sees
            // "en", sets AGBEnabled false and shows the dialog.
            if (Locale.CultureInfo.TwoLetterISOLanguageName.ToLower().Equals("en"))
            {
                AGBEnabled = false;
                ShowCriticalDialog();
            }
            else
            {
                Locale = new cLocale("en-GB");
            }
        }

        private MvxAsyncCommand moConfirmedCommand;
        public MvxAsyncCommand ConfirmedCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always get the same
                // command instance.
                var oCleanupOutput = moConfirmedCommand ?? (this.moConfirmedCommand = new MvxAsyncCommand(this.CheckMvxCommand(Confirmed)));
                return oCleanupOutput;
            }
        }

        public async Task Confirmed()
        {
            // Nothing happens while the box is unticked, so the command can run without effect.
            if(AGBConfirmed)
            {
                // The three settings are awaited in order, so all of them are written before
                // cSetupSelectionViewModel is shown.
                await moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TermsAccepted, AGBConfirmed);
                await moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.FirstLaunch, true);

                await moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.IsSetupAlreadyRunning, false);
                ShowViewModel<cSetupSelectionViewModel>();
            }
        }
    }
}
