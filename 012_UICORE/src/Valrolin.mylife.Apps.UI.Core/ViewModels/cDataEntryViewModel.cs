/*
 * Backs a screen where the user logs one diary entry for the last selected patient: blood glucose,
 * carbohydrates, basal, bolus, exercise time, a note, markers and an infusion flag, all stamped
 * with a date and time. Text fields are bound as strings, normalised to the locale decimal
 * separator and parsed into nullable decimals, and every value setter clears the saved flag that
 * Cancel checks before asking to discard changes. Save first runs Validiere, which gathers all
 * errors into one message, then stores the entry through the event service, shows a toast and
 * starts a background sync. Markers are picked on a separate screen and come back through an
 * MvvmCross messenger subscription.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.UIService;
using cMarker = Valrolin.mylife.Apps.UI.Core.Models.cMarker;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.Services.Validation;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Models;
using MvvmCross.Plugins.Messenger;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cDataEntryViewModel : cViewModelBase
    {
        /// <summary>
        /// Starts true so an untouched form closes without a prompt; every value setter sets it to
        /// false and a successful save sets it back to true.
        /// </summary>
        private bool mbAlreadySaved = true;
        private iFormattingService moFormattingService;
        private iUIDialogService moDialogService;
        private iUIOnlineAccountService moUISyncService;

        /// <summary>
        /// The messenger subscription lives only as long as this token is referenced, so it is kept
        /// in a field for the view model's lifetime.
        /// </summary>
        private readonly MvxSubscriptionToken token;
        private readonly IMvxMessenger messenger;

        #region "Properties"
        private iUIEventService moEventService;
        private iUIPatientService moPatientService;

        private cDateAndTimeViewModel moEntryDateAndTime;

        private decimal? moBloodGlucose;

        private eEntryTypes meBGEntryType;

        private cBGUnitValueConverter moBGUnitValueCOnverter;
        private string mtBloodGlucoseAsString;

        private eBloodGlucoseUnit meBloodGlucoseUnit;
        private decimal? mdCarbohydrates;

        private eEntryTypes meCarbsEntryType;
        private string mtCarbohydratesAsString;

        private decimal? mdBasal;

        private eEntryTypes meBasalEntryType;
        private string mtBasalAsString;

        private decimal? mdBolus;

        private eEntryTypes meBolusEntryType;
        private string mtBolusAsString;

        private string mtExercise;

        private bool mbIsPenUser;
        private bool mbIsNoteEditable;
        private bool mbInfusionChecked;

        private string mtNote;

        private List<cMarker> markers = new List<cMarker>();

        public cDateAndTimeViewModel EntryDateAndTime { get => moEntryDateAndTime; set { if (this.moEntryDateAndTime != null && value != null && this.moEntryDateAndTime.Date != value.Date && this.moEntryDateAndTime.Time != value.Time) { this.mbAlreadySaved = false; }; SetProperty(ref moEntryDateAndTime, value); } }

        public decimal? BloodGlucose { get => moBloodGlucose; set { mbAlreadySaved = false; SetProperty(ref moBloodGlucose, value); SetNoteEditable(); } }

        public eEntryTypes BGEntryType { get => meBGEntryType; set { meBGEntryType = value; RaisePropertyChanged(nameof(BGEntryType)); } }
        /// <summary>
        /// Created lazily on first use and then reused for every parse of the glucose text.
        /// </summary>
        private cBGUnitValueConverter BGUnitValueCOnverter { get { if (null == moBGUnitValueCOnverter) { moBGUnitValueCOnverter = new cBGUnitValueConverter(); } return moBGUnitValueCOnverter; } }

        /// <summary>
        /// Both '.' and ',' become the locale separator before parsing, so "5.5" and "5,5" both
        /// parse when the separator is ','. The text is converted to a numeric value in the current
        /// BGUnit. Clearing the text also drops the markers, and GoToMarkerList refuses to open
        /// without glucose text.
        /// </summary>
        public string BloodGlucoseAsString { get => mtBloodGlucoseAsString; set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", moFormattingService.GetDecimalSeparator()); value = value.Replace(",", moFormattingService.GetDecimalSeparator()); }; mtBloodGlucoseAsString = value; RaisePropertyChanged(nameof(BloodGlucoseAsString)); BloodGlucose = (decimal?)BGUnitValueCOnverter.ConvertBack(value, null, this.BGUnit, null); if (string.IsNullOrEmpty(mtBloodGlucoseAsString)) { this.Markers = new List<cMarker>(); } } }

        public eBloodGlucoseUnit BGUnit { get => meBloodGlucoseUnit; set => SetProperty(ref meBloodGlucoseUnit, value); }

        public decimal? Carbohydrates { get => mdCarbohydrates; set { mbAlreadySaved = false; SetProperty(ref mdCarbohydrates, value); SetNoteEditable(); } }

        public eEntryTypes CarbsEntryType { get => meCarbsEntryType; set { meCarbsEntryType = value; RaisePropertyChanged(nameof(CarbsEntryType)); } }

        /// <summary>
        /// Same separator normalisation as the glucose text; when text is present but Carbohydrates
        /// stays null, Validiere reports the field as invalid.
        /// </summary>
        public string CarbohydratesAsString { get => mtCarbohydratesAsString; set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", moFormattingService.GetDecimalSeparator()); value = value.Replace(",", moFormattingService.GetDecimalSeparator()); }; SetProperty(ref mtCarbohydratesAsString, value); Carbohydrates = cDecimalStringConverter.ToDecimal(value); } }

        public decimal? Basal { get => mdBasal; set { mbAlreadySaved = false; SetProperty(ref mdBasal, value); SetNoteEditable(); } }

        public eEntryTypes BasalEntryType { get => meBasalEntryType; set { meBasalEntryType = value; RaisePropertyChanged(nameof(BasalEntryType)); } }

        public string BasalAsString { get => mtBasalAsString; set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", moFormattingService.GetDecimalSeparator()); value = value.Replace(",", moFormattingService.GetDecimalSeparator()); }; SetProperty(ref mtBasalAsString, value); Basal = cDecimalStringConverter.ToDecimal(value); } }

        /// <summary>
        /// Validiere separately limits the bolus to the range 0.1 to 500.
        /// </summary>
        [cBolusValueValidation()]
        public decimal? Bolus { get => mdBolus; set { mbAlreadySaved = false; SetProperty(ref mdBolus, value); SetNoteEditable(); } }

        public eEntryTypes BolusEntryType { get => meBolusEntryType; set { meBolusEntryType = value; RaisePropertyChanged(nameof(BolusEntryType)); } }

        /// <summary>
        /// The raw text is kept beside the parsed value so Validiere can tell an empty field from
        /// text that did not parse.
        /// </summary>
        public string BolusAsString { get => mtBolusAsString; set { if (!string.IsNullOrWhiteSpace(value)) { value = value.Replace(".", moFormattingService.GetDecimalSeparator()); value = value.Replace(",", moFormattingService.GetDecimalSeparator()); }; SetProperty(ref mtBolusAsString, value); Bolus = cDecimalStringConverter.ToDecimal(value); } }

        public string Exercise { get => mtExercise; set { mbAlreadySaved = false; SetProperty(ref mtExercise, value); SetNoteEditable(); } }

        public bool IsPenUser { get => mbIsPenUser; set => SetProperty(ref mbIsPenUser, value); }

        public bool IsNoteEditable { get => mbIsNoteEditable; set => SetProperty(ref mbIsNoteEditable, value); }

        public bool InfusionChecked { get => mbInfusionChecked; set { mbAlreadySaved = false; SetProperty(ref this.mbInfusionChecked, value); } }

        /// <summary>
        /// The note can be edited only after at least one measurement or an exercise time has been
        /// entered; each value setter calls this again after storing its value.
        /// </summary>
        private void SetNoteEditable()
        {
            IsNoteEditable = (null != this.BloodGlucose) || (null != this.Carbohydrates) || (null != this.Basal) || (null != this.Bolus) || !String.IsNullOrEmpty(this.Exercise);
        }

        [Required()]
        public string Note { get => mtNote; set { this.mbAlreadySaved = false; SetProperty(ref mtNote, value); } }
        public List<cMarker> Markers { get => markers; set { this.mbAlreadySaved = false; SetProperty(ref this.markers, value); } }
        #endregion "Properties"

        #region "Constructors"
        /// <summary>
        /// The messenger subscription is set up here, before any other field, so marker selections
        /// sent later reach GetSelectedItems. The entry time defaults to the moment of
        /// construction.
        /// </summary>
        public cDataEntryViewModel(iUIEventService poEventService, IMvxMessenger poMessenger, iUIDialogService poDialogService, iUIPatientService poPatientService, iFormattingService poFormattingService, iUIOnlineAccountService poUISyncService)
        {
            this.messenger = poMessenger;

            token = this.messenger.Subscribe<cSelectedItemsMessage>(GetSelectedItems);

            Title = MylifeTranslation.DataEntry;

            moEventService = poEventService;
            moDialogService = poDialogService;
            moEntryDateAndTime = new cDateAndTimeViewModel(DateTime.Now);
            moPatientService = poPatientService;
            this.moFormattingService = poFormattingService;
            this.moUISyncService = poUISyncService;
        }

        public async override Task InitializeAsync()
        {
            await base.InitializeAsync();

            // The patient type decides whether the screen shows pen-user options.
            cPatientType loPatientType = await moPatientService.GetPatientType(Settings.LastSelectedPatient);
            IsPenUser = loPatientType.IsPenUser;


            BGUnit = Settings.BloodGlucoseUnit;
            SetNoteEditable();

            // The glucose entry type follows the stored unit: the molarity-based unit selects
            // mmol/L and any other unit selects mg/dL.
            if (Settings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                BGEntryType = eEntryTypes.BloodGlucose_MmolL;
            }
            else
            {
                BGEntryType = eEntryTypes.Bloodglucose_MgDl;
            }

            CarbsEntryType = eEntryTypes.Carbohydrates;
            BasalEntryType = eEntryTypes.Basal;
            BolusEntryType = eEntryTypes.Bolus;
        }
        #endregion "Constructors"

        #region "ToolbarButtons"

        private MvxCommand moToolbarCancelCommand;
        /// <summary>
        /// Toolbar left button command
        /// </summary>
        public MvxCommand ToolbarCancelCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClicked));

        /// <summary>
        /// Leaves at once when nothing is unsaved or the form is empty; otherwise the dialog
        /// service asks the user, and CancelView is passed as its callback.
        /// </summary>
        private void CancelClicked()
        {
            if (mbAlreadySaved || AllFieldsEmpty())
            {
                CancelView(true);
            }
            else
            {
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_DataEntryWereChanged);
            }
        }

        /// <summary>
        /// Closes only when the argument is true, so a confirmation callback that passes false
        /// keeps the user on the screen.
        /// </summary>
        private void CancelView(bool pbLeaveView)
        {
            if (pbLeaveView)
            {
                Close(this);
            }
        }

        private MvxAsyncCommand moToolbarConfirmCommand;
        /// <summary>
        /// Toolbar right button command
        /// </summary>
        public MvxAsyncCommand ToolbarConfirmCommand => moToolbarConfirmCommand ?? (moToolbarConfirmCommand = new MvxAsyncCommand(this.CheckMvxCommand(SaveDataEntryAsync)));

        /// <summary>
        /// Speichern Taste
        /// </summary>
        /// <returns></returns>
        public async Task SaveDataEntryAsync()
        {
            if (Validiere())
            {
                Guid tcPatientGuid = Settings.LastSelectedPatient;

                // Joins the date part of Date with the hours, minutes and seconds of Time;
                // sub-second parts are dropped.
                DateTime ldEntryDate = new DateTime(EntryDateAndTime.Date.Year, EntryDateAndTime.Date.Month, EntryDateAndTime.Date.Day, EntryDateAndTime.Time.Hours, EntryDateAndTime.Time.Minutes, EntryDateAndTime.Time.Seconds);

                int? liExercise = GetMinutesFromExercise();

                if (this.IfDataHasBeenChanged(liExercise))
                {
                    await moEventService.EnterEventData(tcPatientGuid, ldEntryDate, BloodGlucose, Carbohydrates, Basal, Bolus, liExercise, Note, Markers.Select(x => x.Marker), InfusionChecked);
                    // Set before the view closes so a later cancel on this instance would not
                    // prompt.
                    mbAlreadySaved = true;
                    moDialogService.ToastNotification(MylifeTranslation.Msg_ValuesSavedToLogbook);
                    // The sync task is discarded on purpose: the view closes without waiting for
                    // it, and a failure there does not affect the save that has already finished.
                    _ = this.moUISyncService.StartRestrictedAutomaticSync(tcPatientGuid);
                }
                CancelView(true);
            }
        }

        /// <summary>
        /// Returns false only when all numeric values and exercise are null, the marker list is
        /// empty and infusion is unchecked. A note alone therefore does not cause a save. If
        /// Markers were null, the count comparison would be false and the method would return true.
        /// </summary>
        private bool IfDataHasBeenChanged(int? liExercise)
        {
            if (BloodGlucose == null && Carbohydrates == null && Basal == null && Bolus == null && liExercise == null && Markers?.Count == 0) 
            {
                if (!InfusionChecked)
                {
                    return false;
                }
            }
            return true;
        }
        public Action ShowDateAndTimeDialogCommandAction { get; set; }

        private MvxCommand showDateAndTimeDialogCommand;
        /// <summary>
        /// Datum, Uhrzeit PopUp
        /// </summary>
        public MvxCommand ShowDateAndTimeDialogCommand => showDateAndTimeDialogCommand ?? (showDateAndTimeDialogCommand = new MvxCommand(DoShowDateAndTimeDialogCommand));

        private void DoShowDateAndTimeDialogCommand()
        {
            // The view sets this action to open its own date and time picker; if none is set, the
            // command does nothing.
            ShowDateAndTimeDialogCommandAction?.Invoke();
        }

        private MvxCommand moGoToMarkerListCommand;

        public MvxCommand GoToMarkerListCommand => moGoToMarkerListCommand ?? (moGoToMarkerListCommand = new MvxCommand(GoToMarkerList));

        /// <summary>
        /// Markers belong to the glucose reading, so the picker opens only when glucose text is
        /// present. The current selection is sent as ids, each followed by '/', for example ids 3
        /// and 7 become "3/7/".
        /// </summary>
        private void GoToMarkerList()
        {
            if (string.IsNullOrEmpty(BloodGlucoseAsString))
            {
                return;
            }

            string lsMarkers = string.Empty;
            foreach (cMarker marker in Markers)
            {
                lsMarkers += marker.Id + "/";
            }

            ShowViewModel<cMarkersViewModel>(new { idList = lsMarkers});
        }
        #endregion "ToolbarButtons"

        #region "Einträge validieren"
        /// <summary>
        /// Runs every check, adds each failure to one message and shows it in a single info dialog.
        /// Format problems come first, then the future-date check, then the range checks. Returns
        /// true only when no check failed.
        /// </summary>
        private bool Validiere()
        {

            bool blValid = true;

            string tcErrormessage = "";

            // Glucose text that did not parse is invalid. In mg/dL mode any decimal point or comma
            // is also rejected, so "120.5" fails even though it parses.
            if (!string.IsNullOrWhiteSpace(BloodGlucoseAsString)
                && (!BloodGlucose.HasValue
                    ||
                    (!string.IsNullOrWhiteSpace(BloodGlucoseAsString) && BloodGlucose != null && BGUnit == eBloodGlucoseUnit.BasedOnWeight && (BloodGlucoseAsString.Contains(".") || BloodGlucoseAsString.Contains(",")))
                ))
            {
                blValid = false;

                tcErrormessage += string.Format(MylifeTranslation.Val_FieldHasNotValidValue, MylifeTranslation.BloodGlucose, BloodGlucoseAsString);

            }

            if (!string.IsNullOrWhiteSpace(CarbohydratesAsString))
            {
                if (null == Carbohydrates)
                {
                    blValid = false;

                    tcErrormessage += string.Format(MylifeTranslation.Val_FieldHasNotValidValue, MylifeTranslation.Carbohydrates, CarbohydratesAsString);
                }
            }

            if (!string.IsNullOrWhiteSpace(BolusAsString))
            {
                if (null == Bolus)
                {
                    blValid = false;

                    tcErrormessage += string.Format(MylifeTranslation.Val_FieldHasNotValidValue, MylifeTranslation.Bolus, BolusAsString);
                }
            }

            if (!string.IsNullOrWhiteSpace(BasalAsString))
            {
                if (null == Basal)
                {
                    blValid = false;

                    tcErrormessage += string.Format(MylifeTranslation.Val_FieldHasNotValidValue, MylifeTranslation.Basal, BasalAsString);
                }
            }


            // Rejects a date after today, or today's date with a time later than now; for example
            // 14:05 entered at 14:00 fails.
            if (EntryDateAndTime.Date.Date > DateTime.Now.Date || (DateTime.Now.Date == EntryDateAndTime.Date.Date && DateTime.Now.TimeOfDay.Subtract(EntryDateAndTime.Time).TotalMinutes < 0))
            {
                blValid = false;

                tcErrormessage = tcErrormessage + Environment.NewLine + MylifeTranslation.ERR_DateInFuture;
            }

            // The basal range is 0.1 to 500 units, limits included.
            if (Basal != null)
            {
                if (Basal < 0.1M || Basal > 500.0M)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_InRangeFromTo, MylifeTranslation.Basal, 0.1M, 500M, MylifeTranslation.UI_Unit_U);
                }
            }

            if (Bolus != null)
            {
                if (Bolus < 0.1M || Bolus > 500.0M)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_InRangeFromTo, MylifeTranslation.Bolus, 0.1M, 500M, MylifeTranslation.UI_Unit_U);
                }
            }


            // The limits 10 and 900 are in mg/dL; the message converts them into the user's unit
            // so they match what the user typed.
            if (BloodGlucose != null)
            {
                if (BloodGlucose < 10.0M || BloodGlucose > 900.0M)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_InRangeFromTo, MylifeTranslation.BloodGlucose, cBGUnitValueConverter.ConvertFromMgDLToString(10.0M, this.BGUnit, Settings.DecimalFormatProvider), cBGUnitValueConverter.ConvertFromMgDLToString(900.0M, this.BGUnit, Settings.DecimalFormatProvider), Converters.cBGValueAndUnitToStringConverter.GetUnit(this.BGUnit));
                }
            }

            if (Carbohydrates != null)
            {
                // Carbohydrates may be zero; the upper limit is 225.
                if (Carbohydrates < 0.0M || Carbohydrates > 225.0M)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_InRangeFromTo, MylifeTranslation.Carbohydrates, "0", "225", MylifeTranslation.UI_Unit_CarbsShort);
                }
            }

            // A result of -1 means the text did not parse. Any other value must be 1 to 240
            // minutes, so "4:01" (241) fails the range check.
            int? liNullableExercise = this.GetMinutesFromExercise();

            if (null != liNullableExercise)
            {
                if (liNullableExercise == -1)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_FieldHasNotValidValue, MylifeTranslation.Exercise, this.Exercise);
                }
                else if (liNullableExercise < 1 || liNullableExercise > 240)
                {
                    blValid = false;

                    tcErrormessage = tcErrormessage + Environment.NewLine + string.Format(MylifeTranslation.Val_InRangeFromTo, MylifeTranslation.Exercise, "1", "240", MylifeTranslation.UI_Unit_Minute);
                }
            }

            if (!blValid)
            {
                // Trim removes the leading newline that comes first when only range or date errors
                // were added.
                moDialogService.ShowInfoMessage(tcErrormessage.Trim());
            }

            return blValid;
        }

        /// <summary>
        /// Test for no changes => CancelView without warning
        /// </summary>
        /// <returns></returns>
        private bool AllFieldsEmpty()
        {
            return
                Basal == null
                && BloodGlucose == null
                && Bolus == null
                && Carbohydrates == null
                && String.IsNullOrWhiteSpace(Exercise)
                && !Markers.Any()
                && String.IsNullOrWhiteSpace(Note)
                && !InfusionChecked;
        }

        /// <summary>
        /// Returns null for empty text and -1 for text that cannot be read. Otherwise it returns
        /// the total minutes. "45" gives 45 and "1:30" gives 90. "1:5" gives -1 because the minutes
        /// part must be two characters. Text with more than one colon also gives -1.
        /// </summary>
        private int? GetMinutesFromExercise()
        {
            int liMinutes = 0;
            int liHours = 0;

            if (string.IsNullOrWhiteSpace(Exercise))
            {
                return null;
            }
            else
            {
                string[] larrTimeSplit = Exercise.Split(':');

                if (larrTimeSplit.Length == 1)
                {
                    if (!int.TryParse(larrTimeSplit.ElementAt(0), out liMinutes))
                    {
                        return -1;
                    }

                    return liMinutes;
                }
                else if (larrTimeSplit.Length == 2)
                {
                    if (!int.TryParse(larrTimeSplit.ElementAt(0), out liHours))
                    {
                        return -1;
                    }

                    if (!int.TryParse(larrTimeSplit.ElementAt(1), out liMinutes) || larrTimeSplit.ElementAt(1).Length != 2)
                    {
                        return -1;
                    }

                    // Hours are converted and added to the minutes; the minutes part itself is not
                    // limited to 0-59, so "1:75" yields 135.
                    liMinutes += (liHours * 60);

                    return liMinutes;
                }
                else
                {
                    return -1;
                }
            }
        }
        #endregion "Einträge validieren"

        /// <summary>
        /// Called by the messenger when the marker screen sends its selection; replacing the list
        /// marks the form as unsaved.
        /// </summary>
        private void GetSelectedItems(cSelectedItemsMessage selectedItemsMessage)
        {
            this.Markers = selectedItemsMessage.Markers;
        }
    }
}
