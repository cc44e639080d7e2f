/*
 * Backs the therapy settings screen: it loads a patient's glucose thresholds and therapy record
 * through the patient service, exposes them as bindable properties, and writes them back when the
 * toolbar confirm command runs. InitializeAsync fills the three glucose value lists and the fields
 * once, then marks the state as saved. Each value setter clears that saved flag when the value
 * changes, and CancelClick reads the flag to decide whether to ask before closing. ConfirmClick
 * runs Validate, may offer to pair a Garvodor device through AddGarvodor when the therapy type is
 * CSII, saves both settings records, and then closes the view or, in setup mode, moves on to the
 * suggested bolus calculator screen. The patient is the setup patient in setup mode and the last
 * selected patient otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Services.DeviceImport;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// IsSetupMode, moSetupPatientId, Settings, Parameter, Close, ShowViewModel and CheckMvxCommand
    /// are not declared here and are used as inherited members.
    /// </summary>
    public class cSettingsTherapyViewModel : cSetupViewModelBase
    {
        public string Title
        {
            // Has no backing field, so the translated text is read again on every get.
            get { return MylifeTranslation.UI_TherapySettings; }
        }

        #region Fields

        /// <summary>
        /// Set by the first InitializeAsync; later calls skip the loading block, so values the user
        /// has already edited are kept when the view model is initialized again.
        /// </summary>
        private bool mbNavigatedBack;

        /// <summary>
        /// To check whether the the data modified and saved or not.
        /// </summary>
        private bool mbIsAlreadySaved;
        /// <summary>
        /// Therapy type as loaded from storage; ConfirmClick compares it with the current selection
        /// to offer device pairing only when the therapy changes to CSII.
        /// </summary>
        private eDiabetesTherapyType meTherapyTypeBackup;
        private readonly iUIDialogService moDialogService;
        private readonly iUIBolusCalcService moBolusCalcService;
        private readonly iUIPatientService moUIPatientService;
        /// <summary>
        /// AddGarvodor checks this service for null and then does nothing, so a missing import
        /// service means no device is ever added.
        /// </summary>
        private readonly iGarvodorImportService moGarvodorImportService;
        /// <summary>
        /// Its Date may be null, which ConfirmClick stores as a null diagnosis date.
        /// </summary>
        private cDateViewModel mdtDiagnosisDate;
        private cDiabetesTypeSpinnerModel moSelectedDiabetesType;
        private string mtInsulin;
        private string mtInsulinLabel;
        private cTherapyTypeSpinnerModel moSelectedTherapyType;
        private MvxCommand showDateDialogCommand;
        
        
        /// <summary>
        /// Each list holds the values a spinner offers, and the matching mo field below holds the
        /// chosen entry; ConfirmClick saves the chosen entry's ValueInMgDl.
        /// </summary>
        private List<cBGSpinnerModel> mcolHyperValues;
        private cBGSpinnerModel moHyperAbove;
        private List<cBGSpinnerModel> mcolHypoValues;
        private cBGSpinnerModel moHypoBelow;
        private List<cBGSpinnerModel> mcolTargetBGs;
        private cBGSpinnerModel moLowerBGTarget;
        private cBGSpinnerModel moUpperBGTarget;
        private string mtLongActingInsulin;
        /// <summary>
        /// Focus flags are bound by the view; the Set...Focused methods below write false then true
        /// so the view sees a change even when the flag was already true.
        /// </summary>
        private bool mbLongActingInsulinFocus;
        private MvxCommand moSetLongActingInsulinFocusedCommand;
        private string mtInsulinShortActingInsulin;
        private bool mbInsulinShortActingInsulinFocus;
        private MvxCommand moSetInsulinShortActingInsulinFocusedCommand;
        private bool mbInsulinFocus;
        private MvxCommand moSetInsulinFocusedCommand;
        private string mtNameOfPhysician;
        private bool mbNameOfPhysicianFocus;
        private MvxCommand moSetNameOfPhysicianFocusedCommand;
        private string mtNotes;
        private bool mbNotesFocus;
        private MvxCommand moSetNotesFocusedCommand;
        private MvxAsyncCommand moToolbarConfirmCommand;
        private MvxCommand moToolbarCancelCommand;
        /// <summary>
        /// Holds the answer to the last pairing question; after saving, ConfirmClick reads it to
        /// decide whether the screen may close or navigate.
        /// </summary>
        private bool mbAddGarvodor;
        /// <summary>
        /// Set only by AddGarvodor after the device is inserted; no code here resets it to false.
        /// </summary>
        private bool mbGarvodorAdded;
        /// <summary>
        /// Re-entry guard for AddGarvodor so two device searches cannot run at the same time.
        /// </summary>
        private bool mbAddGarvodorRunning;

        /// <summary>
        /// Starts empty and is filled on first read of DiabetesTypes, so the list is built at most
        /// once.
        /// </summary>
        private List<cDiabetesTypeSpinnerModel> mcolDiabetesTypes = new List<cDiabetesTypeSpinnerModel>();
        private List<cTherapyTypeSpinnerModel> mcolTherapyTypes = new List<cTherapyTypeSpinnerModel>();
       

        #endregion

        /// <summary>
        /// Only stores the injected services; no data is loaded until InitializeAsync runs.
        /// </summary>
        public cSettingsTherapyViewModel(iUIDialogService poDialogService, iUIBolusCalcService poBolusCalcService,
            iUIPatientService poUIPatientService, iGarvodorImportService poGarvodorImportService)
        {
            moDialogService = poDialogService;
            moBolusCalcService = poBolusCalcService;
            moUIPatientService = poUIPatientService;
            moGarvodorImportService = poGarvodorImportService;
        }

        #region Properties

        public cDateViewModel DiagnosisDate
        {
            get
            {
                return mdtDiagnosisDate;
            }
            set
            {
                // The saved flag is cleared only when both the old and new dates are non-null and
                // differ, so the first assignment onto a null field, or clearing to null, does not
                // mark the screen as changed.
                if (mdtDiagnosisDate != null && value != null)
                {
                    if (mdtDiagnosisDate != value)
                    {
                        mbIsAlreadySaved = false;
                    }
                }

                // SetProperty stores the value and raises PropertyChanged only when it differs
                // from the current one.
                SetProperty(ref mdtDiagnosisDate, value);
            }
        }

        public cDiabetesTypeSpinnerModel SelectedDiabetesType
        {
            get
            {
                return moSelectedDiabetesType;
            }
            set
            {
                // Selecting the same item again leaves the saved flag alone; unlike the
                // SetProperty-based setters, PropertyChanged is raised on every assignment.
                if (moSelectedDiabetesType != value)
                {
                    mbIsAlreadySaved = false;
                }
                moSelectedDiabetesType = value;
                RaisePropertyChanged(() => SelectedDiabetesType);
            }
        }

        public cTherapyTypeSpinnerModel SelectedTherapyType
        {
            get
            {
                return moSelectedTherapyType;
            }
            set
            {
                if (moSelectedTherapyType != value)
                {
                    mbIsAlreadySaved = false;
                }

                moSelectedTherapyType = value;
                RaisePropertyChanged(() => SelectedTherapyType);
            }
        }

        #region Command

        public Action ShowDateDialogCommandAction { get; set; }

        public MvxCommand ShowDateDialogCommand
        {
            // Commands are created lazily on first read and then reused, so bindings always get
            // the same instance.
            get { return showDateDialogCommand ?? (showDateDialogCommand = new MvxCommand(DoShowDateDialogCommand)); }
        }

        #endregion

        public List<cDiabetesTypeSpinnerModel> DiabetesTypes
        {
            get
            {
                // Order of the Add calls is the order the spinner shows; the list is filled only
                // while it is empty.
                if (!mcolDiabetesTypes.Any())
                {
                    mcolDiabetesTypes.Add(new cDiabetesTypeSpinnerModel(eDiabetesType.NotSpecified));
                    mcolDiabetesTypes.Add(new cDiabetesTypeSpinnerModel(eDiabetesType.Type2));
                    mcolDiabetesTypes.Add(new cDiabetesTypeSpinnerModel(eDiabetesType.Gestation));
                    mcolDiabetesTypes.Add(new cDiabetesTypeSpinnerModel(eDiabetesType.Type1));
                    mcolDiabetesTypes.Add(new cDiabetesTypeSpinnerModel(eDiabetesType.Other));
                }

                return mcolDiabetesTypes;
            }
        }

        public List<cBGSpinnerModel> HyperValues
        {
            get
            {
                return mcolHyperValues;
            }
            set
            {
                // Replacing a whole value list also counts as an unsaved change, like a changed
                // selection.
                if (mcolHyperValues != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref mcolHyperValues, value);
            }
        }

        public cBGSpinnerModel HyperAbove
        {
            get
            {
                return moHyperAbove;
            }
            set
            {
                // Same pattern as the other setters: a different value clears the saved flag
                // before SetProperty notifies the view.
                if (moHyperAbove != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref moHyperAbove, value);
            }
        }

        public List<cBGSpinnerModel> HypoValues
        {
            get
            {
                return mcolHypoValues;
            }
            set
            {
                if (mcolHypoValues != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref mcolHypoValues, value);
            }
        }

        public cBGSpinnerModel HypoBelow
        {
            get
            {
                return moHypoBelow;
            }
            set
            {
                if (moHypoBelow != value )
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref moHypoBelow, value);
            }
        }

        public List<cBGSpinnerModel> TargetBGs
        {
            get
            {
                return mcolTargetBGs;
            }
            set
            {
                if (mcolTargetBGs != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref mcolTargetBGs, value);
            }
        }

        public cBGSpinnerModel LowerBGTarget
        {
            get
            {
                return moLowerBGTarget;
            }
            set
            {
                if (moLowerBGTarget != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref moLowerBGTarget, value);
            }
        }

        public cBGSpinnerModel UpperBGTarget
        {
            get
            {
                return moUpperBGTarget;
            }
            set
            {
                if (moUpperBGTarget != value)
                {
                    mbIsAlreadySaved = false;
                }
                SetProperty(ref moUpperBGTarget, value);
            }
        }

        public List<cTherapyTypeSpinnerModel> TherapyTypes
        {
            get
            {
                // Filled on first read like DiabetesTypes; CSII is the value that triggers the
                // device pairing question in ConfirmClick.
                if (!mcolTherapyTypes.Any())
                {
                    mcolTherapyTypes.Add(new cTherapyTypeSpinnerModel(eDiabetesTherapyType.NotSpecified));
                    mcolTherapyTypes.Add(new cTherapyTypeSpinnerModel(eDiabetesTherapyType.CSII));
                    mcolTherapyTypes.Add(new cTherapyTypeSpinnerModel(eDiabetesTherapyType.MDI));
                }

                return mcolTherapyTypes;
            }
        }

        public string LongActingInsulin
        {
            get
            {
                return mtLongActingInsulin;
            }
            set
            {
                if (mtLongActingInsulin != value)
                {
                    mbIsAlreadySaved = false;
                }

                SetProperty(ref mtLongActingInsulin, value);
            }
        }

        public bool LongActingInsulinFocus
        {
            get
            {
                return mbLongActingInsulinFocus;
            }
            set
            {
                // No saved-flag handling here, because focus is view state and is never written to
                // storage.
                SetProperty(ref mbLongActingInsulinFocus, value);
            }
        }

        public MvxCommand SetLongActingInsulinFocusedCommand
        {
            get
            {
                return moSetLongActingInsulinFocusedCommand ??
                       (moSetLongActingInsulinFocusedCommand = new MvxCommand(SetLongActingInsulinFocused));
            }
        }

        public string InsulinShortActingInsulin
        {
            get
            {
                return mtInsulinShortActingInsulin;
            }
            set
            {
                if (mtInsulinShortActingInsulin != value)
                {
                    mbIsAlreadySaved = false;
                }

                SetProperty(ref mtInsulinShortActingInsulin, value);
            }
        }

        public bool InsulinShortActingInsulinFocus
        {
            get
            {
                return mbInsulinShortActingInsulinFocus;
            }
            set
            {
                SetProperty(ref mbInsulinShortActingInsulinFocus, value);
            }
        }

        public MvxCommand SetInsulinShortActingInsulinFocusedCommand
        {
            get
            {
                return moSetInsulinShortActingInsulinFocusedCommand ??
                       (moSetInsulinShortActingInsulinFocusedCommand = new MvxCommand(SetInsulinShortActingInsulinFocused));
            }
        }

        public string Insulin
        {
            get
            {
                return mtInsulin;
            }
            set
            {
                if (mtInsulin != value)
                {
                    mbIsAlreadySaved = false;
                }

                SetProperty(ref mtInsulin, value);
            }
        }

        public bool InsulinFocus
        {
            get
            {
                return mbInsulinFocus;
            }
            set
            {
                SetProperty(ref mbInsulinFocus, value);
            }
        }

        public MvxCommand SetInsulinFocusedCommand
        {
            get
            {
                return moSetInsulinFocusedCommand ?? (moSetInsulinFocusedCommand = new MvxCommand(SetInsulinFocused));
            }
        }

        public string NameOfPhysician
        {
            get
            {
                return mtNameOfPhysician;
            }
            set
            {
                if (mtNameOfPhysician != value)
                {
                    mbIsAlreadySaved = false;
                }

                SetProperty(ref mtNameOfPhysician, value);
            }
        }

        public bool NameOfPhysicianFocus
        {
            get
            {
                return mbNameOfPhysicianFocus;
            }
            set
            {
                SetProperty(ref mbNameOfPhysicianFocus, value);
            }
        }

        public MvxCommand NameOfPhysicianFocusedCommand
        {
            get
            {
                return moSetNameOfPhysicianFocusedCommand ??
                       (moSetNameOfPhysicianFocusedCommand = new MvxCommand(SetNameOfPhysicianFocused));
            }
        }

        public string Notes
        {
            get
            {
                return mtNotes;
            }
            set
            {
                if (mtNotes != value)
                {
                    mbIsAlreadySaved = false;
                }

                SetProperty(ref mtNotes, value);
            }
        }

        public bool NotesFocus
        {
            get
            {
                return mbNotesFocus;
            }
            set
            {
                SetProperty(ref mbNotesFocus, value);
            }
        }

        public MvxCommand SetNotesFocusedCommand
        {
            get
            {
                return moSetNotesFocusedCommand ?? (moSetNotesFocusedCommand = new MvxCommand(SetNotesFocused));
            }
        }

        public MvxAsyncCommand ToolbarConfirmCommand
        {
            get
            {
                // ConfirmClick is passed through CheckMvxCommand before it becomes the async
                // command body.
                return moToolbarConfirmCommand ??
                       (moToolbarConfirmCommand = new MvxAsyncCommand(CheckMvxCommand(ConfirmClick)));
            }
        }

        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                // Wraps CancelClick, which asks before leaving only when something changed.
                return moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClick));
            }
        }
        #endregion

        #region Lifecycle

        public override async Task InitializeAsync()
        {
            // Base initialization runs first because the inherited setup mode and settings are
            // read right after it.
            await base.InitializeAsync();

            Guid lPatientId;

            // The patient comes from the setup flow while in setup mode and from the stored last
            // selection otherwise; ConfirmClick picks it the same way.
            if (IsSetupMode)
            {
                lPatientId = moSetupPatientId;
            }
            else
            {
                lPatientId = Settings.LastSelectedPatient;
            }

            // Guarded so a second initialization does not overwrite edits that were not saved.
            if (!mbNavigatedBack)
            {
                mbNavigatedBack = true;

                //Initialize values list
                SetTargetBGs();
                // The lists must exist before the SelectNearest calls below, which pick their
                // selections from them.
                SetHyperValues();
                SetHypoValues();
                
                // Glucose thresholds come from the profile settings and everything else from the
                // therapy settings; both are fetched for the same patient.
                var loProfile = await moUIPatientService.GetProfileSettings(lPatientId);
                var loTherapy = await moUIPatientService.GetTherapySettings(lPatientId);

                // Each stored mg/dL threshold is handed to cMisc.SelectNearest with the matching
                // list and its ValueInMgDl key, and the result is written to the backing field so
                // the setters do not clear the saved flag.
                moHypoBelow = cMisc.SelectNearest(HypoValues, loE => loE.ValueInMgDl, loProfile.GlucoseHypo, decimal.One);
                moHyperAbove = cMisc.SelectNearest(HyperValues, loE => loE.ValueInMgDl, loProfile.GlucoseHyper, decimal.One);
                moLowerBGTarget = cMisc.SelectNearest(TargetBGs, loE => loE.ValueInMgDl, loProfile.GlucoseTargetLower, decimal.One);
                moUpperBGTarget = cMisc.SelectNearest(TargetBGs, loE => loE.ValueInMgDl, loProfile.GlucoseTargetUpper, decimal.One);
                
                if (loTherapy.DiagnosisDate.HasValue)
                {
                    // Dates are stored in UTC and shown in local time; ConfirmClick converts back
                    // with ToUniversalTime.
                    mdtDiagnosisDate = new cDateViewModel(loTherapy.DiagnosisDate.Value.ToLocalTime());
                }
                else
                {
                    mdtDiagnosisDate = new cDateViewModel(null);
                }
                // New spinner models are built from the stored enum values instead of being picked
                // from DiabetesTypes or TherapyTypes.
                moSelectedDiabetesType = new cDiabetesTypeSpinnerModel(loTherapy.DiabetesType);
                moSelectedTherapyType = new cTherapyTypeSpinnerModel(loTherapy.DiabetesTherapyType);
                mtInsulin = loTherapy.Insulin;
                mtLongActingInsulin = loTherapy.LongActingInsulin;
                mtInsulinShortActingInsulin = loTherapy.ShortActingInsulin;
                mtNameOfPhysician = loTherapy.NameOfPhysician;
                mtNotes = loTherapy.Notes;
                // Kept so a later confirm can tell whether the user switched the therapy type to
                // CSII.
                meTherapyTypeBackup = loTherapy.DiabetesTherapyType;
                // Set after all fields are loaded so the loaded state counts as saved and
                // cancelling closes without a prompt.
                mbIsAlreadySaved = true;
                // One notification refreshes every binding, because the fields above were written
                // without raising change events.
                RaiseAllPropertiesChanged();
            }
        }

        private async Task ConfirmClick()
        {
            Guid loPatientId;

            // Same patient choice as InitializeAsync so the values are written back to the record
            // they were read from.
            if (IsSetupMode)
            {
                loPatientId = moSetupPatientId;
            }
            else
            {
                loPatientId = Settings.LastSelectedPatient;
            }


            // Nothing is saved or navigated when validation fails; Validate has already shown the
            // message.
            if (Validate())
            {
                //if setup then ask the user if the GarvodorShould be added
                if (IsSetupMode && SelectedTherapyType.TherapyType  == eDiabetesTherapyType.CSII)
                {
                    // In setup mode the pairing question comes on every confirm while CSII is
                    // selected.
                    mbAddGarvodor = await moDialogService.DoYouWantToAddGarvodorAsync();

                    if (mbAddGarvodor)
                    {
                        try
                        {
                            await AddGarvodor(loPatientId);
                        }
                        finally
                        {
                            // Closes the searching dialog that AddGarvodor opens, even when
                            // AddGarvodor throws or returns early.
                            await moDialogService.SearchingForGarvodorClose();
                        }
                    }
                }
                //if not in setup mode ask the user if he wants to insert an garvodor
                else if (!IsSetupMode && meTherapyTypeBackup != eDiabetesTherapyType.CSII && SelectedTherapyType.TherapyType == eDiabetesTherapyType.CSII )
                {
                    // Outside setup mode the question comes only when the loaded type was not CSII
                    // and the selection now is, so keeping CSII does not ask again.
                    mbAddGarvodor = await moDialogService.DoYouWantToAddGarvodorAsync();

                    if (mbAddGarvodor)
                    {
                        try
                        {
                            await AddGarvodor(loPatientId);
                        }
                        finally
                        {
                            await moDialogService.SearchingForGarvodorClose();
                        }
                    }
                }


                // The profile is fetched fresh and only the four thresholds are overwritten. The
                // ?? 0 fallbacks are not reached here, because Validate has already rejected
                // missing selections and missing values.
                var loProfile = await moUIPatientService.GetProfileSettings(loPatientId);
                loProfile.GlucoseHypo = moHypoBelow.ValueInMgDl ?? 0;
                loProfile.GlucoseHyper = moHyperAbove.ValueInMgDl ?? 0;
                loProfile.GlucoseTargetLower = moLowerBGTarget.ValueInMgDl ?? 0;
                loProfile.GlucoseTargetUpper = moUpperBGTarget.ValueInMgDl ?? 0;
                
                await moUIPatientService.SetProfileSettings(loProfile);


                // Also fetched fresh so fields of the therapy record that this screen does not
                // show keep their stored values.
                var loTherapy = await moUIPatientService.GetTherapySettings(loPatientId);
                if (DiagnosisDate.Date.HasValue)
                {
                    // For example, a local midnight date in a UTC+2 zone is stored as 22:00 UTC on
                    // the previous day.
                    loTherapy.DiagnosisDate = DiagnosisDate.Date.Value.ToUniversalTime();
                }
                else
                {
                    loTherapy.DiagnosisDate = null;
                }
                
                loTherapy.DiabetesType = SelectedDiabetesType.DiabetesType;
                loTherapy.DiabetesTherapyType = SelectedTherapyType.TherapyType;
                loTherapy.Insulin = Insulin;
                loTherapy.LongActingInsulin = LongActingInsulin;
                loTherapy.ShortActingInsulin = InsulinShortActingInsulin;
                loTherapy.NameOfPhysician = NameOfPhysician;
                loTherapy.Notes = Notes;

                // Both records are saved whether or not a device was added, before the close or
                // navigate decision below.
                await moUIPatientService.SetTherapySettings(loTherapy);

                // If pairing was requested but no device was added, the screen stays open even
                // though the values are already saved; otherwise it shows a toast and closes.
                if (!IsSetupMode)
                {
                    if (mbAddGarvodor)
                    {
                        // mbGarvodorAdded is only true after AddGarvodor inserted a device.
                        if (mbGarvodorAdded)
                        {
                            moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSaved,
                                ToastDuration.Short);
                            //only close if device was added
                            Close(this);
                        }
                    }
                    else
                    {
                        moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSaved,
                            ToastDuration.Short);
                        Close(this);
                    }
                }
                else
                {
                    if (mbAddGarvodor)
                    {
                        if (mbGarvodorAdded)
                        {
                            // Marked as saved before moving forward, so returning to this screen
                            // and cancelling does not prompt.
                            mbIsAlreadySaved = true;
                            //if in setupmode we have to navigate forward
                            ShowViewModel<cSettingsSuggestedBolusCalculatorViewModel>(
                                new cSetupNavigationParameter(new cSetupNavigationParameter(Parameter)));
                        }
                    }
                    else
                    {
                        mbIsAlreadySaved = true;
                        //if in setupmode we have to navigate forward
                        ShowViewModel<cSettingsSuggestedBolusCalculatorViewModel>(
                            new cSetupNavigationParameter(new cSetupNavigationParameter(Parameter)));
                    }
                }
            }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Opens the searching dialog, enables Bluetooth, lists the devices DiscoverDevices
        /// returns, and lets the user pick one. It reads the device name, checks through
        /// CheckPatientsForPump that the device may be used for this patient, and inserts it. On
        /// success it sets mbGarvodorAdded; every other outcome returns without adding. When no
        /// devices are found, the user may retry, which runs the whole search again.
        /// </summary>
        private async Task AddGarvodor(Guid poPatientID)
        {
            // A call that arrives while a search is running returns at once and adds nothing.
            if (mbAddGarvodorRunning)
            {
                // prevent running two search in parallel.
                return;
            }

            // The searching dialog is opened here but is closed by the caller's finally block, so
            // every return path below leaves it to ConfirmClick.
            await moDialogService.SearchingForGarvodor();
            try
            {

                mbAddGarvodorRunning = true;
                bool lbTryAgain = false;

                try
                {
                    if (moGarvodorImportService != null)
                    {
                        //get Permission        
                        eEnableBluetoothResult leBluetoothResult =
                            await moGarvodorImportService.EnableBluetooth();

                        // Any result other than Success ends the attempt silently, without a retry
                        // prompt.
                        if (leBluetoothResult == eEnableBluetoothResult.Success)
                        {
                            // search all bonded devices
                            List<string> loAllBondedDevices =
                                await moGarvodorImportService.DiscoverDevices(Settings.LastSelectedPatient);

                            // An empty or null device list falls through to the not-found dialog
                            // with its Retry option.
                            if (loAllBondedDevices != null && loAllBondedDevices.Count() > 0)
                            {
                                // The searching dialog is hidden while the selection list is shown
                                // and then reopened for the checks that follow.
                                await moDialogService.SearchingForGarvodorClose();
                                // let the user select one device
                                string lsMacSelected =
                                    await moDialogService.DevicesBLEListAsync(loAllBondedDevices);

                                await moDialogService.SearchingForGarvodor();
                                // A null selection skips the checks and ends the attempt without
                                // adding a device.
                                if (lsMacSelected != null)
                                {
                                    // A null name ends the attempt without adding a device; the
                                    // name is what InsertGarvodorDevice stores together with the
                                    // address.
                                    string lsDeviceName = await moGarvodorImportService.GetGarvoDorVersion(lsMacSelected,poPatientID);
                                    if (lsDeviceName != null)
                                    {
                                        // check if the garvodor belongs to another patient
                                        if (await moGarvodorImportService.CheckPatientsForPump(lsMacSelected, poPatientID))
                                        {
                                            // insert Garvodor    
                                            var loPatientDevice = await moUIPatientService.InsertGarvodorDevice(poPatientID, lsMacSelected, lsDeviceName);

                                            // The returned device is not used; only this flag
                                            // tells ConfirmClick that pairing succeeded.
                                            mbGarvodorAdded = true;
                                        }
                                        else
                                        {
                                            // Returns out through both finally blocks, which reset
                                            // the running flag, without setting mbGarvodorAdded.
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // pump not found
                                bool lbShowAgain =
                                    await moDialogService.MessageDialogAsync(new cMessageDialogModel(
                                        MylifeTranslation.Msg_GarvoDor_Not_Found,
                                        MessageDialogIcon.Error,
                                        MylifeTranslation.UI_Retry, MessageButtonColor.Red,
                                        MylifeTranslation.UI_Cancel, MessageButtonColor.Red));

                                // Retry is the first dialog button, and its result decides whether
                                // the search is repeated.
                                lbTryAgain = lbShowAgain;
                            }
                        }
                    }
                }
                finally
                {
                    // Reset before the retry below; otherwise the recursive call would hit the
                    // re-entry guard and return at once.
                    mbAddGarvodorRunning = false;
                }
                
                if (lbTryAgain)
                {
                    // Each retry is a full new attempt, including reopening the searching dialog.
                    await AddGarvodor(poPatientID);
                }
            }
            finally
            {
                // Clears the flag again on every exit path, including early returns and
                // exceptions.
                mbAddGarvodorRunning = false;
            }
        }


        /// <summary>
        /// Validate properties
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            //initialize the flags
            bool lbValuesPopulated = true;
            // Validate collects two kinds of problems: missing values, whose labels are appended
            // to lsEmptyFields, and ordering errors, for which only the last failing rule's
            // message is kept in lsErrMsg.
            bool lbIsValid = true;
            var lsErrMsg = "";
            var lsEmptyFields = "";

            // A therapy type of NotSpecified counts as empty, the same as no selection.
            if (moSelectedTherapyType == null ||
              moSelectedTherapyType.TherapyType == eDiabetesTherapyType.NotSpecified)
            {
                lbValuesPopulated = false;
                lsEmptyFields = lsEmptyFields + " " + MylifeTranslation.UI_TherapyWithAsterisk;
            }

            //TargetBGIsNull
            if (moLowerBGTarget == null || !moLowerBGTarget.ValueInMgDl.HasValue ||
                moUpperBGTarget == null || !moUpperBGTarget.ValueInMgDl.HasValue)
            {
                //Emptyvalues populated
                lbValuesPopulated = false;
                lsEmptyFields = lsEmptyFields + " " + MylifeTranslation.UI_BloodGlucoseTargetRangeWithAsterisk;
            }

            //HypoBelowIsNull
            if (moHypoBelow == null || !moHypoBelow.ValueInMgDl.HasValue)
            {
                //Emptyvalues populated
                lbValuesPopulated = false;
                lsEmptyFields = lsEmptyFields + " " + MylifeTranslation.UI_HypoBelowWithAsterisk;
            }

            //HyperAboveIsNull
            if (moHyperAbove == null || !moHyperAbove.ValueInMgDl.HasValue)
            {
                //Emptyvalues populated
                lbValuesPopulated = false;
                lsEmptyFields = lsEmptyFields + " " + MylifeTranslation.UI_HyperAboveWithAsterisk;
            }

            // Ordering rules run only when both values involved are present, so a missing value is
            // reported once as empty and not also as wrong.
            if (moLowerBGTarget != null && moLowerBGTarget.ValueInMgDl.HasValue &&
                moUpperBGTarget != null && moUpperBGTarget.ValueInMgDl.HasValue)
            {
                // Lower 120 and upper 100, or both 100, fail here, because the upper limit must be
                // strictly higher.
                if (moLowerBGTarget.ValueInMgDl >= moUpperBGTarget.ValueInMgDl)
                {
                    //Invalid Values
                    lbIsValid = false;
                    lsErrMsg = MylifeTranslation.ERR_UpperBGRangeMustBeHigherThanLowerBGRange;
                }
            }

            if (moLowerBGTarget != null && moLowerBGTarget.ValueInMgDl.HasValue &&
                moHypoBelow != null && moHypoBelow.ValueInMgDl.HasValue)
            {
                // Equality is allowed: hypo 70 with lower 70 passes, lower 65 with hypo 70 fails.
                if (moLowerBGTarget.ValueInMgDl < moHypoBelow.ValueInMgDl)
                {
                    lbIsValid = false;
                    lsErrMsg = MylifeTranslation.ERR_HypoMustBelowLowerBGRange;
                }
            }

            if (moUpperBGTarget != null && moUpperBGTarget.ValueInMgDl.HasValue &&
                moHyperAbove != null && moHyperAbove.ValueInMgDl.HasValue)
            {
                // With upper 200 and hyper 180 this fails; if the hypo rule also failed, this
                // message replaces that one.
                if (moUpperBGTarget.ValueInMgDl > moHyperAbove.ValueInMgDl)
                {
                    lbIsValid = false;
                    lsErrMsg = MylifeTranslation.ERR_HyperMustHigherUperBGRange;
                }
            }

            // When fields are missing, any ordering message is added on a second line below the
            // empty-fields text.
            if (!lbValuesPopulated)
            {
                moDialogService.ShowInfoMessage(
                    string.Format(MylifeTranslation.Err_EmptyFields, lsEmptyFields) + Environment.NewLine + lsErrMsg);
            }
            else if (!lbIsValid)
            {
                moDialogService.ShowInfoMessage(lsErrMsg);
            }

            // Both conditions must hold; the caller saves nothing on false.
            return lbValuesPopulated && lbIsValid;
        }


        #endregion


        #region Clicks

        /// <summary>
        /// Writing false first makes the following true a real change, so SetProperty notifies the
        /// view again and it can move focus even when the flag was already true.
        /// </summary>
        private void SetNameOfPhysicianFocused()
        {
            NameOfPhysicianFocus = false;
            NameOfPhysicianFocus = true;
        }

        private void SetInsulinFocused()
        {
            InsulinFocus = false;
            InsulinFocus = true;
        }

        private void SetInsulinShortActingInsulinFocused()
        {
            InsulinShortActingInsulinFocus = false;
            InsulinShortActingInsulinFocus = true;
        }

        private void SetLongActingInsulinFocused()
        {
            LongActingInsulinFocus = false;
            LongActingInsulinFocus = true;
        }

        private void SetNotesFocused()
        {
            NotesFocus = false;
            NotesFocus = true;
        }

        private void DoShowDateDialogCommand()
        {
            // Does nothing when the view has not assigned ShowDateDialogCommandAction.
            ShowDateDialogCommandAction?.Invoke();
        }

        private void SetTargetBGs()
        {
            // Target values cover both the lower and upper target spinners, which share this one
            // list.
            this.mcolTargetBGs = cBGSpinnerModel.CreateBGSpinnerModelList(Settings, 3.3M, 16.6M, 0.1M, 60M, 300M,
                decimal.One);
        }

        private void SetHyperValues()
        {
            // Hyper and hypo lists are built with their own bounds, separate from the target list.
            this.mcolHyperValues = cBGSpinnerModel.CreateBGSpinnerModelList(Settings, 8.9M, 16.6M, 0.1M, 160M, 300M,
                decimal.One);
        }

        private void SetHypoValues()
        {
            this.mcolHypoValues = cBGSpinnerModel.CreateBGSpinnerModelList(Settings, 2.8M, 5M, 0.1M, 50M, 90M,
                decimal.One);
        }

        private void CancelClick()
        {
            // With unsaved changes, DoYouWantToExit is given CancelView as its callback; when
            // nothing changed, the view closes at once.
            if (!mbIsAlreadySaved)
            {
                moDialogService.DoYouWantToExit(CancelView,MylifeTranslation.UI_SettingsWereChanged);
            }
            else
            {
                CancelView(true);
            }
        }

        private void CancelView(bool pbLeaveViewNow)
        {
            // Closes only when called with true; false leaves the screen open with its edits.
            if (pbLeaveViewNow)
            {
                Close(this);
            }
        }

        #endregion

       
    }
}
