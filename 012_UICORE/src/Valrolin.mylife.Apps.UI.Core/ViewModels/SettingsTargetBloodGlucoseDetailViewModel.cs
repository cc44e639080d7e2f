/*
 * Backs the screen that edits one target blood glucose time slot: a begin time and an end time
 * picked from half-hour lists, and a target value picked from a list of spinner entries. Init
 * looks up the slot to edit in the shared timeslot holder by the Guid in Nav. InitializeAsync then
 * builds the value list and preselects all three fields in one of three ways: from that slot,
 * starting where the latest existing slot ends, or as 00:00 to 00:00 when the holder is empty.
 * ConfirmClick checks the input, hands the slot to cTimeslotService and rewrites the holder with
 * the collection the service returns. The setters record whether the user changed anything, so
 * CancelClick can ask before leaving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// Editor for a single slot; edits reach the rest of the app only through the
    /// iTimeslotValidateableDataHolder passed to the constructor, which this class reads with Get
    /// and All and rewrites with Remove, Add, Clear and AddRange.
    /// </summary>
    public class cSettingsTargetBloodGlucoseDetailViewModel : cViewModelBase
    {
        #region Fields

        iUIDialogService moDialogService;
        /// <summary>
        /// Shared collection of slots; the edited slot is taken from it and the saved result is
        /// written back into it.
        /// </summary>
        iTimeslotValidateableDataHolder moTimeslotHolder;

        List<cTimeModel> mcolBeginTimes;
        List<cTimeModel> mcolEndTimes;
        /// <summary>
        /// Selected entries out of BeginTimes and EndTimes; both stay null until InitializeAsync
        /// assigns them.
        /// </summary>
        cTimeModel moBeginTime;
        cTimeModel moEndTime;
        /// <summary>
        /// Selected target; its ValueInMgDl may be null, which ConfirmClick treats as no value
        /// chosen.
        /// </summary>
        cBGSpinnerModel moTargetBG;
        List<cBGSpinnerModel> mcolTargetBGs;

        MvxCommand moToolbarConfirmCommand;
        MvxCommand moToolbarCancelCommand;

        /// <summary>
        /// Starts true and is only ever set to false by the three setters; nothing sets it back, so
        /// one real change keeps the exit question active for the rest of the view's life.
        /// </summary>
        bool mbAlreadySaved = true;
        #endregion

        #region Localization Properties

        public string Title => MylifeTranslation.UI_TargetBloodGlucose;

        #endregion

        #region Properties

        /// <summary>
        /// Lazily built list of the 48 half-hour start times from 00:00 to 23:30, rebuilt whenever
        /// the field is null or empty.
        /// </summary>
        public List<cTimeModel> BeginTimes
        {
            get
            {
                if (mcolBeginTimes == null || !mcolBeginTimes.Any())
                {
                    mcolBeginTimes = new List<cTimeModel>();

                    // The first two entries carry a different date than the rest, but
                    // InitializeAsync matches entries by Hour and Minute only, so the date does
                    // not affect which entry is picked there.
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0), false)); // 00:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.MinValue.Day, 0, 30, 0), false)); // 00:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), false)); // 01:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), false)); // 01:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), false)); // 02:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), false)); // 02:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), false)); // 03:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), false)); // 03:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), false)); // 04:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), false)); // 04:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), false)); // 05:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), false)); // 05:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), false)); // 06:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), false)); // 06:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), false)); // 07:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), false)); // 07:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), false)); // 08:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), false)); // 08:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), false)); // 09:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), false)); // 09:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), false)); // 10:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), false)); // 10:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), false)); // 11:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), false)); // 11:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), false)); // 12:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), false)); // 12:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), false)); // 13:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), false)); // 13:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), false)); // 14:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), false)); // 14:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), false)); // 15:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), false)); // 15:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), false)); // 16:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), false)); // 16:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), false)); // 17:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), false)); // 17:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), false)); // 18:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), false)); // 18:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), false)); // 19:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), false)); // 19:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), false)); // 20:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), false)); // 20:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), false)); // 21:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), false)); // 21:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), false)); // 22:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), false)); // 22:30
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), false)); // 23:00
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), false)); // 23:30
                }

                return mcolBeginTimes;
            }
        }

        /// <summary>
        /// Lazily built list of the 48 half-hour end times. It starts at 00:30 and puts 00:00 last,
        /// so the list reads in day order with 00:00 closing the day.
        /// </summary>
        public List<cTimeModel> EndTimes
        {
            get
            {
                if (mcolEndTimes == null || !mcolEndTimes.Any())
                {
                    mcolEndTimes = new List<cTimeModel>();

                    // Unlike BeginTimes, every entry is built with true as the second argument;
                    // what that flag changes is decided inside cTimeModel.
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 30, 0), true)); // 00:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), true)); // 1:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), true)); // 01:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), true)); // 02:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), true)); // 02:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), true)); // 03:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), true)); // 03:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), true)); // 04:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), true)); // 04:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), true)); // 05:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), true)); // 05:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), true)); // 06:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), true)); // 06:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), true)); // 07:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), true)); // 07:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), true)); // 08:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), true)); // 08:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), true)); // 09:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), true)); // 09:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), true)); // 10:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), true)); // 10:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), true)); // 11:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), true)); // 11:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), true)); // 12:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), true)); // 12:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), true)); // 13:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), true)); // 13:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), true)); // 14:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), true)); // 14:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), true)); // 15:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), true)); // 15:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), true)); // 16:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), true)); // 16:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), true)); // 17:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), true)); // 17:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), true)); // 18:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), true)); // 18:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), true)); // 19:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), true)); // 19:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), true)); // 20:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), true)); // 20:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), true)); // 21:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), true)); // 21:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), true)); // 22:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), true)); // 22:30
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), true)); // 23:00
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), true)); // 23:30
                    // The only 00:00 entry in this list; InitializeAsync picks it both for a slot
                    // beginning at 23:30 and for the empty-holder default, and EndTimes.Last()
                    // also returns it.
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0), true)); // 00:00
                }

                return mcolEndTimes;
            }
        }

        /// <summary>
        /// The setter clears mbAlreadySaved only when an old and a new value both exist and their
        /// TimeForValidation differ. For example, the first assignment from null in InitializeAsync
        /// does not count as a change, and neither does re-selecting 08:00 over 08:00.
        /// </summary>
        public cTimeModel BeginTime
        {
            get
            {
                return moBeginTime;
            }
            set
            {
                if(moBeginTime != null && value != null && moBeginTime.TimeForValidation != value.TimeForValidation)
                {
                    mbAlreadySaved = false;
                }

                moBeginTime = value;

                RaisePropertyChanged(nameof(BeginTime));
            }
        }

        /// <summary>
        /// Same change rule as BeginTime, applied to the end time.
        /// </summary>
        public cTimeModel EndTime
        {
            get
            {
                return moEndTime;
            }
            set
            {
                if(moEndTime != null && value != null && moEndTime.TimeForValidation != value.TimeForValidation)
                {
                    mbAlreadySaved = false;
                }

                moEndTime = value;

                RaisePropertyChanged(nameof(EndTime));
            }
        }

        /// <summary>
        /// Compares ValueInMgDl rather than the objects, so picking a different spinner entry with
        /// the same mg/dL value is not treated as a change.
        /// </summary>
        public cBGSpinnerModel TargetBG
        {
            get
            {
                return moTargetBG;
            }
            set
            {
                if(moTargetBG != null && value != null && moTargetBG.ValueInMgDl != value.ValueInMgDl)
                {
                    mbAlreadySaved = false;
                }

                moTargetBG = value;

                RaisePropertyChanged(nameof(TargetBG));
            }
        }

        /// <summary>
        /// Filled by SetTargetBGs; the setter raises no change notification, so bindings see a new
        /// list only through the RaiseAllPropertiesChanged call at the end of InitializeAsync.
        /// </summary>
        public List<cBGSpinnerModel> TargetBGs
        {
            get
            {
                return mcolTargetBGs;
            }
            set
            {
                mcolTargetBGs = value;
            }
        }
        #endregion

        #region Constructors
        public cSettingsTargetBloodGlucoseDetailViewModel(iUIDialogService poDialogService, iTimeslotValidateableDataHolder poTimeslotHolder)
        {
            moDialogService = poDialogService;
            moTimeslotHolder = poTimeslotHolder;
        }

        /// <summary>
        /// Navigation parameter; Id names the slot to edit in the holder.
        /// </summary>
        public class Nav
        {
            public Guid Id { get; set; }
        }
        #endregion

        #region Navigation
        public iTimeslotValidateable SelectedItem { get; set; }
        /// <summary>
        /// Runs before InitializeAsync; when Get finds nothing for the Id, SelectedItem stays as
        /// Get returned it and the view behaves as creating a new slot.
        /// </summary>
        public void Init(Nav poNavigation)
        {
            SelectedItem = moTimeslotHolder.Get(poNavigation.Id);
        }

        public async override Task InitializeAsync() //Wird nach dem Init Methode immer ausgeführt
        {
            await base.InitializeAsync();

            // Snapshot of all existing slots, used only to choose defaults for a new slot.
            List<iTimeslotValidateable> slots = moTimeslotHolder.All();

            // Must run before the branches below because the edit branch selects TargetBG out of
            // this list.
            SetTargetBGs();

            if (SelectedItem != null)
            {
                // Edit branch: the stored value is matched to the nearest spinner entry via
                // cMisc.SelectNearest, keyed on ValueInMgDl, with decimal.One as the last
                // argument.
                TargetBG = cMisc.SelectNearest(TargetBGs, loE => loE.ValueInMgDl, SelectedItem.Value, decimal.One);

                // Times are matched on hour and minute only; a stored time that is not on the
                // half-hour grid finds no entry, and FirstOrDefault then yields null.
                BeginTime = BeginTimes.Where(loStart => loStart.Time.Hour == SelectedItem.From.Time.Hour && loStart.Time.Minute == SelectedItem.From.Time.Minute).FirstOrDefault();
                EndTime = EndTimes.Where(loEnd => loEnd.Time.Hour == SelectedItem.To.Time.Hour && loEnd.Time.Minute == SelectedItem.To.Time.Minute).FirstOrDefault();
            }
            else if (slots.Any())
            {
                // New-slot branch: the slot with the largest To ticks is treated as the last one,
                // and the new slot is proposed to start where it ends. The cast throws if that
                // slot is not a cBGTargetTimeSlot.
                cBGTargetTimeSlot loSLot = (cBGTargetTimeSlot)slots.OrderByDescending(x => x.To.Time.Ticks).FirstOrDefault();

                BeginTime = BeginTimes.Where(x => x.Time.Hour == loSLot.To.Time.Hour && x.Time.Minute == loSLot.To.Time.Minute).FirstOrDefault();

                // 23:30 needs its own case because hour + 1 would be 24, and the end of day is
                // represented by the 00:00 entry.
                if (BeginTime.Time.Hour == 23 && BeginTime.Time.Minute == 30)
                {
                    EndTime = EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault(); 
                }
                else
                {
                    // Proposes a one-hour slot, for example begin 08:30 gives end 09:30. For begin
                    // 23:00 the search looks for hour 24, finds nothing, and the fallback below
                    // picks 00:00.
                    EndTime = EndTimes.Where(x => x.Time.Hour == BeginTime.Time.Hour + 1 && x.Time.Minute == BeginTime.Time.Minute).FirstOrDefault();

                    if(EndTime == null)
                    {
                        EndTime = EndTimes.Last();
                    }
                }
            }
            else
            {
                // No slots yet: the default spans 00:00 to the closing 00:00 entry of EndTimes.
                BeginTime = BeginTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
                EndTime = EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
            }

            // Refreshes every binding at once, including TargetBGs, whose setter does not notify.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Builds the target value choices and puts one extra entry at the front.
        /// </summary>
        private void SetTargetBGs()
        {
            // Passes two sets of bounds and step, 3.9 to 11.1 by 0.1 and 70 to 200 by 1, together
            // with Settings; how they are turned into entries is up to CreateBGSpinnerModelList.
            List<cBGSpinnerModel> llstBGSpinnerModelTargetBG = cBGSpinnerModel.CreateBGSpinnerModelList(Settings, 3.9m, 11.1m, 0.1m, 70, 200, 1);
            // The entry built from null at index 0 is the empty choice; if it is left selected and
            // its ValueInMgDl is null, ConfirmClick refuses to save with ERR_TargetBGMissing.
            llstBGSpinnerModelTargetBG.Insert(0, new cBGSpinnerModel(null, Settings));
            mcolTargetBGs = llstBGSpinnerModelTargetBG;
        }
        #endregion

        #region ToolbarArea
        public MvxCommand ToolbarConfirmCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return moToolbarConfirmCommand = moToolbarConfirmCommand ?? new MvxCommand(ConfirmClick);
            }
        }
        /// <summary>
        /// Validates the edited slot, merges it into the holder's collection, and closes the view
        /// on success; any failure shows a message and keeps the view open.
        /// </summary>
        private void ConfirmClick()
        {
            cTimeslotService loTimeslotService = new cTimeslotService();
            if (TargetBG == null || TargetBG.ValueInMgDl == null)
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_TargetBGMissing);
                return;
            }

            // Rejects an end time equal to or before the begin time, compared on
            // TimeForValidation; whether the closing 00:00 end passes this check depends on how
            // cTimeModel computes that value.
            if (EndTime.TimeForValidation <= BeginTime.TimeForValidation)
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_EndMustBeforeStartTime);
                return;
            }
            // The candidate slot gets Guid.Empty as its id, and its unit comes from Settings while
            // the value is passed in mg/dL.
            cBGTargetTimeSlot loNewTimeslot = new cBGTargetTimeSlot(BeginTime.Time, EndTime.Time, TargetBG.ValueInMgDl.Value, Settings.BloodGlucoseUnit, Guid.Empty);
            cResult loValidationResult;
            if (SelectedItem == null)
            {
                // New slot: the service places the candidate among all existing slots and reports
                // the resulting collection in loValidationResult.
                loValidationResult = loTimeslotService.AddTimeSlotToCollection(moTimeslotHolder.All(), loNewTimeslot);
            }
            else
            {
                //StartTime und EndTime sind gleich
                if(loNewTimeslot.From.TimeForValidation == SelectedItem.From.TimeForValidation && loNewTimeslot.To.TimeForValidation == SelectedItem.To.TimeForValidation)
                {
                    // Same begin, end and value: nothing is written to the holder and the view
                    // just closes.
                    if (loNewTimeslot.Value == SelectedItem.Value)
                    {
                        //Not changed.
                        Close(this);
                        return;
                    }
                    // Only the value changed: the slot is taken out of the holder and put back
                    // with the new value, keeping its own Id. When Remove returns false, the
                    // message is shown and execution continues with EditSegment below.
                    if(!moTimeslotHolder.Remove(SelectedItem.Id))
                    {
                        moDialogService.ShowInfoMessage(MylifeTranslation.Err_ErrorDuringTimeslotCreation);
                    }
                    else
                    {
                        // Mutates the existing SelectedItem object rather than adding
                        // loNewTimeslot, so the slot keeps its original identity in the holder.
                        SelectedItem.Value = TargetBG.ValueInMgDl.Value;
                        moTimeslotHolder.Add(SelectedItem);
                        Close(this);
                        return;
                    }
                }
                // Times changed: the service reworks the full list with the old slot replaced by
                // the candidate.
                loValidationResult = loTimeslotService.EditSegment(moTimeslotHolder.All().ToList(), SelectedItem, loNewTimeslot);
            }
            // The holder is replaced with the service's collection, sorted by start time, before
            // IsSuccessful is checked. It therefore holds the returned slots even when an error
            // message follows.
            moTimeslotHolder.Clear();
            moTimeslotHolder.AddRange(loValidationResult.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList());
            // On failure the service's own error text is shown and the view stays open for
            // correction.
            if (!loValidationResult.IsSuccessful)
            {
                moDialogService.ShowInfoMessage(loValidationResult.Error);
                return;
            }   
            Close(this);
        }

        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                return moToolbarCancelCommand = moToolbarCancelCommand ?? new MvxCommand(CancelClick);
            }
        }
        /// <summary>
        /// Leaves at once when nothing was changed; otherwise asks the user first.
        /// </summary>
        private void CancelClick()
        {
            if (!mbAlreadySaved)
            {
                // CancelView is handed over as the callback; the view closes only when the dialog
                // service calls it with true.
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
            }
            else
            {
                CancelView(true);
            }
        }

        /// <summary>
        /// Shared exit path for both cancel cases; a false argument means the user chose to stay,
        /// and nothing happens.
        /// </summary>
        private void CancelView(bool pbLeaveViewNow)
        {
            if (pbLeaveViewNow) { Close(this); }
        }
        #endregion
    }
}
