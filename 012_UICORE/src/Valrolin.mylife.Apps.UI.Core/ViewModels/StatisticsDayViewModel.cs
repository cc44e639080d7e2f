/*
 * Backs a daily statistics screen whose selected time frame lives in a shared data service.
 * Choosing a custom frame opens a popup; choosing a regular frame publishes a day chart refresh
 * message. CalculateStatistics has the day statistic service compute results for the current
 * settings and time frame. It then copies the service's below, within and above target lists and
 * glucose thresholds into bindable properties. A clone of the frame is remembered so later calls
 * with an equal frame skip recomputing, and a refresh statistics message clears that clone to
 * force the next calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cStatisticsDayViewModel : cViewModelBase
	{
		public iSharedDataService SharedData { get; private set; }

		#region private parameters

		/// <summary>
		/// Holds a clone of the time frame used in the last calculation; null means the next
		/// CalculateStatistics call must recompute.
		/// </summary>
		private cTimeFrame loPreviousDateTime = null;

		private readonly IMvxMessenger messenger;
		/// <summary>
		/// The MvvmCross messenger keeps subscriptions only while their token is referenced, so
		/// this field keeps ForceToReloadOnNexCalculation subscribed.
		/// </summary>
		private readonly MvxSubscriptionToken token;

		/// <summary>
		/// The event service
		/// </summary>
		private iUIEventService moEventService;

		/// <summary>
		/// The patient service
		/// </summary>
		private iUIPatientService moPatientService;

		/// <summary>
		/// The day statistic service
		/// </summary>
		private iDayStatisticService DayStatisticService;

		/// <summary>
		/// The UI settings service
		/// </summary>
		private iUISettingsService moUISettingsService;

		/// <summary>
		/// The UI synchronize service
		/// </summary>
		private iUIOnlineAccountService moUISyncService;

		/// <summary>
		/// The dialog service
		/// </summary>
		private iUIDialogService moDialogService;

		private cTimeFrame moLastSelectedItem;
		
		private List<cDayStatisticModel> withinTarget; 
		private List<cDayStatisticModel> belowTarget; 
		private List<cDayStatisticModel> aboveTarget;

		private decimal glucoseHypo;
		private decimal glucoseHyper;
		private decimal glucoseTargetUpper;
		private decimal glucoseTargetLower;
		private decimal glucoseMaxValue;
		private MvxCommand dateIntevalChangedCommand;
		private cDateToDateViewModel moDateToDate;

		#endregion private parameters

		#region init

		public cStatisticsDayViewModel(iSharedDataService sharedData,
			iUIPatientService poPatientService,
			iUIEventService poEventService,
			IMvxMessenger poMessenger,
			iDayStatisticService poDayStatisticService,
			iUISettingsService poUISettingsService,
			iUIOnlineAccountService poUISyncService,
			iUIDialogService poDialogService)
		{
			SharedData = sharedData;

			this.moEventService = poEventService;
			this.moPatientService = poPatientService;

			messenger = poMessenger;
			token = messenger.Subscribe<cRefreshStatisticsChartsMessage>(ForceToReloadOnNexCalculation);

			DayStatisticService = poDayStatisticService;
			this.moUISettingsService = poUISettingsService;
			this.moUISyncService = poUISyncService;
			this.moDialogService = poDialogService;

			// Both ends of the range start at the current time.
			moDateToDate = new cDateToDateViewModel(DateTime.Now, DateTime.Now);
		}

		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();
		}

		#endregion init

		/// <summary>
		/// Returns the shared list itself, so the Add and RemoveAt calls in SelectedTimeFrame
		/// change the list held by SharedData.
		/// </summary>
		public List<cTimeFrame> TimeFrames
		{
			get { return SharedData.StatisticTimeFrameItems; }
		}

		/// <summary>
		/// Gets or sets the last selected item.
		/// </summary>
		/// <value>The last selected item.</value>
		public cTimeFrame LastSelectedItem
		{
			get { return moLastSelectedItem; }
			set
			{
				moLastSelectedItem = value;
				RaisePropertyChanged("LastSelectedItem");
			}
		}

		/// <summary>
		/// Gets or sets the selected time frame.
		/// </summary>
		/// <value>The selected time frame.</value>
		public cTimeFrame SelectedTimeFrame
		{
			get { return SharedData.SelectedTimeFrame; }
			set
			{
				if (value == null) return;
				// A custom frame appends a reset option at most once, then shows the popup without
				// publishing a chart refresh.
				if (value.IsCustom)
				{
					if (!TimeFrames.Any(loSlot => loSlot.IsResetOption))
						TimeFrames.Add(new cTimeFrame(Resources.AppLanguage.MylifeTranslation.UI_ResetTimeFrame, DateTime.MinValue, DateTime.MinValue, false, true));

					SharedData.SelectedTimeFrame = value;
					DisplayPopup?.Invoke();

				}

				else if (value.IsResetOption)
				{
					// Copies the reset option's dates onto the custom entry in place and selects
					// that entry again.
					var loNewTimeFrame = TimeFrames.Where(loTimeSlot => loTimeSlot.IsCustom).FirstOrDefault();
					loNewTimeFrame.Set(value.FromDate, value.ToDate);
					SharedData.SelectedTimeFrame = loNewTimeFrame;
					DisplayPopup?.Invoke();
				}
				else
				{
					// The reset option is only ever appended at the end by the custom branch, so
					// removing the last element drops it when a regular frame is picked.
					if (TimeFrames.Where(loSlotObj => loSlotObj.IsResetOption).FirstOrDefault() != null)
						TimeFrames.RemoveAt(TimeFrames.Count - 1);

					SharedData.SelectedTimeFrame = value;
					// Publishing runs on a background task and is not awaited, so the setter
					// returns before the message is sent.
					Task.Run(() => { IntervalChanged(); });
				}
			}
		}

		public List<cDayStatisticModel> WithinTarget
		{
			get { return withinTarget; }
			set { SetProperty(ref withinTarget, value, "WithinTarget"); }
		}
		
		public List<cDayStatisticModel> BelowTarget
		{
			get { return belowTarget; }
			set { SetProperty(ref belowTarget, value, "BelowTarget"); }
		}

		
		public List<cDayStatisticModel> AboveTarget
		{
			get { return aboveTarget; }
			set { SetProperty(ref aboveTarget, value, "AboveTarget"); }
		}

		public decimal GlucoseHypo
		{
			get { return glucoseHypo; }
			set { SetProperty(ref glucoseHypo, value, "GlucoseHypo"); }
		}
		
		public decimal GlucoseHyper
		{
			get { return glucoseHyper; }
			set { SetProperty(ref glucoseHyper, value, "GlucoseHyper"); }
		}

		public decimal GlucoseTargetUpper
		{
			get { return glucoseTargetUpper; }
			set { SetProperty(ref glucoseTargetUpper, value, "GlucoseTargetUpper"); }
		}

		public decimal GlucoseTargetLower
		{
			get { return glucoseTargetLower; }
			set { SetProperty(ref glucoseTargetLower, value, "GlucoseTargetLower"); }
		}

		public decimal GlucoseMaxValue
		{
			get { return glucoseMaxValue; }
			set { SetProperty(ref glucoseMaxValue, value, "GlucoseMaxValue"); }
		}
		
		#region methods

		/// <summary>
		/// Interval changed
		/// </summary>
		private void IntervalChanged()
		{
			// Also reached through DateIntervalChangedCommand, so the command and a regular frame
			// selection send the same message.
			var messageQueueChanged = new cDayChartRefreshMessage(this);
			messenger.Publish(messageQueueChanged);

		}

		/// <summary>
		/// Calculates the statistics.
		/// </summary>
		public async Task CalculateStatistics()
		{
			// Statistics only need refreshing, if the interval changed
			if (loPreviousDateTime == null || !loPreviousDateTime.Equals(SelectedTimeFrame))
			{
				// Runs before the calculation, whose input includes the Settings passed on the
				// next line.
				await EnsureInitialized();

				// The service keeps its results in its own properties, which are read only after
				// this await completes.
				await DayStatisticService.CalculateStatistics(Settings, SelectedTimeFrame);

				// Set the values for the GUI charts
				BelowTarget = DayStatisticService.BelowTarget;
				AboveTarget = DayStatisticService.AboveTarget;
				WithinTarget = DayStatisticService.WithinTarget;
				GlucoseTargetUpper = DayStatisticService.GlucoseTargetUpper;
				GlucoseTargetLower = DayStatisticService.GlucoseTargetLower;
				GlucoseHypo = DayStatisticService.GlucoseHypo;
				GlucoseHyper = DayStatisticService.GlucoseHyper;
				GlucoseMaxValue = DayStatisticService.GlucoseMaxValue;

				// A clone is stored because the reset branch changes the custom frame in place. If
				// the same reference were kept, Equals would match the altered frame and the next
				// call would skip recalculating.
				loPreviousDateTime = SelectedTimeFrame.Clone();
			}

			// Raised on every call, including when the calculation was skipped because the frame
			// had not changed.
			RaiseAllPropertiesChanged();
		}

		public Action DisplayPopup { get; set; }

		public Action DateIntervalChangedCommandAction { get; set; }

		public MvxCommand DateIntervalChangedCommand
		{
			// Created on first access and reused afterwards.
			get { return dateIntevalChangedCommand ?? (dateIntevalChangedCommand = new MvxCommand(IntervalChanged)); }
		}

		/// <summary>
		/// Gets or sets the date to date.
		/// </summary>
		/// <value>
		/// The date to date.
		/// </value>
		public cDateToDateViewModel DateToDate
		{
			get { return moDateToDate; }
			set
			{
				moDateToDate = value;
				RaisePropertyChanged("DateToDate");
			}
		}

		/// <summary>
		/// Forces to reload on nex calculation.
		/// </summary>
		/// <param name="poMessage">The poMessage.</param>
		private void ForceToReloadOnNexCalculation(cRefreshStatisticsChartsMessage poMessage)
		{
			// Clearing the remembered frame makes the next CalculateStatistics call recompute even
			// if the time frame is unchanged.
			loPreviousDateTime = null;
		}

		#endregion methods
	}
}
