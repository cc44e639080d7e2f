/*
 * Gathers a patient's diary events for a chosen time frame and turns them into a ReportInputData
 * object for PDF report generation, and manages the list of selectable report time frames. The
 * constructor stores the services, and a view picks a frame through SelectedTimeFrame or through
 * the date-to-date popup and CustomDateSelected. GetReportData reads that frame, loads the events
 * and patient data, groups the events by type id into value sequences and sets PDFName.
 * ShowDetailView then passes PDFName on, so GetReportData must run first for the name to be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService;
using UIEventService = Valrolin.mylife.Apps.Services.UIService.UIEventService;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Services;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.UI.Core.Factories;
using IxraRel.CommonDataModel;
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Converters;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cPDFReportViewModel : cViewModelBase
    {
        iUIEventService moUIEventService;
        iUIPatientService moUIPatientService;
        iUIBolusCalcService moUIBolusCalcService;
        iUISettingsService moUISettingsService;

        public cPDFReportViewModel
            (
                iSharedDataService poSharedDataService,
                iUIEventService poUIEventService,
                iUIPatientService poUIPatientService,
                iUIBolusCalcService poUIBolusCalcService,
                iUISettingsService poUISettingsService
            )
        {
            SharedData = poSharedDataService;
           
            // Both ends start at today's date, so a custom range opens as a single-day span until
            // the user changes it.
            DateToDate = new cDateToDateViewModel(DateTime.Now.Date, DateTime.Now.Date);

            // The view invokes this delegate after the user confirms a custom range in the popup.
            this.CustomDateSelected = new Action(CustomDateSelectedAction);
            moUIEventService = poUIEventService;
            moUIPatientService = poUIPatientService;
            moUIBolusCalcService = poUIBolusCalcService;
            moUISettingsService = poUISettingsService;
        }

        /// <summary>
        /// Copies the popup's range into the custom frame and selects it through the field rather
        /// than the setter. Going through the setter would treat a custom frame as a request to
        /// show the popup again and return without selecting it.
        /// </summary>
        private void CustomDateSelectedAction()
        {
            cTimeFrame loTimeFrame = TimeFrames.Where(x => x.IsCustom).First();
            loTimeFrame.Set(DateToDate.From, DateToDate.To);
            moSelectedTimeFrame = loTimeFrame;    
            RaisePropertyChanged("SelectedTimeFrame");
         }

        public iSharedDataService SharedData { get; private set; }

        /// <summary>
        /// Returns the shared service's own list, so the Add and RemoveAt calls in
        /// SelectedTimeFrame change the list for every reader of SharedData.
        /// </summary>
        public List<cTimeFrame> TimeFrames
        {
            get { return SharedData.ReportTimeFrameItems; }
        }

        public string PDFName { get; set; }

        public cDateToDateViewModel DateToDate
        {
            get { return moDateToDate; }
            set { moDateToDate = value; RaisePropertyChanged("DateToDate"); }
        }

        public async override Task InitializeAsync()
        {
            await base.InitializeAsync(); 
            var patient = moUIPatientService.GetPatient(this.Settings.LastSelectedPatient);           
        }

        public async Task<ReportInputData> GetReportData()
        {
            // Waits for base initialization so that Settings, used for the unit, locale, patient
            // and profile below, is available.
            await this.EnsureInitialized();

            ReportInputData loReportInputData = null;                 

            IEnumerable<BgValue> lcolBGValues = new List<BgValue>();
            IEnumerable<BolusValue> lcolBolus = new List<BolusValue>();
            IEnumerable<CarbValue> lcolCarb = new List<CarbValue>();
            IEnumerable<BasalValue> lcolPenBasal = new List<BasalValue>();
            IEnumerable<BasalrateValue> lcolInsulinRate = new List<BasalrateValue>();
            IEnumerable<ExerciseDurationValue> lcolExerciseDurationValues = new List<ExerciseDurationValue>();

            // Any unit setting other than BasedOnMolarity falls back to mg/dL.
            BgUnit lBGUnit = BgUnit.MgPerDeciliter;
            if (this.Settings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                lBGUnit = BgUnit.MmolPerLiter;
            }

            DateTime loStartDate = this.SelectedTimeFrame.FromDate;
            DateTime loEndDate = this.SelectedTimeFrame.ToDate;

            cLocale loUILocale = new cLocale(Settings.Locale);

            string laDiabetesTherapeutischerAnsatz = await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, Settings.LastSelectedAppProfile, "");
            eCountryRestrictedURL loCountryRestrictedURLType = GetRestrictedCountry(laDiabetesTherapeutischerAnsatz);

            cPatientTherapy loPatientTherapy = await moUIPatientService.GetTherapySettings(this.Settings.LastSelectedPatient);
            TherapyType ltTherapyType;
            // Only MDI maps to Pen; every other therapy type is reported as Pump.
            if (loPatientTherapy.DiabetesTherapyType == eDiabetesTherapyType.MDI)
            {
                ltTherapyType = TherapyType.Pen;
            }
            else
            {
                ltTherapyType = TherapyType.Pump;
            }

            //alle Event für sie Periode erhalten, dann nach Typ sortieren
            var lcolEvents = await moUIEventService.GetEventsForReport(loStartDate.Date, loEndDate.Date.AddDays(1).AddSeconds(-1),
                this.Settings.LastSelectedPatient, cEventFactory.ToViewModel);

            // Initializes all event view models concurrently, because the conversions below read
            // their loaded state.
            await Task.WhenAll(lcolEvents.Select(x => x.EnsureInitialized()));

            cPatient loPatient = await moUIPatientService.GetPatient(this.Settings.LastSelectedPatient);
            cPatientProfile profile = await moUIPatientService.GetProfileSettings(this.Settings.LastSelectedPatient);

            // The last name and the six-digit yyMMdd date of generation are joined with no
            // separator.
            this.PDFName = @"mylifeApp_Report_" + loPatient.LastName + DateTime.Now.ToString("yyMMdd") + @".pdf";

            // Each Select below is lazy, so the conversion runs whenever ReportInputData's
            // consumer enumerates the sequence. When a type has no events, the empty list created
            // above is kept.
            var lcolBgEvent = lcolEvents.Where(x => x.EventTypeId == 1 || 
                                                        x.EventTypeId == 2);
            if (lcolBgEvent != null && lcolBgEvent.Any())
            {
                lcolBGValues = lcolBgEvent.Select(x => x.ToBGValue());
            }

            var lcolBolusEvent = lcolEvents.Where(x => x.EventTypeId == 5 ||
                                                            x.EventTypeId == 6 ||
                                                            x.EventTypeId == 7);
            if (lcolBolusEvent != null && lcolBolusEvent.Any())
            {
                lcolBolus = lcolBolusEvent.Select(x => x.toBolusValue());
            }

            var lcolCarbEvent = lcolEvents.Where(x => x.EventTypeId == 8);
            if (lcolCarbEvent != null && lcolCarbEvent.Any())
            {
                lcolCarb = lcolCarbEvent.Select(x => x.ToCarbValue());
            }

            var lcolPenBasalEvent = lcolEvents.Where(x => x.EventTypeId == 22);
            if (lcolPenBasalEvent != null && lcolPenBasalEvent.Any())
            {
                lcolPenBasal = lcolPenBasalEvent.Select(x => x.ToBasalValue());
            }
            
            // Events with type id 17 or 12 become basal rate values. A closing entry may be added
            // so the last rate has an end point in the report.
            var lcolPumpEvent = lcolEvents.Where (x => x.EventTypeId == 17 || x.EventTypeId == 12);

            if(lcolPumpEvent != null && lcolPumpEvent.Any())
            {
                lcolInsulinRate = lcolPumpEvent.Select(x => x.ToBasalRateValue());

                IEnumerable<BasalrateValue> lcolFakeFinishBasalrate = await GetFakeFinishBasalRateEvent(lcolInsulinRate, this.Settings.LastSelectedPatient);

                if (lcolFakeFinishBasalrate != null && lcolFakeFinishBasalrate.Any())
                {
                    // The closing entry is placed before the real rates in the sequence rather
                    // than sorted by time.
                    lcolInsulinRate = lcolFakeFinishBasalrate.Concat(lcolInsulinRate);
                }
            }

            var lcolExerciseDurationEvent = lcolEvents.Where(x => x.EventTypeId == 9);
            if (lcolExerciseDurationEvent != null && lcolExerciseDurationEvent.Any())
            {
                lcolExerciseDurationValues = lcolExerciseDurationEvent.Select(x => x.ToExerciseDurationValue());
            }

            try
            {

                // The int casts drop any fractional part, so a limit of 70.9 becomes 70. If
                // anything here throws, such as Birthdate.Value on a patient with no birth date,
                // the catch swallows the exception and null is returned.
                loReportInputData = new ReportInputData
                {
                    CountryRestrictedURL = loCountryRestrictedURLType,

                    Patient = new Patient
                    {
                        Birthdate = loPatient.DateOfBirthLocalDate.Value,
                        FamilyName = loPatient.LastName,
                        FirstName = loPatient.FirstName,
                        LimitHyper = (int)profile.GlucoseHyper,
                        LimitHypo = (int)profile.GlucoseHypo,
                        TargetBgUpper = (int)profile.GlucoseTargetUpper,
                        TargetBgLower = (int)profile.GlucoseTargetLower,
                        TherapyType = ltTherapyType,
                    },

                    Configuration = new StatisticsConfiguration
                    {
                        BgUnit = lBGUnit,
                        LanguageCode = loUILocale.CultureInfo.TwoLetterISOLanguageName,
                    },

                    BgValues = lcolBGValues,
                    BolusValues = lcolBolus,
                    CarbValues = lcolCarb,
                    BasalrateValues = lcolInsulinRate,
                    ExerciseDurationValues = lcolExerciseDurationValues,
                    PenBasalValues = lcolPenBasal,

                    StartDate = loStartDate.Date,
                    EndDate = loEndDate.Date.AddDays(1).AddSeconds(-1),

                };

                return loReportInputData;

            }
            catch (Exception)
            {
                
            }

            return loReportInputData;
            
        }

        /// <summary>
        /// The check is case-insensitive and matches "fr" anywhere in the value, so "fr-FR" and
        /// "FR" give FR while "de-DE", null or whitespace give None.
        /// </summary>
        eCountryRestrictedURL GetRestrictedCountry(string lcCountry)
        {
            if (string.IsNullOrWhiteSpace(lcCountry))
            {
                return eCountryRestrictedURL.None;
            }
            else
            {

                if (lcCountry.ToLower().Contains("fr"))
                {
                    return eCountryRestrictedURL.FR;
                }
            }

            return eCountryRestrictedURL.None;

        }

        /// <summary>
        /// Builds a single closing basal rate entry after the latest rate, or returns null when
        /// that rate already lies in hour 23.
        /// </summary>
        private async Task<IEnumerable<BasalrateValue>> GetFakeFinishBasalRateEvent(IEnumerable<BasalrateValue> pcolBasalrateValues, Guid poPatientId)
        {
            BasalrateValue oEventLast = pcolBasalrateValues.OrderByDescending(x => x.Timestamp).FirstOrDefault();


            // Because hour 23 returns here, the AddHours(1).Hour below is at most 23 and never
            // wraps to 0 on the same date.
            if (oEventLast.Timestamp.Hour == 23)
            {
                return null;
            }
            UIEventService.cLastValues lLastValues = await moUIEventService.GetLastEventValues(poPatientId);

            DateTime? lFakeFinishEventTimeStamp = null;

            // An import time counts only when it is on the same day as the last rate and later
            // than it. In that case the entry ends one second before the recorded basal end, or at
            // the import time when no end is stored.
            if (lLastValues.GarvodorImportDateTime != null && lLastValues.GarvodorImportDateTime.Value.Date == oEventLast.Timestamp.Date && lLastValues.GarvodorImportDateTime.Value > oEventLast.Timestamp)
            {
                if (lLastValues.BasalRateDateTimeEnd != null)
                {
                    lFakeFinishEventTimeStamp = lLastValues.BasalRateDateTimeEnd.Value.AddSeconds(-1);
                }
                else
                {
                    lFakeFinishEventTimeStamp = lLastValues.GarvodorImportDateTime.Value;
                }

            }
            else
            {
                // Otherwise the entry falls on the next full hour of the same day. A last rate at
                // 14:35 gives 15:00.
                lFakeFinishEventTimeStamp = new DateTime(oEventLast.Timestamp.Year, oEventLast.Timestamp.Month, oEventLast.Timestamp.Day, oEventLast.Timestamp.AddHours(1).Hour, 0, 0);
            }

            return new[]
            {
                new BasalrateValue(null, lFakeFinishEventTimeStamp.Value)
            };
        }

        public cTimeFrame SelectedTimeFrame
        {

            get { return moSelectedTimeFrame; }

            set
            {
                // A null assignment, which a binding may send, leaves the selection unchanged.
                if (value == null) return;

                // Choosing the custom frame does not select it. It adds a reset option once,
                // holding the custom frame's dates at that moment, and opens the popup. The
                // selection happens later in CustomDateSelectedAction.
                if (value.IsCustom)
                {
                    if (!TimeFrames.Any(loSlot => loSlot.IsResetOption))
                    {
                        cTimeFrame reset = new cTimeFrame
                        (
                            MylifeTranslation.UI_ResetTimeFrame,
                            value.FromDate,
                            value.ToDate,
                            false,
                            true
                        );
                        TimeFrames.Add(reset);
                    }
                    if (DisplayPopup != null)
                        DisplayPopup();
                    return;
                }

                // The reset option restores the custom frame to the dates saved when the reset
                // option was created, then reopens the popup without changing the selection.
                if (value.IsResetOption)
                {
                    TimeFrames.Where(loTimeSlot => loTimeSlot.IsCustom).FirstOrDefault().Set(value.FromDate, value.ToDate);
                    if (DisplayPopup != null)
                        DisplayPopup();
                    return;
                }

                //Remove Reset Option
                if (TimeFrames.Where(loSlotObj => loSlotObj.IsResetOption).FirstOrDefault() != null)
                {
                    // The reset option is added with Add, so it is expected to be the last item,
                    // and removing by index relies on that.
                    TimeFrames.RemoveAt(TimeFrames.Count - 1);
                }

                moSelectedTimeFrame = value;
                RaisePropertyChanged("SelectedTimeFrame");
            }
        }

        /// <summary>
        /// Set by the view; when it is null, custom and reset choices only update the time frames.
        /// </summary>
        public Action DisplayPopup { get; set; }

        public void ShowDetailView()
        {
            // PDFName is null until GetReportData has run.
            base.ShowViewModel<cPDFReportDetailViewModel>(new
            {
                poParameter = PDFName,
            });
        }

        cTimeFrame moSelectedTimeFrame;
        MvxCommand moToolbarCancelCommand;
        public MvxCommand ToolbarCancelCommand
        {
            // The command is created on first access and reused afterwards.
            get { return moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClick)); }
        }


        cDateToDateViewModel moDateToDate;
        public Action CustomDateSelected;

        private void CancelClick()
        {
            // Closes this view model without producing a report.
            Close(this);
        }
    }
}
