/*
 * Sorts one patient's glucose events over a chosen span of days into below-target, within-target
 * and above-target lists, and records the highest value found. CalculateStatistics loads the
 * patient's profile thresholds and the events, then converts the thresholds from mg/dL into the
 * unit the settings select. It fills the fields that the read-only properties expose. Callers must
 * await CalculateStatistics before reading those properties, and each call replaces the previous
 * results.
 */
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.UI.Core.Factories;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.UI.Converters;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cDayStatisticService : iDayStatisticService
    {

        #region membervariablen

        private iUIPatientService moPatientService;
        private iUIEventService moEventService;

        /// <summary>
        /// Each call to CalculateStatistics assigns new list instances, so a caller still holding
        /// an older list keeps the old results. Before the first call these fields, and the getters
        /// that return them, are null.
        /// </summary>
        private List<cDayStatisticModel> withinTarget;
        private List<cDayStatisticModel> belowTarget;
        private List<cDayStatisticModel> aboveTarget;
        /// <summary>
        /// Hypo and hyper are converted and exposed, but events are classified only against the two
        /// target bounds.
        /// </summary>
        private decimal glucoseHypo;
        private decimal glucoseHyper;
        private decimal glucoseTargetUpper;
        private decimal glucoseTargetLower;
        /// <summary>
        /// Starts at zero, so it stays zero when there are no events or when every value is zero or
        /// below.
        /// </summary>
        private decimal glucoseMaxValue;

        #endregion

        #region ConstructorAndInitialize

        public cDayStatisticService(iUIEventService poEventService, iUIPatientService poPatientService)
        {
            moEventService = poEventService;
            moPatientService = poPatientService;
            glucoseMaxValue = default(decimal);
        }
        #endregion


        public List<cDayStatisticModel> WithinTarget
        {
            get
            {
                return withinTarget;
            }
        }
        public List<cDayStatisticModel> BelowTarget
        {
            get
            {
                return belowTarget;
            }
        }
        public List<cDayStatisticModel> AboveTarget
        {
            get
            {
                return aboveTarget;
            }
        }

        public decimal GlucoseHypo
        {
            get
            {
                return glucoseHypo;
            }
        }
        public decimal GlucoseHyper
        {
            get
            {
                return glucoseHyper;
            }
        }
        public decimal GlucoseTargetUpper
        {
            get
            {
                return glucoseTargetUpper;
            }
        }
        public decimal GlucoseTargetLower
        {
            get
            {
                return glucoseTargetLower;
            }
        }
        public decimal GlucoseMaxValue
        {
            get
            {
                return glucoseMaxValue;
            }
        }

        #region MainMethod
        public async Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame)
        {
            // Thresholds come from the profile of Settings.LastSelectedPatient, the same patient
            // whose events are fetched next.
            var settings = await moPatientService.GetProfileSettings(Settings.LastSelectedPatient);
            // The range starts at FromDate at midnight and ends at ToDate's date plus one day
            // minus one second, which is 23:59:59 on ToDate, so the whole last day is included.
            var events = await moEventService.GetEventsForDayStatistic(SelectedTimeFrame.FromDate.Date, SelectedTimeFrame.ToDate.Date.AddDays(1).AddSeconds(-1), Settings.LastSelectedPatient, Factories.cEventFactory.ToViewModel);

            withinTarget = new List<cDayStatisticModel>();
            aboveTarget = new List<cDayStatisticModel>();
            belowTarget = new List<cDayStatisticModel>();

            // The profile holds these thresholds in mg/dL; converting them to
            // Settings.BloodGlucoseUnit lets them be compared with event values and shown in that
            // unit.
            glucoseHyper = cBGUnitValueConverter.ConvertFromMgDL(settings.GlucoseHyper, Settings.BloodGlucoseUnit);
            glucoseHypo = cBGUnitValueConverter.ConvertFromMgDL(settings.GlucoseHypo, Settings.BloodGlucoseUnit);
            glucoseTargetUpper = cBGUnitValueConverter.ConvertFromMgDL(settings.GlucoseTargetUpper, Settings.BloodGlucoseUnit);
            glucoseTargetLower = cBGUnitValueConverter.ConvertFromMgDL(settings.GlucoseTargetLower, Settings.BloodGlucoseUnit);
            // Reset so the maximum reflects only this run and not an earlier time frame.
            glucoseMaxValue = default(decimal);

            if (events.Any())
                foreach (var item in events)
                {
                    // Null events are skipped and appear in no list and in no maximum.
                    if (item == null)
                        continue;

                    // The view model is initialized before its Value and DateTime are read.
                    await item.InitializeAsync();

                    decimal glucoseValue = Convert.ToDecimal(item.Value);

                    if (glucoseValue > glucoseMaxValue)
                    {
                        glucoseMaxValue = glucoseValue;
                    }

                    // Both bounds count as within target. With lower 70 and upper 180, a value of
                    // 180 goes to within, 181 goes to above, and 69 goes to below.
                    if (glucoseValue > GlucoseTargetUpper)
                    {
                        aboveTarget.Add(new cDayStatisticModel((DateTime)item.DateTime, glucoseValue));
                    }
                    else if (glucoseValue < GlucoseTargetLower)
                    {
                        belowTarget.Add(new cDayStatisticModel((DateTime)item.DateTime, glucoseValue));
                    }
                    else
                    {
                        withinTarget.Add(new cDayStatisticModel((DateTime)item.DateTime, glucoseValue));
                    }

                    // Each event is awaited to finish initializing before the loop moves on, so
                    // events are handled strictly one after another.
                    await item.EnsureInitialized();
                }
        }
        #endregion
    }
}
