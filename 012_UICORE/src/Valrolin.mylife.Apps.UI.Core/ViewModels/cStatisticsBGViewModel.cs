/*
 * Computes reading statistics for the selected time frame and exposes them as bindable properties.
 * CalculateStatistics passes the settings and SelectedTimeFrame to the statistic service, then
 * copies its totals, percentages and per-item list into this view model. The selected frame lives
 * in the shared data service, so other view models see the same choice. Picking a custom frame
 * adds a reset entry to the shared list and shows a popup, while picking a regular frame removes
 * that entry and publishes a chart refresh message. A messenger subscription clears the cached
 * previous frame, so the next calculation always runs.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
  
    public class cStatisticsBGViewModel : cViewModelBase
    {
        /// <summary>
        /// Clone of the frame used in the last completed calculation. CalculateStatistics skips
        /// work while it equals the current selection, and null forces a recalculation.
        /// </summary>
        private cTimeFrame loPreviousDateTime;

        private readonly IMvxMessenger messenger;
        /// <summary>
        /// Kept in a field so the refresh subscription stays alive as long as this view model does.
        /// </summary>
        private readonly MvxSubscriptionToken token;

        private iUIEventService moEventService;
        private iUIPatientService moPatientService;
        private iBgStatisticService BgStatisticService;
        private iUISettingsService moUISettingsService;
        private iUIOnlineAccountService moUISyncService;
        private iUIDialogService moDialogService;

        public iSharedDataService SharedData { get; private set; }

        public cStatisticsBGViewModel(iSharedDataService sharedData,
            iUIPatientService poPatientService,
            iUIEventService poEventService,
            IMvxMessenger poMessenger,
            iBgStatisticService poBgStatisticService,
             iUISettingsService poUISettingsService,
            iUIOnlineAccountService poUISyncService, iUIDialogService poDialogService)
        {
            BgStatisticService = poBgStatisticService;
            SharedData = sharedData;
            this.moEventService = poEventService;
            moPatientService = poPatientService;
            messenger = poMessenger;
            // Incoming refresh messages only reset the cached frame and do not recalculate by
            // themselves.
            token = messenger.Subscribe<cRefreshStatisticsChartsMessage>(ForceToReloadOnNexCalculation);
            moUISettingsService = poUISettingsService;
            this.moUISyncService = poUISyncService;
            this.moDialogService = poDialogService;

            // Both ends start at the current moment until the user picks a range.
            moDateToDate = new cDateToDateViewModel(DateTime.Now, DateTime.Now);
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
        }

        public async Task CalculateStatistics()
        {
            // Equality uses cTimeFrame.Equals, so a frame whose dates match the cached clone
            // counts as unchanged.
            if (loPreviousDateTime != null && loPreviousDateTime.Equals(SelectedTimeFrame))
            {
                return;
            }
            // Raised before the awaits, so bound views show the new selection while the statistics
            // are still loading.
            RaisePropertyChanged(nameof(SelectedTimeFrame));
            // Initialization must finish before Settings is handed to the service below.
            await EnsureInitialized();
            await BgStatisticService.CalculateStatistics(Settings, SelectedTimeFrame);
            TotalReading = BgStatisticService.TotalReading;
            AbovePercent = BgStatisticService.AbovePercent;
            WithinPercent = BgStatisticService.WithinPercent;
            BelowPercent = BgStatisticService.BelowPercent;
            BGStatistic = BgStatisticService.BGStatistic;
            // A clone is stored because the custom entry is changed in place by Set in the reset
            // branch. A stored reference would always equal the selection and block every later
            // recalculation.
            loPreviousDateTime = SelectedTimeFrame.Clone();
        }


        private decimal totalReading;
        public decimal TotalReading
        {
            get
            {
                return totalReading;
            }
            set
            {
                SetProperty(ref totalReading, value);
            }
        }


        private decimal abovePercent;
        public decimal AbovePercent
        {
            get
            {
                return abovePercent;
            }
            set
            {
                SetProperty(ref abovePercent, value);
            }
        }


        private decimal withinPercent;
        public decimal WithinPercent
        {
            get
            {
                return withinPercent;
            }
            set
            {
                SetProperty(ref withinPercent, value);
            }
        }


        private decimal belowPercent;
        public decimal BelowPercent
        {
            get
            {
                return belowPercent;
            }
            set
            {
                SetProperty(ref belowPercent, value);
            }
        }

        /// <summary>
        /// Returns the shared list itself, so the Add and RemoveAt calls in SelectedTimeFrame
        /// change the shared data directly.
        /// </summary>
        public List<cTimeFrame> TimeFrames
        {
            get
            {
                return SharedData.StatisticTimeFrameItems;
            }
        }

        #region Chart Stuff

        public ICommand ItemSelectedCommand
        {
            // Created on first access and reused afterwards.
            get { return _subunitSelectedCommand = _subunitSelectedCommand ?? new MvxCommand<cTimeFrame>(OnSubunitSelected); }
        }

        private MvxCommand<cTimeFrame> _subunitSelectedCommand;
        void OnSubunitSelected(cTimeFrame model)
        {
        }

        public ICommand MemoryClickedCommand
        {
            get
            {
                return _memoryClickedCommand = _memoryClickedCommand ?? new MvxCommand<cTimeFrame>((memory) =>
                {
                });
            }
        }
        private MvxCommand<cTimeFrame> _memoryClickedCommand;

        cTimeFrame moLastSelectedItem;
        public cTimeFrame LastSelectedItem
        {
            get { return moLastSelectedItem; }
            set
            {
                moLastSelectedItem = value;
                RaisePropertyChanged(() => LastSelectedItem);
            }
        }



        cTimeFrame moSelectedTimeFrame;
        /// <summary>
        /// Reads from and writes to the shared data service rather than a local field.
        /// </summary>
        public cTimeFrame SelectedTimeFrame
        {
            get
            {
                return SharedData.SelectedTimeFrame;
            }
            set
            {

                // A null selection is ignored and raises no change notification.
                if (value == null)
                {
                    return;
                }

                if (value.IsCustom)
                {
                    // Adds the reset entry only once, so repeated custom picks do not add it
                    // twice.
                    if (!TimeFrames.Any(loSlot => loSlot.IsResetOption))
                    {
                        // Appended at the end of the list, where the regular branch expects to
                        // find it when removing it.
                        TimeFrames.Add(new cTimeFrame(MylifeTranslation.UI_ResetTimeFrame, DateTime.MinValue, DateTime.MinValue, false, true));
                    }
                    SharedData.SelectedTimeFrame = value;
                    DisplayPopup?.Invoke();
                }
                else if (value.IsResetOption)
                {
                    // Choosing reset copies the reset entry's dates, DateTime.MinValue for both,
                    // into the custom entry. The custom entry then becomes the selection and the
                    // popup opens again.
                    var loTime = TimeFrames.FirstOrDefault(loTimeSlot => loTimeSlot.IsCustom);
                    loTime.Set(value.FromDate, value.ToDate);

                    SharedData.SelectedTimeFrame = loTime;
                    DisplayPopup?.Invoke();


                }
                else
                {
                    if (TimeFrames.FirstOrDefault(loSlotObj => loSlotObj.IsResetOption) != null)
                    {
                        // Removes the last element because the reset entry is always appended at
                        // the end when it is added.
                        TimeFrames.RemoveAt(TimeFrames.Count - 1);
                    }
                    SharedData.SelectedTimeFrame = value;
                    // Only regular frames publish a chart refresh here. The custom paths rely on
                    // the popup instead.
                    IntervalChanged();
                }
                // Raised after every non-null branch, once shared data holds the new frame.
                RaisePropertyChanged(() => SelectedTimeFrame);
            }
        }


        cDateToDateViewModel moDateToDate;
        public cDateToDateViewModel DateToDate
        {
            get { return moDateToDate; }
            set
            {
                moDateToDate = value;
                RaisePropertyChanged(() => DateToDate);
            }
        }



        List<cStatisticModel> mBGStatistic;

        public List<cStatisticModel> BGStatistic
        {
            get
            {
                return mBGStatistic;
            }
            set
            {
                SetProperty(ref mBGStatistic, value);
            }
        }

        public Action DisplayPopup { get; set; }
        #endregion

        /// <summary>
        /// Clearing the cache makes the next CalculateStatistics call run even when the frame has
        /// not changed.
        /// </summary>
        public void ForceToReloadOnNexCalculation(cRefreshStatisticsChartsMessage poMessage)
        {
            loPreviousDateTime = null;
        }

        public Action DateIntervalChangedCommandAction { get; set; }


        private MvxCommand dateIntevalChangedCommand;
        /// <summary>
        /// Created on first access. Running it publishes the same chart refresh message as choosing
        /// a regular time frame.
        /// </summary>
        public MvxCommand DateIntervalChangedCommand => dateIntevalChangedCommand
            ?? (dateIntevalChangedCommand = new MvxCommand(IntervalChanged));

        private void IntervalChanged()
        {
            // The message carries this view model as its sender, together with a false flag.
            cBGChartRefreshMessage loMessage = new cBGChartRefreshMessage(this, false);
            messenger.Publish(loMessage);
        }
    }
}
