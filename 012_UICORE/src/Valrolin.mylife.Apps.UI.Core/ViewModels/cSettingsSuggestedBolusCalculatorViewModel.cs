/*
 * Lets the user edit one patient's suggested-bolus-calculator settings, both as the last step of
 * the setup wizard and later from settings. InitializeAsync loads the stored settings and records
 * which of the three target lists already have entries. Only on its first run does it fill the
 * spinner lists and selections and mark the screen as saved. The selection setters clear that
 * saved mark once an existing choice changes, and CancelClick reads it to decide whether to ask
 * before leaving. ConfirmClick validates and hands off to SaveData, which writes the record back
 * and either closes the screen or finishes setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsSuggestedBolusCalculatorViewModel : cSetupViewModelBase
    {
        /// <summary>
        /// Service references handed in by the constructor and kept for the lifetime of the view
        /// model.
        /// </summary>
        iUIBolusCalcService moUIBolusCalcService;
        iUIDialogService moDialogService;
        iUISettingsService moUISettingsService;
        iUIAppProfileService moAppProfileService;
        IMvxMessenger moMessenger;
        iUIResourceService moResourceService;
        iUIPatientService moPatientService;
        iUIOnlineAccountService moUIOnlineAccountService;

        /// <summary>
        /// Set true after the first load and at the start of each confirm; set false only by the
        /// three selection setters. CancelClick prompts before closing only while it is false.
        /// </summary>
        bool mbIsAlreadSaved;

        bool mbUseBolusCalculator;
        public bool UseBolusCalculator
        {
            get
            {
                return mbUseBolusCalculator;
            }
            set
            {
                mbUseBolusCalculator = value;
                RaisePropertyChanged(() => UseBolusCalculator);

                // The disclaimer appears every time the property is set to true through this
                // setter. The initial load writes the field directly, so it does not show the
                // warning.
                if (mbUseBolusCalculator)
                    moDialogService.ShowWarningMessage(MylifeTranslation.Msg_BolusCalcDisclaimer);
            }
        }

        List<cDecimalSpinnerModel> mcolInsulinDurations;
        public List<cDecimalSpinnerModel> InsulinDurations
        {
            get
            {
                return mcolInsulinDurations;
            }
            set
            {
                mcolInsulinDurations = value;
                RaisePropertyChanged(() => InsulinDurations);
            }
        }

        cBolusSpinnerModel moMaxBolusSelectedIndex;
        public cBolusSpinnerModel MaxBolusSelectedIndex
        {
            get => moMaxBolusSelectedIndex;
            set
            {
                // The mark is cleared only when a non-null selection is replaced, so the first
                // assignment from null during loading is not treated as a user change.
                if (moMaxBolusSelectedIndex != value)
                {
                    if (this.moMaxBolusSelectedIndex != null)
                        this.mbIsAlreadSaved = false;
                }

                SetProperty(ref this.moMaxBolusSelectedIndex, value);
            }
        }

        cBGSpinnerModel moSelectedMinBGMgDl;
        public cBGSpinnerModel MinBGSelectedIndex
        {
            get => moSelectedMinBGMgDl;
            set
            {
                if (moSelectedMinBGMgDl != value)
                {
                    if (this.moSelectedMinBGMgDl != null)
                        this.mbIsAlreadSaved = false;
                }

                SetProperty(ref this.moSelectedMinBGMgDl, value);
            }
        }

        /// <summary>
        /// The three flags are set in InitializeAsync when the matching stored list is non-empty.
        /// ConfirmClick refuses to save unless all three are true.
        /// </summary>
        bool mbTargetBGsSet;
        public bool TargetBGsSet
        {
            get => mbTargetBGsSet;
            set
            {
                SetProperty(ref this.mbTargetBGsSet, value);
            }
        }

        bool mbTargetCFsSet;
        public bool TargetCFsSet
        {
            get => mbTargetCFsSet; set
            {
                SetProperty(ref this.mbTargetCFsSet, value);
            }
        }

        bool mbTargetICRatioSet;
        public bool TargetICRatioSet
        {
            get => mbTargetICRatioSet; set
            {
                SetProperty(ref this.mbTargetICRatioSet, value);
            }
        }

        /// <summary>
        /// The three option lists are replaced as a whole by the Set* methods without a change
        /// notification of their own. The view learns about them through RaiseAllPropertiesChanged
        /// in InitializeAsync.
        /// </summary>
        List<cBGSpinnerModel> mcolMinBGValues;
        public List<cBGSpinnerModel> MinBGValues
        {
            get
            {
                return mcolMinBGValues;
            }
        }

        List<cBolusSpinnerModel> mcolMaxBolusValues;
        public List<cBolusSpinnerModel> MaxBolusValues
        {
            get
            {
                return mcolMaxBolusValues;
            }
        }

        List<cInsulinDurationSpinner> mcolInsulinDurationValues = new List<cInsulinDurationSpinner>();
        public List<cInsulinDurationSpinner> InsulinDurationValues
        {
            get
            {
                return mcolInsulinDurationValues;
            }
        }

        cInsulinDurationSpinner moSelectedInsulinDuration;
        public cInsulinDurationSpinner SelectedInsulinDuration
        {
            get => moSelectedInsulinDuration;
            set
            {
                if (moSelectedInsulinDuration != value)
                {
                    if (this.moSelectedInsulinDuration != null)
                        this.mbIsAlreadSaved = false;
                }
                this.SetProperty(ref this.moSelectedInsulinDuration, value);
            }
        }

        /// <summary>
        /// Stays false until the first InitializeAsync finishes. Any later call refreshes only the
        /// target flags, so the spinner selections the user has not saved yet are kept.
        /// </summary>
        bool mbNavigateBack = false;

        /// <summary>
        /// Id of the loaded settings record, passed as piBolusCalcSettingId to each of the three
        /// target-list screens.
        /// </summary>
        int miBolusCalcSettingId;

        public cSettingsSuggestedBolusCalculatorViewModel(iUIDialogService poDialogService, iUIBolusCalcService poUIBolusCalcService, iUISettingsService poUISettingsService, iUIAppProfileService poAppProfileService, IMvxMessenger poMessenger, iUIResourceService poResourceService, iUIPatientService poPatientService, iUIOnlineAccountService poUIOnlineAccountService)
        {
            this.moDialogService = poDialogService;
            this.moUIBolusCalcService = poUIBolusCalcService;
            this.moUISettingsService = poUISettingsService;
            this.moAppProfileService = poAppProfileService;
            this.moMessenger = poMessenger;
            this.moResourceService = poResourceService;
            this.moPatientService = poPatientService;
            this.moUIOnlineAccountService = poUIOnlineAccountService;
        }

        public string Title
        {
            get { return MylifeTranslation.UI_SuggestedBolusCalcSettings; }
        }

        public async override Task InitializeAsync()
        {
            await base.InitializeAsync();

            Guid loPatientId;
            // In setup mode the patient comes from the setup ids; otherwise it is the last
            // selected patient in Settings. The same choice is repeated in ConfirmClick and
            // SaveData.
            if (this.IsSetupMode)
            {
                loPatientId = this.moSetupPatientId;
                Guid loAppProfileId = this.moSetupAppProfileId;
            }
            else
            {
                loPatientId = this.Settings.LastSelectedPatient;
                Guid loAppProfileId = this.Settings.LastSelectedAppProfile;
            }

            var loBolusCalcSettingsResult = await this.moUIBolusCalcService.GetBolusCalcSettings(loPatientId);
            var loBolusCalcSettings = loBolusCalcSettingsResult as cBolusCalcSettings;
            // The flags are reset before they are re-evaluated, so a list that is now empty turns
            // its flag back off on a repeated initialization.
            this.TargetBGsSet = false;
            this.TargetCFsSet = false;
            this.TargetICRatioSet = false;

            this.miBolusCalcSettingId = loBolusCalcSettings.Id.Value;

            if (loBolusCalcSettings.TargetBGList != null && loBolusCalcSettings.TargetBGList.Any())
                this.TargetBGsSet = true;

            if (loBolusCalcSettings.CorrectionFactorList != null && loBolusCalcSettings.CorrectionFactorList.Any())
                this.TargetCFsSet = true;

            if (loBolusCalcSettings.ICRatioList != null && loBolusCalcSettings.ICRatioList.Any())
                this.TargetICRatioSet = true;

            // The option lists and selections are built only on the first run.
            if (!this.mbNavigateBack)
            {
                this.mbUseBolusCalculator = loBolusCalcSettings.UseSuggestedBolus;

                this.SetMinBGValues(loBolusCalcSettings.MinimumBGForCalculationInMgPerDL);

                this.SetMaxBolusValues(loBolusCalcSettings.MaxBolusInU);

                this.SetInsulinDurationValues(loBolusCalcSettings.DurationOfInsulinActivityInMinutes);

                // Needed because the preceding calls wrote several backing fields directly,
                // bypassing their setters and notifications.
                this.RaiseAllPropertiesChanged();
                // Marks the freshly loaded values as saved, so leaving without edits does not
                // prompt.
                this.mbIsAlreadSaved = true;
                this.mbNavigateBack = true;
            }
        }

        MvxAsyncCommand moToolbarConfirmCommand;
        public MvxAsyncCommand ToolbarConfirmCommand
        {
            get
            {
                moToolbarConfirmCommand = moToolbarConfirmCommand ?? new MvxAsyncCommand(CheckMvxCommand(async () => await ConfirmClick()));
                return moToolbarConfirmCommand;
            }
        }

        private async Task ConfirmClick()
        {
            string lsErrMsg = "";
            bool lbSaveValues = true;
            // This is set before validation. After any confirm attempt, even one stopped by a
            // message below, cancelling closes without the exit prompt until a selection changes
            // again.
            this.mbIsAlreadSaved = true;

            Guid loPatientId;
            if (this.IsSetupMode)
            {
                loPatientId = this.moSetupPatientId;
                Guid loAppProfileId = this.moSetupAppProfileId;
            }
            else
            {
                loPatientId = this.Settings.LastSelectedPatient;
                Guid loAppProfileId = this.Settings.LastSelectedAppProfile;
            }


            var loBolusCalcSettingsResult = await this.moUIBolusCalcService.GetBolusCalcSettings(loPatientId);

            // The empty first entry that SetMinBGValues inserts when nothing is stored is built
            // from null. Leaving it selected reports Err_MinBGValueEmpty here.
            decimal? ldMinBGValue = this.MinBGSelectedIndex.Value;
            if (ldMinBGValue == null)
            {
                lbSaveValues = false;
                lsErrMsg += MylifeTranslation.Err_MinBGValueEmpty;
            }

            // The null-conditional also covers a missing selection. The first entry of
            // InsulinDurationValues is built from null.
            if (this.moSelectedInsulinDuration?.Value == null)
            {
                lbSaveValues = false;
                // Both messages are joined with a newline, so the two errors appear together in
                // one dialog.
                if (!string.IsNullOrEmpty(lsErrMsg))
                    lsErrMsg += Environment.NewLine;

                lsErrMsg += MylifeTranslation.UI_ERRInsulinDuration;
            }

            if (!lbSaveValues)
            {
                this.moDialogService.ShowInfoMessage(lsErrMsg);
                return;
            }

            // Each of the three target lists must have had entries at the last InitializeAsync.
            // Otherwise nothing is saved and the screen stays open.
            if (!this.TargetBGsSet ||
                !this.TargetCFsSet ||
                !this.TargetICRatioSet)
            {
                this.moDialogService.ShowInfoMessage(MylifeTranslation.ERR_TargetSlotsNotSet);
                return;
            }

            // When enabled, the use flag is cleared for all patients through the service before
            // this patient's record is saved with it set.
            if (this.UseBolusCalculator)
                await this.moUIBolusCalcService.SetUseBolusCalcToFalseForAllPatients();

            // A duration below 180 minutes, such as 120 or 150 from the spinner, shows a warning
            // dialog first. Saving then follows the same way as for longer durations.
            if (this.moSelectedInsulinDuration.ValueInMin < 180)
            {
                bool lbContinue = await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_Warning_Insulin_Duration_Short, MessageDialogIcon.Warning, MylifeTranslation.UI_OK, MessageButtonColor.Red));

                await this.SaveData();
                return;
            }
            await this.SaveData();
        }

        /// <summary>
        /// Reads the stored record again instead of reusing the loaded copy, so target lists edited
        /// on the sub-screens are kept. Only the four fields below are overwritten. If no record
        /// exists, a new one is created for the patient.
        /// </summary>
        private async Task SaveData()
        {
            Guid loPatientId;
            if (this.IsSetupMode)
            {
                loPatientId = this.moSetupPatientId;
                Guid loAppProfileId = this.moSetupAppProfileId;
            }
            else
            {
                loPatientId = this.Settings.LastSelectedPatient;
                Guid loAppProfileId = this.Settings.LastSelectedAppProfile;
            }

            var loBolusCalcSettingsResult = await this.moUIBolusCalcService.GetBolusCalcSettings(loPatientId);
            var loBolusCalcSettings = loBolusCalcSettingsResult as cBolusCalcSettings;

            if (loBolusCalcSettings == null)
            {
                loBolusCalcSettings = new cBolusCalcSettings();
                loBolusCalcSettings.PatientId = loPatientId;
            }

            loBolusCalcSettings.DurationOfInsulinActivityInMinutes = this.SelectedInsulinDuration?.ValueInMin;
            // An empty max bolus or minimum BG selection is stored as 0.
            loBolusCalcSettings.MaxBolusInU = this.MaxBolusSelectedIndex?.ValueInUnits ?? 0;
            loBolusCalcSettings.MinimumBGForCalculationInMgPerDL = this.MinBGSelectedIndex?.ValueInMgDl ?? 0;
            loBolusCalcSettings.UseSuggestedBolus = this.UseBolusCalculator;

            await this.moUIBolusCalcService.SetBolusCalcSettings(loBolusCalcSettings);

            // Outside setup the user sees a toast and the screen closes. In setup the wizard is
            // completed, several dialogs are shown, and the app then switches to the new profile.
            if (!this.IsSetupMode)
            {
                this.moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSaved, ToastDuration.Short);
                this.CancelView(true);
            }
            else
            {
                bool lbSetSetupWizardCompleted = await this.moAppProfileService.SetSetupWizardCompleted(this.moSetupAppProfileId, this.moSetupPatientId);

                // Shown only when setup ends with the calculator switched off.
                if (!this.UseBolusCalculator)
                    await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_SetupBolusCalcNotActivated, MessageDialogIcon.Info, MylifeTranslation.UI_OK, MessageButtonColor.Grey));

                //As the Online Account is not always activated during initial setup we have to make sure to create the patient in the cloud if the online account was activated for this patient.
                await this.moUIOnlineAccountService.CreatePatient(loPatientId, this.Parameter.AccountCreationPassword);

                await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.UI_SetupCompleted, MessageDialogIcon.Info, MylifeTranslation.UI_OK, MessageButtonColor.Red));

                // Storing the profile in the global setting and in Settings makes later runs
                // outside setup use this profile and patient.
                await this.moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, this.moSetupAppProfileId.ToString());

                this.Settings.LastSelectedAppProfile = this.moSetupAppProfileId;
                this.Settings.LastSelectedPatient = this.moSetupPatientId;

                var loAppProfiles = await moAppProfileService.GetAppProfileAndPatient(this.moSetupAppProfileId);

                // Other view models receive the newly set up profile through the messenger, built
                // from the first entry returned for the setup profile id.
                moMessenger.Publish(new cSelectedProfileMessage(this, new cProfile(loAppProfiles.First(), true)));

                moUIOnlineAccountService.ResumeAllSyncs();

                var loAllProfiles = await moAppProfileService.GetAppProfilesAndPatients(true);

                // With more than one profile present, the back stack is cleared and the
                // last-values screen is shown. A first and only profile goes on to the tutorial.
                if (loAllProfiles.Count > 1)
                    this.moResourceService.ClearBackStackAndNavigateToLastValues();
                else
                    ShowViewModel<cTutorialViewModel>();
            }
        }

        MvxCommand moToolbarCancelCommand;
        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                moToolbarCancelCommand = moToolbarCancelCommand ?? new MvxCommand(CancelClick);
                return moToolbarCancelCommand;
            }
        }

        MvxCommand moNavigateToTargetBloodGlucoseSettingsCommand;
        public MvxCommand NavigateToTargetBloodGlucoseSettingsCommand
        {
            get
            {
                this.moNavigateToTargetBloodGlucoseSettingsCommand = this.moNavigateToTargetBloodGlucoseSettingsCommand ?? new MvxCommand(NavigateToTargetBloodGlucoseSettings);
                return this.moNavigateToTargetBloodGlucoseSettingsCommand;
            }
        }

        MvxCommand moNavigateToTargetCorrectionFactorSettingsCommand;
        public MvxCommand NavigateToTargetCorrectionFactorSettingsCommand
        {
            get
            {
                this.moNavigateToTargetCorrectionFactorSettingsCommand = this.moNavigateToTargetCorrectionFactorSettingsCommand ?? new MvxCommand(NavigateToTargetCorrectionFactorSettings);
                return this.moNavigateToTargetCorrectionFactorSettingsCommand;
            }
        }

        private void NavigateToTargetCorrectionFactorSettings()
        {
            // Opens the correction factor list for the same settings record, using the stored id.
            this.ShowViewModel<cSettingsTargetCorrectionFactorViewModel>(new
            {
                piBolusCalcSettingId = this.miBolusCalcSettingId
            });
        }

        MvxCommand moNavigateToTargetICRatioSettingsCommand;
        public MvxCommand NavigateToTargetICRatioSettingsCommand
        {
            get
            {
                this.moNavigateToTargetICRatioSettingsCommand = this.moNavigateToTargetICRatioSettingsCommand ?? new MvxCommand(NavigateToTargetICRatioSettings);
                return this.moNavigateToTargetICRatioSettingsCommand;
            }
        }

        private void NavigateToTargetICRatioSettings()
        {
            // Opens the insulin-to-carb ratio list, passing the same settings id.
            this.ShowViewModel<cSettingsTargetICRatioViewModel>(new
            {
                piBolusCalcSettingId = this.miBolusCalcSettingId
            });
        }

        private void SetMinBGValues(decimal pdValueMgDl)
        {
            // Builds the minimum BG options from the helper using these range parameters and the
            // units in Settings.
            List<cBGSpinnerModel> loSpinnerModels = cBGSpinnerModel.CreateBGSpinnerModelList(this.Settings, 2.8m, 4.4m, 0.1m, 50, 80, 1);

            // A stored 0 counts as no value. An empty entry is put at the top and selected, so
            // ConfirmClick rejects the save until the user picks a real value.
            if (pdValueMgDl == 0) //Empty value has to be added
            {
                loSpinnerModels.Insert(0, new cBGSpinnerModel(null, this.Settings));
                // Goes through the property setter. On the first load the previous selection is
                // null, so the saved mark is not touched.
                this.MinBGSelectedIndex = loSpinnerModels.First();
            }
            else
            {
                // Otherwise the selection comes from cMisc.SelectNearest over the mg/dL values of
                // the options.
                this.MinBGSelectedIndex = cMisc.SelectNearest(loSpinnerModels, loE => loE.ValueInMgDl, pdValueMgDl, 1);
            }

            this.mcolMinBGValues = loSpinnerModels;
        }

        private void SetInsulinDurationValues(int? piValue)
        {
            int liDefaultValue = 30;

            List<cInsulinDurationSpinner> loValues = new List<cInsulinDurationSpinner>();
            // The list is one empty entry followed by 120 to 480 minutes in steps of 30 (120, 150,
            // …, 480), which makes 13 durations and 14 entries in total.
            loValues.Add(new cInsulinDurationSpinner(null));

            for (int i = 120; i <= 480; i += 30)
            {
                loValues.Add(new cInsulinDurationSpinner(i));
            }

            this.mcolInsulinDurationValues = loValues;
            // A stored duration is converted to a nullable decimal for the lookup, and a missing
            // one is passed as null. The backing field is set directly, so no notification fires
            // here.
            this.moSelectedInsulinDuration = cMisc.SelectNearest(loValues, loE => loE.Value, piValue.HasValue ? (decimal?)(int?)piValue.Value : null, liDefaultValue);
        }

        private void SetMaxBolusValues(decimal pdBolusInU)
        {
            List<cBolusSpinnerModel> loSpinnerModels = new List<cBolusSpinnerModel>();
            // Decimal steps hit 30 exactly, giving 60 options from 0.5 to 30 units.
            for (decimal i = 0.5m; i <= 30; i += 0.5m)
            {
                loSpinnerModels.Add(new cBolusSpinnerModel(i));
            }

            this.mcolMaxBolusValues = loSpinnerModels;
            // The stored bolus is matched against ValueInUnits of the options. The field is set
            // directly, bypassing the setter and its saved-mark logic.
            this.moMaxBolusSelectedIndex = cMisc.SelectNearest(loSpinnerModels, loVal => loVal.ValueInUnits, (decimal?)pdBolusInU, 0.5m);
        }

        void CancelClick()
        {
            // With unsaved changes, the exit question gets CancelView as its callback. The view
            // closes only if that callback receives true.
            if (!this.mbIsAlreadSaved)
                this.moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
            else
                CancelView(true);
        }

        /// <summary>
        /// Closing is done only for true. Any other answer leaves the screen open.
        /// </summary>
        void CancelView(bool pbLeaveView)
        {
            if (pbLeaveView)
            {
                Close(this);
            }
        }

        /// <summary>
        /// Navigate to the target bloodglucose settings
        /// </summary>
        void NavigateToTargetBloodGlucoseSettings()
        {
            // Opens the target blood glucose list, passing the same settings id as the other two
            // target screens.
            this.ShowViewModel<cSettingsTargetBloodGlucoseViewModel>(new
            {
                piBolusCalcSettingId = this.miBolusCalcSettingId
            });
        }
    }
}
