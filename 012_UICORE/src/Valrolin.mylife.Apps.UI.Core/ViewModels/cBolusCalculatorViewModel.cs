/*
 * Runs a bolus calculator screen. It turns the blood glucose and carbohydrate text the user types
 * into decimals, works out insulin on board (IoB), and asks the bolus calculation service for
 * correction, meal and total bolus amounts. Each InitializeAsync restores entries no older than 15
 * minutes and then fills IoB through SetIoB. IoB comes from a plain recalculation, from a pen
 * user's confirmed last bolus, or from a device readout in GetIoBGarvodor. CalculateBolus
 * validates the input, refreshes IoB, calls the service and shows its errors and warnings, and
 * only a successful result lets SaveValuesToLogbookClick write it. The flags mbNavigatedBack,
 * mbUserDoesNotWantToUseIoB, ResetCalculation and mbAlreadySet carry state between these calls and
 * decide which path each of them takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.Services.UIService.UIEventService;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// Most public property setters raise change notifications for binding, and the private
    /// BloodGlucose and Carbohydrates setters also stamp the entry time and update the
    /// calculate-button flags, so writing those properties has side effects that ResetValues
    /// deliberately avoids.
    /// </summary>
    public class cBolusCalculatorViewModel : cViewModelBase
    {
        /// <summary>
        /// Supplies a connection state together with the patient Guid it belongs to, and reports
        /// whether a fast bolus is already running. Both are checked before a device IoB value is
        /// used.
        /// </summary>
        private readonly iGarvoDorConnectionStateService moUIGarvoDorConnectionStateService;

        private const decimal mdMinBGInMgDl = (decimal)1;
        private const decimal mdMaxBGInMgDl = (decimal)600;

        private const decimal mdMinCarb = (decimal)0.1;
        private const decimal mdMaxCarb = (decimal)480;

        private iUIDialogService moDialogService;
        private decimal? moBloodGlucose;
        private iUIBolusCalcService moUIBolusCalcService;
        private iUIEventService moUIEventService;
        private cBolusCalcResult moBolusCalcResult;
        private iUIPatientService moPatientService;
        private iFormattingService moFormattingService;
        private iUISettingsService moUISettingsService;
        private iGarvodorImportService moGarvodorImportService;
        private iUIOnlineAccountService moUISyncService;
        private cPatientType moPatientType;
        private cLastValues moLastValues;
        /// <summary>
        /// Time of the last blood glucose entry, stamped by the BloodGlucose setter.
        /// InitializeAsync drops the entry once it is more than 15 minutes old.
        /// </summary>
        private DateTime? mdtDateOfBGValue;
        private DateTime? mdtDateOfBolusValue;
        private DateTime? mdtDateOfCarbsValue;
        private DateTime mdtTime;
        /// <summary>
        /// False until the first InitializeAsync completes, then true, so later initialisations
        /// only recalculate IoB and do not reload logged values. SetIoB and the decline path set it
        /// back to false so the next visit runs the full path again.
        /// </summary>
        private bool mbNavigatedBack;
        /// <summary>
        /// Once true, SetIoB returns at once for the rest of this view model's life; none of the
        /// code here sets it back to false.
        /// </summary>
        private bool mbUserDoesNotWantToUseIoB;
        /// <summary>
        /// Copy of mbNavigatedBack taken at the start of InitializeAsync, before that method
        /// changes it, and passed to SetIoB.
        /// </summary>
        private bool mbOnlyRecalculateIoB;
        /// <summary>
        /// Keeps the service's computed total so the info screen shows it even after the user
        /// adjusts SuggestedBolus with the plus and minus commands.
        /// </summary>
        private decimal? mdCalculatedSuggestedBolusBackUp;
        private eEntryTypes meBGEntryType;
        private eEntryTypes meCarbEntryType;
        /// <summary>
        /// Guards InitializeAsync against a second call starting while the first is still awaiting.
        /// </summary>
        private bool mbIsInitializing;
        private decimal? moCarbs;
        private bool mbIsPenUser;
        private string mtBloodGlucoseAsString;
        private string mtSuggestedBolus;
        private cBGUnitValueConverter moBGUnitValueCOnverter;
        private string mtCarbohydratesAsString;
        private bool mbWarningOccured;
        private string mtWarningText;
        private bool mbCanCalculateBolus;
        private decimal? mdCorrectionBolus;
        private decimal? mdMealBolus;
        private decimal? mdIoB;
        private decimal? mdSuggestedBolus;
        private bool mbResetCalculation;
        /// <summary>
        /// True while there is nothing unsaved. A successful calculation clears it; saving or
        /// resetting sets it again. It decides whether cancel asks for confirmation and whether
        /// saving does anything.
        /// </summary>
        private bool mbAlreadySet = true;
        private eNutritionUnit meNutritionUnit = eNutritionUnit.Carbohydrates;
        private eBloodGlucoseUnit meBloodGlucoseUnit = eBloodGlucoseUnit.BasedOnMolarity;
        private bool mbNoDataToCalculate = true;

        public cBolusCalculatorViewModel(iUIBolusCalcService poUIBolusCalcService,
                       iUIEventService poUIEventService,
                       iUIDialogService poDialogService,
                       iUIPatientService poPatientService,
                       iFormattingService poFormattingService,
                       iUISettingsService poUISettingsService,
                       iGarvodorImportService poGarvodorImportService,
                       iUIOnlineAccountService poUISyncService,
                       iGarvoDorConnectionStateService poUIGarvoDorConnectionStateService)
        {
            // Starts with the plain label; the SuggestedBolus setter later switches between this
            // label and the adjusted one.
            this.SuggestedBolusLabel = MylifeTranslation.UI_SuggestedBolus;
            this.Title = MylifeTranslation.BolusCalculator;

            this.moUIBolusCalcService = poUIBolusCalcService;
            this.moUIEventService = poUIEventService;
            this.moDialogService = poDialogService;
            this.moPatientService = poPatientService;
            this.moFormattingService = poFormattingService;
            this.moUISettingsService = poUISettingsService;
            this.moGarvodorImportService = poGarvodorImportService;
            this.moUISyncService = poUISyncService;
            this.moUIGarvoDorConnectionStateService = poUIGarvoDorConnectionStateService;
        }

        /// <summary>
        /// Always returns the same placeholder text.
        /// </summary>
        public string Hint { get { return "---"; } }
        public eEntryTypes BGEntryType { get { return this.meBGEntryType; } set { this.meBGEntryType = value; RaisePropertyChanged(() => this.BGEntryType); } }
        public eEntryTypes CarbEntryType { get { return this.meCarbEntryType; } set { this.meCarbEntryType = value; RaisePropertyChanged(() => this.CarbEntryType); } }

        /// <summary>
        /// Returns true when a new bolus may be calculated. Suggestions are checked in list order,
        /// and the first one made within the last 30 minutes triggers a question showing its total;
        /// the user's answer is returned directly. Example: a suggestion at 10:00 checked at 10:20
        /// gives 10:30 &gt; 10:20, so the user is asked; at 10:40 it no longer counts and the next
        /// suggestion is checked. An empty list returns true.
        /// </summary>
        private async Task<bool> DoCalculateNewBolus()
        {
            try
            {
                List<cBolusCalcSuggestion> loSuggestions = await this.moUIBolusCalcService.GetLastBolusCalcSuggestion(this.Settings.LastSelectedPatient);
                foreach (cBolusCalcSuggestion loSuggestion in loSuggestions)
                {
                    int lnMinutesLimit = 30;
                    DateTime ldDate = loSuggestion.DateTimeLocal;
                    // A suggestion timestamped in the future also passes this test.
                    if (ldDate.AddMinutes(lnMinutesLimit) > DateTime.Now)
                    {
                        bool lbIsCalculateNewBolus = await this.moDialogService.DoYouWantToCalculateNewBolusAsync(loSuggestion.TotalBolusInU);
                        return lbIsCalculateNewBolus;
                    }
                }
                return true;
            }
            // catch all exceptions
            catch (Exception loException)
            {
                // Any failure is logged and treated as permission to go on, so the calculation is
                // not blocked.
                await cLogger.LogException(this, loException);
                return true;
            }
        }

        /// <summary>
        /// Returns IoB from a device readout, or a sentinel. A decimal from CalculateIoB means the
        /// readout succeeded. Null means IoB is skipped, has failed or is not yet usable. Zero is
        /// returned when the view is being closed because of a cancel or a bolus already running.
        /// The caller stores the result straight into IoB.
        /// </summary>
        private async Task<decimal?> GetIoBGarvodor(cPatientType poPatientType)
        {
            bool lbReadoutSucceeded = false;
            eWantToReadoutGarvodorAction leReadoutAction;
            bool lbAutomaticSync;

            // Versions with automatic sync skip the question and are treated as if the user
            // answered YES.
            if (GarvoDorVersionWithAutomaticSync(poPatientType.GarvodorVersion))
            {
                leReadoutAction = eWantToReadoutGarvodorAction.YES;
                lbAutomaticSync = true;
            }
            else
            {
                leReadoutAction = await this.moDialogService.DoYouWantToReadoutGarvodorAsync();
                lbAutomaticSync = false;
            }

            // The connection state is read once here, so the GarvoDorV2 branch below works from
            // this snapshot and not from a fresh reading.
            eConnectionState leConnectionState = this.moUIGarvoDorConnectionStateService.GetConnectionState().Item1;

            if (leReadoutAction == eWantToReadoutGarvodorAction.YES)
            {
                try
                {
                    // GarvoDor_10 starts a readout at once. A failed readout turns IoB off for the
                    // session and, because the loop below is for GarvoDorV2 only, ends at the
                    // final return null.
                    if (this.moPatientType.GarvodorVersion == eGarvoDorVersion.GarvoDor_10)
                    {
                        lbReadoutSucceeded = await this.moGarvodorImportService.StartReading(this.Settings.LastSelectedPatient);
                        if (!lbReadoutSucceeded)
                        {
                            this.mbUserDoesNotWantToUseIoB = true;
                        }
                    }

                    // For GarvoDorV2 no readout is started here. Any connection state other than
                    // NotConnected counts as success.
                    if (this.moPatientType.GarvodorVersion == eGarvoDorVersion.GarvoDorV2)
                    {
                        if (leConnectionState != eConnectionState.NotConnected)
                        {
                            lbReadoutSucceeded = true;
                        }
                        else
                        {
                            lbReadoutSucceeded = false;
                        }
                    }

                    // Shows the not-connected dialog again and again until a Connect attempt reads
                    // successfully or the user picks skip or cancel; any other dialog result
                    // repeats the loop. The version is taken from the parameter here, while the
                    // branches above use the field.
                    while (!lbReadoutSucceeded && poPatientType.GarvodorVersion == eGarvoDorVersion.GarvoDorV2)
                    {
                        eGarvoDorConnectToBolusCalcResult leConnectResult = await this.moDialogService.GarvoDorNotConnectedToBolusCalcAsync();
                        if (leConnectResult == eGarvoDorConnectToBolusCalcResult.Connect)
                        {
                            lbReadoutSucceeded = await this.moGarvodorImportService.StartReading(this.Settings.LastSelectedPatient);
                        }
                        else if (leConnectResult == eGarvoDorConnectToBolusCalcResult.SkipConnect)
                        {
                            this.mbUserDoesNotWantToUseIoB = true;
                            return null;
                        }
                        else if (leConnectResult == eGarvoDorConnectToBolusCalcResult.Cancel)
                        {
                            this.CloseView();
                            return (decimal)0;
                        }
                    }

                    if (lbReadoutSucceeded)
                    {
                        // The automatic-sync flag is passed on so the service knows how the data
                        // was obtained.
                        bool? lbExtendedBolusRunning = await this.moUIBolusCalcService.IsExtendedBolusRunning(this.Settings.LastSelectedPatient, lbAutomaticSync);
                        // A null answer from IsExtendedBolusRunning counts as no extended bolus.
                        // Either kind of running bolus stops the calculation: a warning is shown,
                        // the view closes and 0 is returned.
                        if ((lbExtendedBolusRunning.HasValue && lbExtendedBolusRunning.Value) || this.moUIGarvoDorConnectionStateService.RunningFastBolusExists(this.Settings.LastSelectedPatient))
                        {
                            await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.Msg_GarvoDorBolusAlreadyRunning, MessageDialogIcon.Warning,
                                                                                                  MylifeTranslation.UI_OK, MessageButtonColor.Grey));
                            this.CloseView();
                            return (decimal)0;
                        }

                        // While the connection for the selected patient is still young or
                        // connecting, IoB is withheld as null. mbUserDoesNotWantToUseIoB stays
                        // false, so a later SetIoB call tries again.
                        if (this.IsGarvoDor15WithTimeDifference())
                        {
                            return null;
                        }

                        return await this.moUIBolusCalcService.CalculateIoB(this.Settings.LastSelectedPatient);
                    }
                }
                // catch all exceptions
                catch (Exception loException)
                {
                    // On failure the error is logged, the user is told IoB could not be read, the
                    // view closes and null is returned.
                    await cLogger.LogException(this, loException);
                    await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.Err_IobFromGarvoDorFailed, MessageDialogIcon.Warning,
                                                                                          MylifeTranslation.UI_OK, MessageButtonColor.Grey));
                    this.CloseView();
                    return null;
                }
                // Reached when no readout succeeded outside the GarvoDorV2 loop.
                return null;
            }

            // CANCEL closes the screen; any other answer that is not YES means the user declined,
            // which turns IoB off below.
            if (leReadoutAction == eWantToReadoutGarvodorAction.CANCEL)
            {
                this.CloseView();
                return null;
            }

            this.mbUserDoesNotWantToUseIoB = true;
            return null;
        }

        /// <summary>
        /// True only for a pump user on GarvoDorV2 whose connection is Connecting or
        /// ConnectedLessThan5Min and whose connection Guid equals the selected patient. Any other
        /// combination, including another patient's connection, gives false.
        /// </summary>
        private bool IsGarvoDor15WithTimeDifference()
        {
            if (this.moPatientType.IsPumpUser && this.moPatientType.GarvodorVersion == eGarvoDorVersion.GarvoDorV2)
            {
                Tuple<eConnectionState, Guid> loConnectionState = this.moUIGarvoDorConnectionStateService.GetConnectionState();
                if (loConnectionState.Item1 == eConnectionState.ConnectedLessThan5Min || loConnectionState.Item1 == eConnectionState.Connecting)
                {
                    if (loConnectionState.Item2 == this.Settings.LastSelectedPatient)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs each time the view is shown. The first visit restores recent logged values and runs
        /// the full IoB path. Later visits clear entries that have expired and only recalculate
        /// IoB. Both skip IoB while a calculation result is on screen.
        /// </summary>
        public override async Task InitializeAsync()
        {
            if (this.mbIsInitializing)
            {
                return;
            }

            this.mbIsInitializing = true;
            if (this.mbNavigatedBack)
            {
                this.mbOnlyRecalculateIoB = true;
            }
            else
            {
                this.mbOnlyRecalculateIoB = false;
            }

            // Settings are read only after base initialisation has completed.
            await base.InitializeAsync();

            // The entry type follows the unit setting: molarity-based units use the mmol/L entry
            // type, and every other unit uses mg/dL.
            if (this.Settings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
                this.BGEntryType = eEntryTypes.BloodGlucose_MmolL;
            else
                this.BGEntryType = eEntryTypes.Bloodglucose_MgDl;

            this.CarbEntryType = eEntryTypes.Carbohydrates;

            // Patient type and last logged values are reloaded on every visit, because SetIoB and
            // CalculateBolus read them from these fields.
            this.moPatientType = await this.moPatientService.GetPatientType(this.Settings.LastSelectedPatient);
            this.moLastValues = await this.moUIEventService.GetLastEventValues(this.Settings.LastSelectedPatient);

            this.BGUnit = this.Settings.BloodGlucoseUnit;
            this.NutritionUnit = this.Settings.NutritionUnit;

            // The same 15-minute window applies to both blood glucose and carbohydrates.
            int lnMinutesExpiry = 15;

            // Example: a value entered at 9:00 and revisited at 9:20 gives 9:15 < 9:20, so the
            // entry, its correction bolus, the total and the warning are cleared. The BloodGlucose
            // setter used below stamps mdtDateOfBGValue again with the current time.
            if (this.mdtDateOfBGValue.HasValue && this.mdtDateOfBGValue.Value.AddMinutes(lnMinutesExpiry) < DateTime.Now)
            {
                this.mdtDateOfBGValue = null;
                this.BloodGlucose = null;
                this.BloodGlucoseAsString = null;
                this.CorrectionBolus = null;
                this.SuggestedBolus = null;
                this.WarningOccured = false;
                this.WarningText = string.Empty;
            }
            else if (!this.mbNavigatedBack)
            {
                // copy last values back to view
                if (this.moLastValues.BloodGlucoseInMgDL.HasValue
                    && this.moLastValues.BloodGlucoseValueType.HasValue
                    && this.moLastValues.BloodGlucoseValueType.Value == cEventBloodGlucose.eBGValueType.REGULAR)
                {
                    // Only a REGULAR logged value from the last 15 minutes is copied. Example:
                    // logged at 9:50 and opened at 10:00 gives 10:05 > 10:00, so it is shown.
                    DateTime? ldBGDateTime = this.moLastValues.BloodGlucoseDateTime;
                    if (ldBGDateTime.HasValue && ldBGDateTime.Value.AddMinutes(lnMinutesExpiry) > DateTime.Now)
                    {
                        // The stored mg/dL value is shown in the user's unit; the setter then
                        // parses the text back into BloodGlucose.
                        this.BloodGlucoseAsString = cBGUnitValueConverter.ConvertFromMgDLToString(this.moLastValues.BloodGlucoseInMgDL.Value, this.Settings.BloodGlucoseUnit, this.Settings.DecimalFormatProvider);
                        // Overwrites the current-time stamp set by the setter, so expiry counts
                        // from the measurement time.
                        this.mdtDateOfBGValue = this.moLastValues.BloodGlucoseDateTime.Value;
                    }
                }
            }

            // Same expiry rule for carbohydrates: their meal bolus and total are cleared with
            // them.
            if (this.mdtDateOfCarbsValue.HasValue && this.mdtDateOfCarbsValue.Value.AddMinutes(lnMinutesExpiry) < DateTime.Now)
            {
                this.mdtDateOfCarbsValue = null;
                this.Carbohydrates = null;
                this.CarbohydratesAsString = null;
                this.MealBolus = null;
                this.SuggestedBolus = null;
                this.WarningOccured = false;
                this.WarningText = string.Empty;
            }
            else if (!this.mbNavigatedBack)
            {
                // copy last values back to view
                if (this.moLastValues.CarboHydratesInG.HasValue)
                {
                    DateTime? ldCarbsDateTime = this.moLastValues.CarboHydratesDateTime;
                    if (ldCarbsDateTime.HasValue && ldCarbsDateTime.Value.AddMinutes(lnMinutesExpiry) > DateTime.Now)
                    {
                        // The nullable decimal is formatted as text, and the setter then swaps any
                        // dot or comma for the platform decimal separator before parsing.
                        this.CarbohydratesAsString = this.moLastValues.CarboHydratesInG.ToString();
                        this.mdtDateOfCarbsValue = this.moLastValues.CarboHydratesDateTime.Value;
                    }
                }
            }

            this.IsPenUser = this.moPatientType.IsPenUser;
            // Set before SetIoB runs, so a reset to false inside SetIoB (on the way to data entry
            // or when closing) still holds for the next visit.
            this.mbNavigatedBack = true;
            // ResetCalculation is true while a successful result is shown, so returning to the
            // screen then does not fetch IoB again.
            if (!this.mbResetCalculation)
            {
                await this.SetIoB(this.moPatientType, this.moLastValues, this.mbOnlyRecalculateIoB);
            }
            this.mbIsInitializing = false;
        }

        /// <summary>
        /// Decides how IoB is obtained, in this order: nothing if the user opted out; a plain
        /// recalculation when pbOnlyRecalculateIoB is set and the young-connection check is false;
        /// for pen users, confirming the last logged bolus or offering to enter one; otherwise,
        /// asking about a recent suggestion and then reading the device. IoB is cleared first so an
        /// old value never survives a failed path.
        /// </summary>
        private async Task SetIoB(cPatientType poPatientType, cLastValues poLastValues, bool pbOnlyRecalculateIoB)
        {
            if (this.mbUserDoesNotWantToUseIoB)
            {
                return;
            }

            this.IoB = null;

            // When the young-connection check is true, a recalculation request falls through to
            // the full path below.
            if (pbOnlyRecalculateIoB && !this.IsGarvoDor15WithTimeDifference())
            {
                this.IoB = await this.moUIBolusCalcService.CalculateIoB(this.Settings.LastSelectedPatient);
                return;
            }

            if (this.IsPenUser)
            {
                if (poLastValues.BolusInU.HasValue)
                {
                    // BolusDateTime is expected whenever BolusInU has a value, since its Value is
                    // read directly.
                    bool lbLastBolusConfirmed = await this.moDialogService.LastBolusConfirmationAsync(new cLastBolusConfirmationDialogModel(poLastValues.BolusDateTime.Value, poLastValues.BolusInU.Value));
                    if (lbLastBolusConfirmed)
                    {
                        this.IoB = await this.moUIBolusCalcService.CalculateIoB(this.Settings.LastSelectedPatient);
                    }
                    else
                    {
                        bool lbInsertLastBolus = await this.moDialogService.InserLastBolusAsync(MylifeTranslation.UI_LastBolusIsRequired);
                        if (lbInsertLastBolus)
                        {
                            // Opens data entry with mbNavigatedBack false, so the next
                            // InitializeAsync runs as a first visit and picks up the newly entered
                            // bolus.
                            this.mbNavigatedBack = false;
                            ShowViewModel<cDataEntryViewModel>();
                        }
                        else
                        {
                            // Declining to enter the bolus turns IoB off for this view model.
                            this.mbUserDoesNotWantToUseIoB = true;
                        }
                    }
                }
                else
                {
                    bool lbInsertLastBolus = await this.moDialogService.InserLastBolusAsync(MylifeTranslation.UI_NoBolusFoundWantEnter);
                    if (lbInsertLastBolus)
                    {
                        this.mbNavigatedBack = false;
                        ShowViewModel<cDataEntryViewModel>();
                    }
                    else
                    {
                        this.mbUserDoesNotWantToUseIoB = true;
                    }
                }
                return;
            }

            // Pump path: a recent suggestion may make the user stop here before the device is
            // asked for IoB.
            bool lbCalculateNewBolus = await this.DoCalculateNewBolus();
            if (lbCalculateNewBolus)
            {
                this.IoB = await this.GetIoBGarvodor(poPatientType);
            }
            else
            {
                // Declining a new calculation closes the screen and resets mbNavigatedBack, so a
                // reopened instance starts on the full path.
                this.mbNavigatedBack = false;
                this.CloseView();
            }
        }

        /// <summary>
        /// Parsed blood glucose. Each set, including a set to null, stamps the entry time and
        /// recalculates the button flags.
        /// </summary>
        private decimal? BloodGlucose
        {
            get { return this.moBloodGlucose; }
            set
            {
                this.mdtDateOfBGValue = DateTime.Now;
                SetProperty(ref this.moBloodGlucose, value);
                this.RefreshUIControlsIfNecessaryAfterEntry();
            }
        }

        public bool IsPenUser { get { return this.mbIsPenUser; } set { this.mbIsPenUser = value; RaisePropertyChanged(() => this.IsPenUser); } }
        /// <summary>
        /// Turns both dot and comma into the platform decimal separator. Example: with separator
        /// "," the text "5.6" becomes "5,6". The text is then converted back with BGUnit as the
        /// parameter; CalculateBolus treats non-empty text that leaves BloodGlucose null as
        /// invalid.
        /// </summary>
        public string BloodGlucoseAsString { get { return this.mtBloodGlucoseAsString; } set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", this.moFormattingService.GetDecimalSeparator()); value = value.Replace(",", this.moFormattingService.GetDecimalSeparator()); } SetProperty(ref this.mtBloodGlucoseAsString, value); this.BloodGlucose = (decimal?)this.BGUnitValueCOnverter.ConvertBack(value, null, this.BGUnit, null); } }
        public string SuggestedBolusLabel { get { return this.mtSuggestedBolus; } set { this.mtSuggestedBolus = value; RaisePropertyChanged(() => this.SuggestedBolusLabel); } }

        /// <summary>
        /// Creates the converter on first use and reuses it after that.
        /// </summary>
        private cBGUnitValueConverter BGUnitValueCOnverter
        {
            get
            {
                if (this.moBGUnitValueCOnverter == null)
                {
                    this.moBGUnitValueCOnverter = new cBGUnitValueConverter();
                }
                return this.moBGUnitValueCOnverter;
            }
        }

        private decimal? Carbohydrates
        {
            get { return this.moCarbs; }
            set
            {
                this.mdtDateOfCarbsValue = DateTime.Now;
                SetProperty(ref this.moCarbs, value);
                this.RefreshUIControlsIfNecessaryAfterEntry();
            }
        }

        /// <summary>
        /// Same separator normalising as for blood glucose, then parsed by cDecimalStringConverter;
        /// non-empty text with a null result is reported by CalculateBolus.
        /// </summary>
        public string CarbohydratesAsString { get { return this.mtCarbohydratesAsString; } set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", this.moFormattingService.GetDecimalSeparator()); value = value.Replace(",", this.moFormattingService.GetDecimalSeparator()); } SetProperty(ref this.mtCarbohydratesAsString, value); this.Carbohydrates = cDecimalStringConverter.ToDecimal(value); } }
        public eNutritionUnit NutritionUnit
        {
            get { return this.meNutritionUnit; }
            set { SetProperty(ref this.meNutritionUnit, value); }
        }

        public eBloodGlucoseUnit BGUnit
        {
            get { return this.meBloodGlucoseUnit; }
            set { SetProperty(ref this.meBloodGlucoseUnit, value); }
        }

        public bool WarningOccured { get { return this.mbWarningOccured; } set { this.mbWarningOccured = value; RaisePropertyChanged(() => this.WarningOccured); } }
        /// <summary>
        /// Trims the text, which removes the trailing line break CalculateBolus adds after each
        /// warning; null or empty is stored as given.
        /// </summary>
        public string WarningText { get { return this.mtWarningText; } set { if (!string.IsNullOrEmpty(value)) { this.mtWarningText = value.Trim(); } else { this.mtWarningText = value; } RaisePropertyChanged(() => this.WarningText); } }
        public bool CanCalculateBolus { get { return this.mbCanCalculateBolus; } set { this.mbCanCalculateBolus = value; RaisePropertyChanged(() => this.CanCalculateBolus); } }

        /// <summary>
        /// Raises a notification only when the value actually changes.
        /// </summary>
        public bool NoDataToCalculate { get { return this.mbNoDataToCalculate; } set { if (this.mbNoDataToCalculate == value) { return; } this.mbNoDataToCalculate = value; RaisePropertyChanged(() => this.NoDataToCalculate); } }
        public decimal? CorrectionBolus { get { return this.mdCorrectionBolus; } set { SetProperty(ref this.mdCorrectionBolus, value); } }
        public decimal? MealBolus { get { return this.mdMealBolus; } set { SetProperty(ref this.mdMealBolus, value); } }
        public decimal? IoB { get { return this.mdIoB; } set { SetProperty(ref this.mdIoB, value); } }
        /// <summary>
        /// After storing, the label is compared with the service total. A null or different value
        /// shows the adjusted label, and an equal value shows the suggested label. Example: total
        /// 2.3, one Increase gives 2.4 and the adjusted label, one Decrease back to 2.3 restores
        /// the suggested label. Without a result the label is left as it is.
        /// </summary>
        public decimal? SuggestedBolus { get { return this.mdSuggestedBolus; } set
            {
                SetProperty(ref this.mdSuggestedBolus, value);


                if (this.moBolusCalcResult != null)
                {
                    if (this.moBolusCalcResult.CalculatedBolusSum != null)
                    {
                        if (this.mdSuggestedBolus == null || this.mdSuggestedBolus.Value != this.moBolusCalcResult.CalculatedBolusSum.Value)
                        {
                            //Popup Anzeige anpassen
                            this.SuggestedBolusLabel = MylifeTranslation.UI_AdjustedBolus;
                        }
                        else
                        {
                            this.SuggestedBolusLabel = MylifeTranslation.UI_SuggestedBolus;
                        }
                    }
                } 
            } }

        /// <summary>
        /// True after a successful calculation. Any new entry sets it false again through
        /// RefreshUIControlsIfNecessaryAfterEntry, and ResetValues does the same.
        /// </summary>
        public bool ResetCalculation { get { return this.mbResetCalculation; } set { this.mbResetCalculation = value; RaisePropertyChanged(() => ResetCalculation); } }

        /// <summary>
        /// Each command is created on first access and cached in its field, so bindings always get
        /// the same instance.
        /// </summary>
        public MvxCommand ResetBolusCommand { get { return this.moResetBolusCommand ?? (this.moResetBolusCommand = new MvxCommand(this.ResetValues)); } }
        public MvxAsyncCommand CalculateBolusCommand { get { return this.moCalculateBolusCommand ?? (this.moCalculateBolusCommand = new MvxAsyncCommand(CheckMvxCommand(this.CalculateBolus))); } }
        public MvxCommand IncreaseBolusCommand { get { return this.moIncreaseBolusCommand ?? (this.moIncreaseBolusCommand = new MvxCommand(this.IncreaseClick)); } }
        public MvxCommand DecreaseBolusCommand { get { return this.moDecreaseBolusCommand ?? (this.moDecreaseBolusCommand = new MvxCommand(this.DecreaseClick)); } }
        public MvxCommand SaveValuesCommand { get { return this.moSaveValuesCommand ?? (this.moSaveValuesCommand = this.AsyncMvxCommand(this.SaveValuesToLogbookClick)); } }

        public MvxCommand ToolbarInfoCommand { get { return this.moToolbarInfoCommand ?? (this.moToolbarInfoCommand = new MvxCommand(this.InfoClicked)); } }

        /// <summary>
        /// Opens the info screen only when a calculation result exists. Missing values are sent as
        /// "0", the total is the service's original rather than the adjusted value, and correction
        /// factor, IC ratio and target come from the result's current timeslot settings.
        /// </summary>
        private void InfoClicked()
        {
            if (this.moBolusCalcResult != null)
            {
                string lsIOB = "0";
                string lsBG = "0";
                string lsCarbs = "0";
                string lsCorrFactor;
                string lsTargetBG;
                string lsIC;
                string lsCorrectionBolus = "0";
                string lsMealBolus = "0";
                string lsSuggestedBolus = "0";
                if (this.BloodGlucose != null)
                {
                    lsBG = cDecimalStringConverter.ToString(this.BloodGlucose.Value);
                }
                if (this.Carbohydrates != null)
                {
                    lsCarbs = cDecimalStringConverter.ToString(this.Carbohydrates.Value);
                }
                if (this.IoB != null)
                {
                    lsIOB = cDecimalStringConverter.ToString(this.IoB.Value);
                }
                if (this.CorrectionBolus != null)
                {
                    lsCorrectionBolus = cDecimalStringConverter.ToString(this.CorrectionBolus.Value);
                }
                if (this.MealBolus != null)
                {
                    lsMealBolus = cDecimalStringConverter.ToString(this.MealBolus.Value);
                }
                if (this.mdCalculatedSuggestedBolusBackUp != null)
                {
                    lsSuggestedBolus = cDecimalStringConverter.ToString(this.mdCalculatedSuggestedBolusBackUp.Value);
                }
                lsCorrFactor = cDecimalStringConverter.ToString(this.moBolusCalcResult.CurrentTimeslotSettings.CorrectionFactorValueInMgPerDlPerU);
                lsIC = cDecimalStringConverter.ToString(this.moBolusCalcResult.CurrentTimeslotSettings.ICRatioValueInGCarbs);
                lsTargetBG = cDecimalStringConverter.ToString(this.moBolusCalcResult.CurrentTimeslotSettings.TargetBGValueInMgPerDl);

                ShowViewModel<cInfoBolusCalculatorViewModel>(new cBolusCalculatorInfoViewParameter()
                {
                    CorrectionFactorValueInMgPerDlPerU = lsCorrFactor,
                    TargetBGValueInMgPerDl = lsTargetBG,
                    ICRatioValueInGCarbs = lsIC,
                    EnteredBGInMgDl = lsBG,
                    EnteredCarbohydrates = lsCarbs,
                    IoB = lsIOB,
                    CorrectionBolus = lsCorrectionBolus,
                    MealBolus = lsMealBolus,
                    SuggestedBolus = lsSuggestedBolus
                });
            }
        }

        /// <summary>
        /// Raised by hand in CalculateBolus, and through RaiseAllPropertiesChanged in ResetValues,
        /// because it has no backing field of its own.
        /// </summary>
        public bool IsInfoAvailable
        {
            get
            {
                if (this.moBolusCalcResult == null)
                {
                    return false;

                }
                return true;
            }
        }

        public MvxCommand ToolbarCancelCommand { get {
                return this.moToolbarCancelCommand ?? (this.moToolbarCancelCommand = new MvxCommand(this.CancelClicked));
            } }

        /// <summary>
        /// Closes at once when nothing is unsaved. Otherwise the user is asked, with CloseView
        /// passed as the action to run on confirmation.
        /// </summary>
        private void CancelClicked()
        {
            if (this.mbAlreadySet)
            {
                this.CloseView();
                return;
            }
            this.moDialogService.DoYouWantToExit(this.CloseView, MylifeTranslation.UI_CalcBolusWasNotSaved);
        }

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs changedArgs)
        {
            if (changedArgs.PropertyName.Equals(this.CarbohydratesAsString))
            {
            }
            return base.InterceptRaisePropertyChanged(changedArgs);
        }

        /// <summary>
        /// Writes the backing fields directly so the setters' time stamps, flag refresh and label
        /// switching do not run, then raises one notification for all properties. IoB, the entry
        /// timestamps and mbUserDoesNotWantToUseIoB are kept.
        /// </summary>
        private void ResetValues()
        {
            this.mbAlreadySet = true;
            this.ResetCalculation = false;

            this.CanCalculateBolus = false;
            this.WarningOccured = false;
            this.NoDataToCalculate = true;

            this.WarningText = string.Empty;
            this.mdCalculatedSuggestedBolusBackUp = new decimal?();
            this.moCarbs = new decimal?();
            this.moBloodGlucose = new decimal?();
            this.moBolusCalcResult = null;
            this.mdCorrectionBolus = new decimal?();
            this.mdMealBolus = new decimal?();
            this.mdSuggestedBolus = new decimal?();
            this.mtBloodGlucoseAsString = "";
            this.mtCarbohydratesAsString = "";

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Enables calculation when either value is above zero. Example: carbs 0 and blood glucose
        /// null leave the button disabled with NoDataToCalculate true. It also clears
        /// ResetCalculation, so any new entry after a result lets the next visit fetch IoB again.
        /// </summary>
        private void RefreshUIControlsIfNecessaryAfterEntry()
        {
            bool lbCarbsEntered = false;
            bool lbBGEntered = false;

            if (this.ResetCalculation)
            {
                this.ResetCalculation = false;
            }

            if (this.Carbohydrates != null)
            {
                if (this.Carbohydrates > (decimal)0)
                {
                    lbCarbsEntered = true;
                }
            }

            if (this.BloodGlucose != null)
            {
                if (this.BloodGlucose > (decimal)0)
                {
                    lbBGEntered = true;
                }
            }

            if (lbCarbsEntered == true || lbBGEntered == true)
            {
                NoDataToCalculate = false;
                this.CanCalculateBolus = true;
            }
            else
            {
                this.CanCalculateBolus = false;
                this.NoDataToCalculate = true;
            }
        }


        /// <summary>
        /// Validates text input, checks the minimum blood glucose from the patient's settings,
        /// refreshes IoB, then runs the service calculation. Errors, warnings and an over-maximum
        /// notice follow. Only success fills the result fields and allows saving.
        /// </summary>
        private async Task CalculateBolus()
        {
            string pcErrorText;
            pcErrorText = "";
            bool lContinue;

            lContinue = true;

            // Blood glucose fails when its text does not parse, or when the unit is BasedOnWeight
            // and the text holds a dot or comma, so only whole numbers are accepted in that unit.
            // Both messages are joined when both entries fail.
            if ((!string.IsNullOrWhiteSpace(this.BloodGlucoseAsString) && this.BloodGlucose == null)
                || (!string.IsNullOrWhiteSpace(this.BloodGlucoseAsString) && this.BloodGlucose != null && this.BGUnit == eBloodGlucoseUnit.BasedOnWeight
                    && (this.BloodGlucoseAsString.Contains(".") || this.BloodGlucoseAsString.Contains(","))))
            {
                lContinue = false;
                pcErrorText += string.Format(MylifeTranslation.ERR_BolusCalcBGValidation, this.BloodGlucoseAsString);
            }
            if (!string.IsNullOrWhiteSpace(this.CarbohydratesAsString) && this.Carbohydrates == null)
            {
                lContinue = false;
                pcErrorText += string.Format(MylifeTranslation.ERR_BolusCalcCarbsValidation, this.CarbohydratesAsString);
            }

            if (lContinue == false)
            {
                await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(pcErrorText, MessageDialogIcon.Warning,
                                                                                      MylifeTranslation.UI_OK, MessageButtonColor.Grey));
            } else
            {
                pcErrorText = string.Empty;

                cBolusCalcSettings loSettings = await this.moUIBolusCalcService.GetBolusCalcSettings(this.Settings.LastSelectedPatient);

                // Below the patient's minimum blood glucose the calculation stops with a message;
                // no minimum is applied when no blood glucose was entered.
                if (this.BloodGlucose != null && this.BloodGlucose.Value < loSettings.MinimumBGForCalculationInMgPerDL)
                {
                    lContinue = false;
                    pcErrorText = pcErrorText + Environment.NewLine + MylifeTranslation.Val_EnteredBGToLowForCalculation;
                }

                if (lContinue == false)
                {
                    await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(pcErrorText, MessageDialogIcon.Warning,
                                                                                          MylifeTranslation.UI_OK, MessageButtonColor.Grey));
                    return;
                }

                // IoB is refreshed through the recalculation path before every calculation.
                await this.SetIoB(this.moPatientType, this.moLastValues, true);

                // The inputs are copied before the service call, so this calculation uses the
                // values as they were at this moment.
                decimal? ldBloodGlucose = this.BloodGlucose;
                decimal? ldCarbohydrates = this.Carbohydrates;
                cBolusCalcResult loResult;
                try
                {
                    loResult = await this.moUIBolusCalcService.CalculateBolus(this.Settings.LastSelectedPatient, this.Settings.BloodGlucoseUnit, ldBloodGlucose, ldCarbohydrates, this.IoB);
                }
                // catch all exceptions
                catch (Exception loException)
                {
                    // The exception type and message are shown and logged, and the screen state is
                    // left unchanged.
                    string lcExceptionText = loException.GetType().FullName + Environment.NewLine + loException.Message;
                    this.moDialogService.ShowInfoMessage(lcExceptionText);
                    await cLogger.LogException(this, loException);
                    return;
                }

                // On success the total is stored twice: once as the adjustable SuggestedBolus and
                // once as the backup for the info screen. The calculate button is then turned off
                // and ResetCalculation set.
                if (loResult.CalculationSucceeded)
                {
                    this.SuggestedBolus = loResult.CalculatedBolusSum;
                    this.mdCalculatedSuggestedBolusBackUp = loResult.CalculatedBolusSum;
                    this.CorrectionBolus = loResult.CalculatedCorrectionBolus;
                    this.MealBolus = loResult.CalculatedMealBolus;
                    this.moBolusCalcResult = loResult;
                    RaisePropertyChanged(() => this.IsInfoAvailable);
                    this.CanCalculateBolus = false;
                    this.NoDataToCalculate = false;
                    this.ResetCalculation = true;
                }

                // Each error key is translated, falling back to the key itself, and shown one per
                // line.
                if (loResult.Errors != null && loResult.Errors.Any())
                {
                    string lcErrorText = "";
                    foreach (string lcError in loResult.Errors)
                    {
                        string lcErrorLine = this.AppLanguage.GetString(lcError, lcError);
                        lcErrorText += lcErrorLine + Environment.NewLine;
                    }
                    this.moDialogService.ShowInfoMessage(lcErrorText);
                }

                if (loResult.Warnings != null && loResult.Warnings.Any())
                {
                    string lcWarningPopupText = "";
                    string lcWarningText = "";
                    // Exactly these two warnings get one combined text. Otherwise each key gives
                    // an inline line and a popup line looked up as key + "_Popup". Example: "X"
                    // looks up "X" and "X_Popup", using the key itself when no translation exists.
                    if (loResult.Warnings.Count == 2 && loResult.Warnings.Contains("Msg_BolusCalculator_NoIOB") && loResult.Warnings.Contains("Msg_BolusCalculator_NoBloodGlucose"))
                    {
                        lcWarningText = MylifeTranslation.Msg_NoIobAndBG;
                        lcWarningPopupText = MylifeTranslation.Msg_NoIobAndBG_Popup;
                    }
                    else
                    {
                        foreach (string lcWarning in loResult.Warnings)
                        {
                            string lcWarningLine = this.AppLanguage.GetString(lcWarning, lcWarning);
                            string lcPopupTextLine = lcWarning + "_Popup";
                            string lcPopupLine = this.AppLanguage.GetString(lcPopupTextLine, lcPopupTextLine);
                            lcWarningText += lcWarningLine + Environment.NewLine;
                            lcWarningPopupText += lcPopupLine + Environment.NewLine;
                        }
                    }
                    await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(lcWarningPopupText.Trim(),
                                                                                          MessageDialogIcon.Info,
                                                                                          MylifeTranslation.UI_OK));
                    this.WarningText = lcWarningText;
                    this.WarningOccured = true;
                }

                decimal? ldCalcBolusSum = loResult.CalculatedBolusSum;
                decimal lnMaxBolusInU = loSettings.MaxBolusInU;
                // A null total compares as false here. The notice only informs and does not stop
                // the result from being shown or saved.
                if (ldCalcBolusSum > lnMaxBolusInU)
                {
                    await this.moDialogService.MessageDialogAsync(new cMessageDialogModel(string.Format(MylifeTranslation.Msg_BolusExceedsMaximum, loSettings.MaxBolusInU),
                                                                                           MessageDialogIcon.Info,
                                                                                           MylifeTranslation.UI_OK));
                }
                // Saving is armed only after all dialogs have run and only for a successful
                // calculation.
                if (loResult.CalculationSucceeded)
                {
                    this.mbAlreadySet = false;
                }
            }
        }

        /// <summary>
        /// Lowers the amount in 0.1 steps; nothing happens when it is null or not above zero.
        /// </summary>
        private void DecreaseClick()
        {
            if (this.SuggestedBolus != null)
            {
                if (this.SuggestedBolus > (decimal)0)
                {
                    this.SuggestedBolus = this.SuggestedBolus - (decimal)0.1;
                }
            }
        }

        /// <summary>
        /// Raises the amount by 0.1 when a value is present.
        /// </summary>
        private void IncreaseClick()
        {
            if (this.SuggestedBolus != null)
            {
                this.SuggestedBolus = this.SuggestedBolus + (decimal)0.1;
            }
        }

        /// <summary>
        /// Closes only when the argument is true, which is the default.
        /// </summary>
        private void CloseView(bool pbLeaveView = true)
        {
            if (pbLeaveView)
            {
                Close(this);
            }
        }

        /// <summary>
        /// Pen users with a positive amount are asked what to save. All logs the bolus event, and
        /// None leaves without saving anything and keeps the screen open. Other answers, and a zero
        /// amount, still save blood glucose and carbs. Non-pen users always store the suggestion
        /// through the service. All events carry the calculation time, then the screen marks itself
        /// saved and closes.
        /// </summary>
        private async Task SaveValuesToLogbookClick()
        {
            if (this.mbAlreadySet)
            {
                return;
            }

            // Calculation time, not save time, is used for every event written below.
            DateTime ldEventDateTime = this.moBolusCalcResult.DateTimeLocal;
            cBolusCalcCurrentTimeslotSettings loTimeslotSettings = this.moBolusCalcResult.CurrentTimeslotSettings;

            if (this.IsPenUser)
            {
                if (this.SuggestedBolus.Value > (decimal)0)
                {
                    PenUserValuesToSave leValuesToSave = await this.moDialogService.AreYouGoingToApplyBolusNowAsync(this.SuggestedBolus.Value);
                    if (leValuesToSave == PenUserValuesToSave.All)
                    {
                        await this.saveBolusWithSuggestion(ldEventDateTime, loTimeslotSettings);
                    }
                    else if (leValuesToSave == PenUserValuesToSave.None)
                    {
                        return;
                    }
                }
            }
            else
            {
                await this.saveOnlyBolusSuggestion(loTimeslotSettings);
            }

            if (this.BloodGlucose.HasValue)
            {
                cEventBloodGlucose loBloodGlucoseEvent = new cEventBloodGlucose(this.BloodGlucose.Value, cEventBloodGlucose.eBGValueType.REGULAR,
                                                                                this.Settings.LastSelectedPatient, ldEventDateTime, true,
                                                                                (int)eDBSupportedEvent.BloodGlucoseManual, new List<eMarker>(), string.Empty);
                await this.moUIEventService.AddEvent(loBloodGlucoseEvent);
            }

            if (this.Carbohydrates.HasValue)
            {
                cEventDecimal loCarbsEvent = new cEventDecimal(this.Carbohydrates.Value, this.Settings.LastSelectedPatient, ldEventDateTime, true,
                                                               (int)eDBSupportedEvent.Carbs, new List<eMarker>(), string.Empty);
                await this.moUIEventService.AddEvent(loCarbsEvent);
            }

            this.moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSavedToLogbook, ToastDuration.Short);
            this.mbAlreadySet = true;
            this.CloseView();
        }

        /// <summary>
        /// Stores the suggestion record. TotalBolusInU is the current, possibly adjusted, amount,
        /// and the duration of insulin activity is read through Value, so it must be present in the
        /// result's settings.
        /// </summary>
        private async Task saveOnlyBolusSuggestion(cBolusCalcCurrentTimeslotSettings loTimeslotSettings)
        {
            cBolusCalcSuggestion loSuggestion = new cBolusCalcSuggestion
            {
                DateTimeLocal = this.moBolusCalcResult.DateTimeLocal,
                BloodGlucoseInMgPerDL = this.BloodGlucose,
                CarbohydratesInG = this.Carbohydrates,
                TotalBolusInU = this.SuggestedBolus.Value,
                CorrectionBolusInU = this.CorrectionBolus,
                MealBolusInU = this.MealBolus,
                IoBInU = this.IoB,
                CorrectionFactorInMgPerDLPerU = loTimeslotSettings.CorrectionFactorValueInMgPerDlPerU,
                DurationOfInsulinActivityInMin = this.moBolusCalcResult.BolusCalcSettings.DurationOfInsulinActivityInMinutes.Value,
                ICRatioInGCarbs = loTimeslotSettings.ICRatioValueInGCarbs,
                TargetBloodGlucoseInMgPerDL = loTimeslotSettings.TargetBGValueInMgPerDl
            };
            await this.moUIBolusCalcService.SaveBolus(this.Settings.LastSelectedPatient, loSuggestion);
        }



        /// <summary>
        /// Logs a pen bolus. The immediate amount is the possibly adjusted value, while
        /// SuggestedTotalBolus keeps the service total. The extended part and duration are zero,
        /// and the type is derived from the correction and meal parts. The bolus is wrapped in a
        /// JSON codec event with the Bolus entry type.
        /// </summary>
        private async Task saveBolusWithSuggestion(DateTime loEventDateTime, cBolusCalcCurrentTimeslotSettings loTimeslotSettings)
        {
            cBolus loBolusValues = new cBolus
            {
                AmountOfExtendedBolusInU = (decimal)0,
                AmountOfImmediateBolusInU = this.SuggestedBolus.Value,
                SuggestedCorrectionBolus = this.CorrectionBolus,
                SuggestedMealBolus = this.MealBolus,
                BolusType = cBolus.GetBolusType(this.CorrectionBolus, this.MealBolus),
                CalcBG = this.BloodGlucose,
                CalcCarbs = this.Carbohydrates,
                CalcCorrectionFactor = loTimeslotSettings.CorrectionFactorValueInMgPerDlPerU,
                CalcDurationInsulinActivity = this.moBolusCalcResult.BolusCalcSettings.DurationOfInsulinActivityInMinutes.Value,
                CalcICRatio = loTimeslotSettings.ICRatioValueInGCarbs,
                IoB = this.IoB,
                CalcTargetBG = loTimeslotSettings.TargetBGValueInMgPerDl,
                Calculated = true,
                Cancelled = false,
                DurationInMin = 0,
                SuggestedTotalBolus = this.moBolusCalcResult.CalculatedBolusSum.Value
            };

            cEventJSONCodec<cBolus> loGarvodorEvent = new cEventJSONCodec<cBolus>(loBolusValues, this.Settings.LastSelectedPatient,
                                                                                  loEventDateTime,
                                                                                  true,
                                                                                  (int)eEntryTypes.Bolus,
                                                                                  new List<eMarker>(),
                                                                                  string.Empty);
            await this.moUIEventService.AddEvent(loGarvodorEvent);
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// True only for GarvoDorV2; every other version gets the readout question in
        /// GetIoBGarvodor.
        /// </summary>
        public static bool GarvoDorVersionWithAutomaticSync(eGarvoDorVersion peGarvoDorVersion)
        {
            if (peGarvoDorVersion == eGarvoDorVersion.GarvoDorV2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cache fields for the lazily created commands above.
        /// </summary>
        private MvxAsyncCommand moCalculateBolusCommand;
        private MvxCommand moDecreaseBolusCommand;
        private MvxCommand moIncreaseBolusCommand;
        private MvxCommand moResetBolusCommand;
        private MvxCommand moSaveValuesCommand;

        private MvxCommand moToolbarInfoCommand;
        private MvxCommand moToolbarCancelCommand;

    }
}
