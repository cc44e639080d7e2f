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
	/// <summary>
	/// View model for the insulin statistics. The time frame list and selection are shared through
	/// SharedData, not kept here.
	/// </summary>
	public class cStatisticsInsulinViewModel : cViewModelBase
	{
		public iSharedDataService SharedData { get; private set; }

		#region private parameters

		/// <summary>
		/// Clone of the time frame used for the last calculation. Null forces the next
		/// CalculateStatistics call to recompute.
		/// </summary>
		private cTimeFrame loPreviousDateTime = null;

		private readonly IMvxMessenger messenger; 
		/// <summary>
		/// Kept in a field because the messenger subscription lasts only while its token is held.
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
		/// The insulin statistic service
		/// </summary>
		private iInsulinStatisticService InsulinStatisticService;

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

		private decimal bolusPercent;
		private decimal basalPercent;
		private cDateToDateViewModel moDateToDate;

		private List<cStatisticModel> mInsulinStatistic;

		#endregion private parameters

		/// <summary>
		/// Initializes a new instance of the <see cref="cStatisticsInsulinViewModel" /> class.
		/// </summary>
		/// <param name="sharedData">The shared data service.</param>
		/// <param name="poPatientService">The patient service.</param>
		/// <param name="poEventService">The event service.</param>
		/// <param name="poMessenger">The messenger.</param>
		/// <param name="poInsulinStatisticService">The insulin statistic service.</param>
		/// <param name="poUISettingsService">The UI settings service.</param>
		/// <param name="poUISyncService">The UI synchronize service.</param>
		/// <param name="poDialogService">The dialog service.</param>
		public cStatisticsInsulinViewModel(iSharedDataService sharedData,
			iUIPatientService poPatientService,
			iUIEventService poEventService,
			IMvxMessenger poMessenger,
			iInsulinStatisticService poInsulinStatisticService,
			iUISettingsService poUISettingsService,
			iUIOnlineAccountService poUISyncService,
			iUIDialogService poDialogService)
		{
			SharedData = sharedData;

			this.moEventService = poEventService;
			this.moPatientService = poPatientService;

			messenger = poMessenger;
			token = messenger.Subscribe<cRefreshStatisticsChartsMessage>(ForceToReloadOnNexCalculation);

			InsulinStatisticService = poInsulinStatisticService;
			this.moUISettingsService = poUISettingsService;
			this.moUISyncService = poUISyncService;
			this.moDialogService = poDialogService;

			moDateToDate = new cDateToDateViewModel(DateTime.Now, DateTime.Now);
		}

		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();
		}

		public decimal BolusPercent
		{
			get { return bolusPercent; }
			set { SetProperty(ref bolusPercent, value, "BolusPercent"); }
		}

		public decimal BasalPercent
		{
			get { return basalPercent; }
			set { SetProperty(ref basalPercent, value, "BasalPercent"); }
		}

		public List<cTimeFrame> TimeFrames
		{
			get { return SharedData.StatisticTimeFrameItems; }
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
				// Null selections are ignored.
				if (value == null) return;
				if (value.IsCustom)
				{
					// At most one reset entry is added to the shared list.
					if (!TimeFrames.Any(loSlot => loSlot.IsResetOption))
						TimeFrames.Add(new cTimeFrame(Resources.AppLanguage.MylifeTranslation.UI_ResetTimeFrame, DateTime.MinValue, DateTime.MinValue, false, true));

					SharedData.SelectedTimeFrame = value;
					DisplayPopup?.Invoke();
				}

				else if (value.IsResetOption)
				{
					// Requires a custom entry in TimeFrames. The reset entry added above copies
					// DateTime.MinValue for both dates into it.
					var loNewTimeFrame = TimeFrames.Where(loTimeSlot => loTimeSlot.IsCustom).FirstOrDefault();
					loNewTimeFrame.Set(value.FromDate, value.ToDate);
					SharedData.SelectedTimeFrame = loNewTimeFrame;
					DisplayPopup?.Invoke();
				}
				else
				{
					// The reset entry is assumed to be last, since only the last item is removed.
					if (TimeFrames.Where(loSlotObj => loSlotObj.IsResetOption).FirstOrDefault() != null)
						TimeFrames.RemoveAt(TimeFrames.Count - 1);

					SharedData.SelectedTimeFrame = value;
					// Only a regular frame publishes a refresh, on a thread-pool thread so the
					// setter does not wait on subscribers.
					Task.Run(() => { IntervalChanged(); });
				}
			}
		}

		public cDateToDateViewModel DateToDate
		{
			get { return moDateToDate; }
			set
			{
				moDateToDate = value;
				RaisePropertyChanged("DateToDate");
			}
		}

		public Action DisplayPopup { get; set; }

		public List<cStatisticModel> InsulinStatistic
		{
			get { return mInsulinStatistic; }
			set { SetProperty(ref mInsulinStatistic, value, "InsulinStatistic"); }
		}

		#region Methods
		/// <summary>
		/// Interval changed
		/// </summary>
		private void IntervalChanged()
		{
			var messageQueueChanged = new cInsulinChartRefreshMessage(this, false);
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
				// Raised only when the frame differs from the last calculation. An unchanged frame
				// raises no notifications at all.
				RaisePropertyChanged("SelectedTimeFrame");

				await EnsureInitialized();

				// The service fills BasalPercent, BolusPercent and InsulinStatistic, so those
				// three are read only after this call completes.
				await InsulinStatisticService.CalculateStatistics(Settings, SelectedTimeFrame);	// For Pie chart
				BasalPercent = InsulinStatisticService.BasalPercent;
				BolusPercent = InsulinStatisticService.BolusPercent;

				InsulinStatistic = InsulinStatisticService.InsulinStatistic;

				// A clone is stored so that changes made later to the shared frame object are
				// still detected.
				loPreviousDateTime = SelectedTimeFrame.Clone();
			}
		}

		/// <summary>
		/// Forces to reload on nex calculation.
		/// </summary>
		/// <param name="poMessage">The poMessage.</param>
		public void ForceToReloadOnNexCalculation(cRefreshStatisticsChartsMessage poMessage)
		{
			// Only clears the cache. Recalculation waits for the next CalculateStatistics call.
			loPreviousDateTime = null;
		}
		#endregion Methods
	}
}
