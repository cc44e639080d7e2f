/*
 * Backs a screen that creates or edits one insulin-to-carb-ratio time slot in the slot collection
 * kept by iTimeslotValidateableDataHolder. The view binds to fixed half-hour lists of begin and
 * end times and to a list of ratio values. InitializeAsync picks the starting selections from the
 * selected slot, from the latest existing slot, or from a 00:00-to-00:00 default. The setters
 * record unsaved edits in one flag, which the cancel command reads to decide whether to ask before
 * closing. The confirm command validates the choice, merges it into the collection through
 * cTimeslotService, writes the result back into the holder and closes. Init must run before
 * InitializeAsync for an existing slot to be loaded for editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.Validation;
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// Editing view model for one ratio slot; SelectedItem set means an existing slot is edited,
    /// null means a new one is added.
    /// </summary>
    public class cSettingsTargetICRatioDetailViewModel : cViewModelBase
    {
        /// <summary>
        /// Starts true and is only ever set to false, by the three selection setters when a
        /// non-null selection is replaced by a different non-null one; CancelClick reads it.
        /// </summary>
        private bool mbAlreadySaved = true;

        #region Properties

        /// <summary>
        /// The title for the view.
        /// </summary>
        public string Title
        {
            get
            {
                return MylifeTranslation.UI_InsulinToCarbRatio;
            }
        }

        /// <summary>
        /// Used both for validation messages and for the leave-without-saving question.
        /// </summary>
        private readonly iUIDialogService moDialogService;
        /// <summary>
        /// Holds the whole slot collection shared with other screens; ConfirmClick replaces its
        /// contents with the merged result.
        /// </summary>
        private readonly iTimeslotValidateableDataHolder moDataHolder;
        
        private List<cTimeModel> mcolBeginTimes;
        private List<cTimeModel> mcolEndTimes;
        private cTimeModel moBeginTime;
        private cTimeModel moEndTime;
        private cICRatioSpinnerModel moTargetICRatio;
        private List<cICRatioSpinnerModel> mcolTargetICRatios;

        /// <summary>
        /// 48 begin choices from 00:00 to 23:30 in half-hour steps, built once on first read and
        /// rebuilt only if the list is empty.
        /// </summary>
        public List<cTimeModel> BeginTimes
        {
            get
            {
                // Null and empty are treated alike, so an emptied list is filled again on the next
                // read.
                if (mcolBeginTimes == null || !mcolBeginTimes.Any())
                {
                    mcolBeginTimes = new List<cTimeModel>();
                    // The date parts of these entries differ, but every lookup in InitializeAsync
                    // compares only hour and minute, so only the time of day matters for
                    // selection.
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.MinValue.Day, 0, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), false));
                    mcolBeginTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), false));
                }

                return mcolBeginTimes;
            }
        }

        /// <summary>
        /// 48 end choices from 00:30 to 23:30, followed by 00:00 as the final entry; every entry is
        /// built with the flag true, unlike the begin list.
        /// </summary>
        public List<cTimeModel> EndTimes
        {
            get
            {
                if (mcolEndTimes == null || !mcolEndTimes.Any())
                {
                    mcolEndTimes = new List<cTimeModel>();

                    // The list has no 00:00 at the start, so an end of midnight is reachable only
                    // as the last choice.
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 2, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 4, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 14, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 15, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 16, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 20, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 30, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0), true));

                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 30, 0), true));

                    // 00:00 sits after 23:30, so the list runs in day order and this entry is what
                    // the 23:30 case and the empty-collection default in InitializeAsync select.
                    mcolEndTimes.Add(new cTimeModel(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0), true));
                }

                return mcolEndTimes;
            }
        }

        /// <summary>
        /// Selected begin time; the view binds to it, and InitializeAsync and ConfirmClick read its
        /// Time and TimeForValidation.
        /// </summary>
        public cTimeModel BeginTime
        {
            get
            {
                return moBeginTime;
            }
            set
            {
                // Marks the screen dirty only when an existing selection changes to a different
                // time; the first assignment from null, as made in InitializeAsync, leaves the
                // flag untouched.
                if (value != null && moBeginTime != null && value.TimeForValidation != moBeginTime.TimeForValidation)
                {
                    mbAlreadySaved = false;
                }

                moBeginTime = value;
                RaisePropertyChanged(() => BeginTime);
            }
        }

        public cTimeModel EndTime
        {
            get
            {
                return moEndTime;
            }
            set
            {
                // Same dirty rule as BeginTime: both old and new must be non-null and differ in
                // TimeForValidation.
                if (value != null && moEndTime != null && moEndTime.TimeForValidation != value.TimeForValidation)
                {
                    mbAlreadySaved = false;
                }

                moEndTime = value;
                RaisePropertyChanged(() => EndTime);
            }
        }

        
        /// <summary>
        /// Selected ratio entry; its ValueInCarbs becomes the Value of the slot built in
        /// ConfirmClick.
        /// </summary>
        public cICRatioSpinnerModel TargetICRatio
        {
            get
            {
                return moTargetICRatio;
            }
            set
            {
                // Compares ValueInCarbs rather than the entry objects, so choosing a different
                // entry with an equal value does not mark the screen dirty; a change from or to
                // null leaves the flag as it is.
                if (moTargetICRatio != null && value != null
                    && moTargetICRatio.ValueInCarbs != value.ValueInCarbs)
                {
                    mbAlreadySaved = false;
                }

                moTargetICRatio = value;
                RaisePropertyChanged(() => TargetICRatio);
            }
        }

        /// <summary>
        /// Filled by SetTargetICRatioss during InitializeAsync; the setter raises no change
        /// notification, so bindings learn of it through RaiseAllPropertiesChanged.
        /// </summary>
        public List<cICRatioSpinnerModel> TargetICRatios
        {
            get { return mcolTargetICRatios; }
            set
            {
                mcolTargetICRatios = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Dependencies arrive through the constructor; nothing is loaded until Init and
        /// InitializeAsync run.
        /// </summary>
        public cSettingsTargetICRatioDetailViewModel(iUIDialogService poDialogService, iTimeslotValidateableDataHolder poDataHolder)
        {
            moDialogService = poDialogService;
            moDataHolder = poDataHolder;
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// The slot being edited, fetched from the holder by id in Init; it stays null when a new
        /// slot is being created.
        /// </summary>
        public iTimeslotValidateable SelectedItem { get; set; }

        /// <summary>
        /// Looks up the slot named by the navigation Id; an id the holder does not find leaves the
        /// screen in create mode as far as this code is concerned.
        /// </summary>
        public void Init(Nav poNavigation)
        {
            SelectedItem = moDataHolder.Get(poNavigation.Id);
        }

        /// <summary>
        /// Navigation parameter carrying the id of the slot to edit.
        /// </summary>
        public class Nav
        {
            public Guid Id { get; set; }
        }

        /// <summary>
        /// Builds the ratio list and chooses the starting begin time, end time and ratio, then
        /// refreshes every binding at once.
        /// </summary>
        public async override Task InitializeAsync()
        {
            await base.InitializeAsync();
            // Read before any selection is made; it decides between the continue-after-last-slot
            // branch and the empty default.
            var loISlots = moDataHolder.All();

            // Must run before the SelectedItem branch, which searches TargetICRatios.
            SetTargetICRatioss();

            if (SelectedItem != null)
            {
                // object.Equals compares the boxed ValueInCarbs with SelectedItem.Value; when no
                // entry matches, FirstOrDefault leaves TargetICRatio null and ConfirmClick will
                // ask for a ratio.
                TargetICRatio = TargetICRatios.Where(loTargetBG => Equals(loTargetBG.ValueInCarbs, SelectedItem.Value)).FirstOrDefault();
                // Begin and end are matched on hour and minute only; a stored time not on a
                // half-hour step finds no entry and leaves the selection null.
                BeginTime = BeginTimes.Where(loStart => loStart.Time.Hour == SelectedItem.From.Time.Hour && loStart.Time.Minute == SelectedItem.From.Time.Minute).FirstOrDefault();
                EndTime = EndTimes.Where(loEnd => loEnd.Time.Hour == SelectedItem.To.Time.Hour && loEnd.Time.Minute == SelectedItem.To.Time.Minute).FirstOrDefault();
            }
            else if (loISlots.Any())
            {
                // Takes the slot with the largest To ticks and casts it to cICRatioTimeSlot, so
                // the holder is expected to contain only that type here.
                var loSLot = (cICRatioTimeSlot)loISlots.OrderByDescending(x=>x.To.Time.Ticks)
                    .FirstOrDefault();

                // A new slot starts where the latest one ends, for example a latest slot ending at
                // 08:00 gives a begin of 08:00; a null match here would throw on the next line.
                BeginTime = BeginTimes.Where(x => x.Time.Hour == loSLot.To.Time.Hour && x.Time.Minute == loSLot.To.Time.Minute)
                    .FirstOrDefault();

                // 23:30 is handled apart because the general rule below would give (23+1)%24 = 0
                // with minute 30, i.e. 00:30, whereas the slot should end at the 00:00 entry.
                if (BeginTime.Time.Hour == 23 && BeginTime.Time.Minute == 30)
                {
                    EndTime = EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
                }
                else
                {
                    // Proposes a one-hour slot: begin 08:30 gives hour (8+1)%24 = 9 and minute 30,
                    // so end 09:30; begin 23:00 gives hour 0 minute 0, the final 00:00 entry.
                    EndTime = EndTimes.Where(x => x.Time.Hour == (BeginTime.Time.Hour + 1) % 24 && x.Time.Minute == BeginTime.Time.Minute)
                        .FirstOrDefault();
                }

            }
            else
            {
                // With no slots at all, the proposal spans from 00:00 to the 00:00 entry that
                // closes the end list.
                BeginTime = BeginTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
                EndTime = EndTimes.Where(x => x.Time.Hour == 0 && x.Time.Minute == 0).FirstOrDefault();
            }
            // Needed because TargetICRatios and Title have no individual notifications, and to
            // push all three selections to the view together.
            RaiseAllPropertiesChanged();
        }     

        /// <summary>
        /// Builds 151 entries: one with a null value first, then whole values 1 to 150 in ascending
        /// order.
        /// </summary>
        private void SetTargetICRatioss()
        {
            var lcol = new List<cICRatioSpinnerModel>();
            // The null entry stands for no ratio chosen; ConfirmClick rejects it with the
            // missing-ratio message.
            lcol.Add(new cICRatioSpinnerModel(null));
            for (int i = 1; i <= 150; i++)
            {
                lcol.Add(new cICRatioSpinnerModel(i));
            }
            TargetICRatios = lcol;
        }

        #endregion

        #region Toolbar

        private MvxCommand moToolbarConfirmCommand;

        public MvxCommand ToolbarConfirmCommand
        {
            get
            {
                // Created on first read and cached, so the view always binds to the same command
                // instance.
                moToolbarConfirmCommand = moToolbarConfirmCommand ?? new MvxCommand(ConfirmClick);
                return moToolbarConfirmCommand;
            }
        }

        /// <summary>
        /// Validates the selection, then either adds a new slot or edits the selected one, writes
        /// the result into the holder and closes; each validation failure shows a message and keeps
        /// the screen open.
        /// </summary>
        private void ConfirmClick()
        {
            cTimeslotService loTimeslotService = new cTimeslotService();
            // A null entry or the null-valued first entry both count as missing.
            if (TargetICRatio == null
                || !TargetICRatio.ValueInCarbs.HasValue)
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_TargetICRatioMissing);
                return;
            }

            // Both BeginTime and EndTime must be non-null here; an end equal to or before the
            // begin, compared by TimeForValidation, is rejected.
            if (EndTime.TimeForValidation <= BeginTime.TimeForValidation)
            {
                moDialogService.ShowInfoMessage(MylifeTranslation.ERR_EndMustBeforeStartTime);
                return;
            }
            cResult loResult;
            // The candidate slot gets Guid.Empty as id; on the add and edit paths the ids in the
            // holder come from whatever loResult.Timeslots returns.
            var loInsulinToCarbSLot = new cICRatioTimeSlot(BeginTime.Time, EndTime.Time, TargetICRatio.ValueInCarbs.Value, Guid.Empty);
            // Create mode: the service merges the candidate into the current collection and
            // returns the resulting slots with a success flag.
            if (SelectedItem == null)
            {
                loResult = loTimeslotService.AddTimeSlotToCollection(moDataHolder.All(),loInsulinToCarbSLot);
            }
            else
            {
                // When the times are unchanged, the edit is handled without cTimeslotService.
                if (loInsulinToCarbSLot.From.TimeForValidation == SelectedItem.From.TimeForValidation
                     && loInsulinToCarbSLot.To.TimeForValidation == SelectedItem.To.TimeForValidation)
                {
                    // Nothing changed at all, so the screen closes without touching the holder.
                    if (loInsulinToCarbSLot.Value == SelectedItem.Value)
                    {
                        Close(this);
                        return;
                    }
                    else
                    {
                        // Only the value changed: the selected slot is removed and re-added with
                        // the new ratio, keeping its own id and times.
                        if (!moDataHolder.Remove(SelectedItem.Id))
                        {
                            // After this message no return follows, so control continues to the
                            // EditSegment call below.
                            moDialogService.ShowInfoMessage(MylifeTranslation.Err_ErrorDuringTimeslotCreation);
                        }
                        else
                        {
                            // Mutates the fetched slot in place before adding it back to the
                            // holder.
                            SelectedItem.Value = TargetICRatio.ValueInCarbs.Value;
                            moDataHolder.Add(SelectedItem);
                            Close(this);
                            return;
                        }
                    }
                }
                // Times changed: the service recalculates the collection with the selected slot
                // replaced by the candidate.
                loResult = loTimeslotService.EditSegment(moDataHolder.All(), SelectedItem, loInsulinToCarbSLot);
            }
            // The holder is cleared and refilled, sorted by From, before the success check, so on
            // failure it still receives whatever Timeslots the result carries.
            moDataHolder.Clear();
            moDataHolder.AddRange(loResult.Timeslots.OrderBy(x => x.From.TimeForValidation).ToList());

            // On failure the service's error text is shown and the screen stays open for another
            // try.
            if (!loResult.IsSuccessful)
            {
                moDialogService.ShowInfoMessage(loResult.Error);
                return;
            }
            Close(this);
        }

        private MvxCommand moToolbarCancelCommand;

        public MvxCommand ToolbarCancelCommand
        {
            get
            {
                // Cached the same way as the confirm command.
                moToolbarCancelCommand = moToolbarCancelCommand ?? new MvxCommand(CancelClick);
                return moToolbarCancelCommand;
            }
        }

        /// <summary>
        /// With unsaved edits, the dialog service is handed CancelView as the callback for the
        /// user's answer; otherwise the screen closes at once.
        /// </summary>
        private void CancelClick()
        {
            if (!mbAlreadySaved)
                moDialogService.DoYouWantToExit(CancelView, MylifeTranslation.UI_SettingsWereChanged);
            else
                CancelView(true);
        }

        /// <summary>
        /// Closes only when the callback passes true; false leaves the screen open with its edits.
        /// </summary>
        private void CancelView(bool pbLeaveViewNow)
        {
            if (pbLeaveViewNow)
                Close(this);
        }


        #endregion
    }
}
