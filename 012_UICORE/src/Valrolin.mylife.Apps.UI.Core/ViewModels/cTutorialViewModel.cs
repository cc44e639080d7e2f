/*
 * Holds the introduction tour, shown as pages of image, header and text. InitializeAsync fills
 * TutorialData with twelve pages and then calls the view's InitView callback. The view reports the
 * current page through SetPagesAvailable, which sets PagesAvailable to false only on the last
 * page. GoToLastValuesCommand does nothing while PagesAvailable is true; otherwise it stores that
 * the tutorial was displayed, clears the back stack and opens the last-values screen. Each method
 * catches its exceptions and passes them to WriteToLog, which stays null unless the view assigns
 * it.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cTutorialViewModel : cViewModelBase
    {
        iUISettingsService moSettingsService;
        iUIAppProfileService moAppProfileService;
        iUIResourceService moResourceService;

        private List<cTutorialDataModel> mTutorialData;
        /// <summary>
        /// Starts as true, so the finish command does nothing until the view reports the last page.
        /// </summary>
        bool mbPagesAvailable = true;

        private MvxAsyncCommand moGoToLastValuesCommand;

        /// <summary>
        /// Set by the view. Each catch block calls it with the method name and the exception, and
        /// errors are silently dropped while it is null.
        /// </summary>
        public Action<string, Exception> WriteToLog = null;

        public cTutorialViewModel(iUISettingsService poSettingsService, iUIAppProfileService poAppProfileService, iUIResourceService poResourceService)
        {
            moSettingsService = poSettingsService;
            moAppProfileService = poAppProfileService;
            moResourceService = poResourceService;
        }

        public Boolean PagesAvailable
        {
            get
            {
                return mbPagesAvailable;
            }
            set
            {
                mbPagesAvailable = value;
                // Raised on every assignment, even when the value has not changed.
                RaisePropertyChanged(() => PagesAvailable);
            }
        }

        public string Title
        {
            get { return MylifeTranslation.UI_IntroductionTour; }
        }

        /// <summary>
        /// Assigned by the view and invoked at the end of InitializeAsync, after TutorialData is
        /// set, so the view sees the filled list.
        /// </summary>
        public Action InitView { get; set; }

        public List<cTutorialDataModel> TutorialData
        {
            get { return mTutorialData; }
            set
            {
                // This is a reference comparison: assigning a new list raises TutorialData, but
                // adding to or removing from the current list raises nothing.
                if (mTutorialData != value)
                {
                    mTutorialData = value;
                    RaisePropertyChanged("TutorialData");
                }
            }
        }
        
        //< ----------- Initializing and setup methods ------------>
        #region init

        /// <summary>
        /// main initializations, called after Constructor through eventmanager
        /// </summary>
        public async override Task InitializeAsync()
        {
            try
            {
                // Base initialization is awaited first, and if it fails the page setup is skipped
                // and the error is only logged.
                await base.InitializeAsync();

                //----------- get locale
                var oLocale = new cLocale(Settings.Locale);
                //create strings

                TutorialData = new List<cTutorialDataModel>
                {
                    new cTutorialDataModel("Common/Tutorial/Walkthrough0_intro.gif", MylifeTranslation.UI_Tutorial, MylifeTranslation.UI_Tutorial_Introduction),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough1_Dashboard.gif", MylifeTranslation.UI_Tutorial_LastValuesHeader, MylifeTranslation.UI_Tutorial_LastValues),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough5_Bolusvorschlag-Rechner.gif", MylifeTranslation.UI_Tutorial_Boluscalculator_Header, MylifeTranslation.UI_Tutorial_Boluscalculator),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough6_Bolusvorschlag-Rechner2.gif", MylifeTranslation.UI_Tutorial_Boluscalculator_Header, MylifeTranslation.UI_Tutorial_Boluscalculator2),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough7_Bolusvorschlag-Rechner3.gif", MylifeTranslation.UI_Tutorial_Boluscalculator_Header, MylifeTranslation.UI_Tutorial_Boluscalculator3),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough8_Info.gif", MylifeTranslation.UI_Tutorial_Boluscalculator_Header, MylifeTranslation.UI_Tutorial_Boluscalculator4),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough9_Berechnung.gif", MylifeTranslation.UI_Tutorial_BolusCalcFormularHeader, MylifeTranslation.UI_Tutorial_BolusCalcFormular),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough2_Dashboard_Detail.gif", MylifeTranslation.UI_Tutorial_DataEntryHeader, MylifeTranslation.UI_Tutorial_DataEntry),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough3_Dateieingabe.gif", MylifeTranslation.UI_Tutorial_DataEntryHeader, MylifeTranslation.UI_Tutorial_DataEntry2),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough4_Dateieingabe_Detail.gif", MylifeTranslation.UI_Tutorial_DataEntryHeader, MylifeTranslation.UI_Tutorial_DataEntry3),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough10_Menu.gif", MylifeTranslation.UI_Tutorial_MenuHeader, MylifeTranslation.UI_Tutorial_Menu),
                    new cTutorialDataModel("Common/Tutorial/Walkthrough11_Menu.gif", MylifeTranslation.UI_Tutorial_MenuHeader, MylifeTranslation.UI_Tutorial_Menu2)
                };

                // Set back to true so that a rebuilt tour starts with the finish command disabled.
                PagesAvailable = true;
                //call MainView to create view and handle local settings
                InitView?.Invoke();
            }
            catch (Exception exc)
            {
                WriteToLog?.Invoke("InitializeAsync", exc);
                WriteToLog?.Invoke("InitializeAsync", exc);
            }
        }
        #endregion init

        #region Methods

        /// <summary>
        /// Sets the available pages (dots). Deactivated when last page reached or touch pan (inc / dec) event
        /// </summary>
        public void SetPagesAvailable(int piCurrentIndex)
        {
            try
            {
                // With twelve pages, index 10 gives true and index 11, the last page, gives false.
                // An empty list makes the bound -1, so index 0 gives false, and a null list throws
                // and is logged.
                if (piCurrentIndex < TutorialData.Count - 1)
                {
                    PagesAvailable = true;
                }
                else
                {
                    PagesAvailable = false;
                }
            }
            catch (Exception exc)
            {
                WriteToLog?.Invoke("SetPagesAvailable", exc);
            }
        }

        /// <summary>
        /// Adds the language two digit code to the file name
        /// </summary>
        private string GetPathWithLanguage(string ptImagePath, cLocale poLocal)
        {
            try
            {
                // Replaces a {0} placeholder in the path with the locale's two-letter language
                // code. A path with no placeholder comes back unchanged, and a format error
                // returns an empty string.
                return string.Format(ptImagePath, poLocal.CultureInfo.TwoLetterISOLanguageName);
            }
            catch (Exception exc)
            {
                WriteToLog?.Invoke("GetPathWithLanguage", exc);
                return "";
            }
        }
        #endregion Methods

        // ------------ Binding commands section
        #region GoToLastValues Command
        /// <summary>
        /// GoToLastValues
        /// </summary>
        public MvxAsyncCommand GoToLastValuesCommand
        {
            get
            { return moGoToLastValuesCommand ?? (moGoToLastValuesCommand = new MvxAsyncCommand(CheckMvxCommand(GoToLastValues))); }
        }
        private async Task GoToLastValues()
        {
            try
            {

                // Reads the field directly; true means the last page has not been reached, so the
                // tap is ignored.
                if (this.mbPagesAvailable)
                {
                    return;
                }

                //save setting
                await moSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TutorialDisplayed, true);

                moResourceService.ClearBackStackAndNavigateToLastValues();
            }
            catch (Exception exc)
            {
                if (WriteToLog != null)
                    WriteToLog("GoToLastValues", exc);
            }
        }
        #endregion GoToLastValues Command
    }
}
