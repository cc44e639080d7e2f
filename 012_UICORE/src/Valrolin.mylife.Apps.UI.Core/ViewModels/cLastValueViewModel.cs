/*
 * Shows a patient's most recent diary values: blood glucose, carbohydrates, bolus, basal rate,
 * insulin on board, and the times of the last pump import and cloud sync. InitializeAsync does all
 * the loading. It resolves the selected patient's type and pump connection state, may run a
 * restricted automatic sync, then reads the last events and profile and copies them into bindable
 * properties. The cloud sync command, the pump import command and UpdatePumpConnectionState all
 * lead back to InitializeAsync or to the IOB calculation. Several computed properties depend on
 * other properties, so their setters also raise change notifications for them.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.UI.Core.Helper;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.UIService.UIEventService;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cLastValueViewModel : cViewModelBase
	{
		#region members
		#region services
		private readonly iUIDialogService moDialogService;
		private readonly iUIEventService moUIEventService;
		private readonly iUIBolusCalcService moUIBolusCalcService;
		private readonly iUIOnlineAccountService moUISyncService;
		private readonly iUIPatientService moUIPatientService;
		private readonly iGarvodorImportService moGarvodorImportService;
		private readonly iFormattingService moFormattingService;
		private readonly iUISettingsService moUISettingsService;
		private readonly iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
		#endregion
		/// <summary>
		/// Patient whose values were loaded last. Guid.Empty means nothing has been loaded yet, so
		/// the first InitializeAsync does not reset values.
		/// </summary>
		private Guid moLastPatientOnLastValues = Guid.Empty;
		/// <summary>
		/// Set by SyncWithCloud just before it reloads, so that InitializeAsync skips the
		/// restricted automatic sync. InitializeAsync clears it in its finally block.
		/// </summary>
		private bool mIsManualSync = false;
		private bool mbIsTemporaryBasalrate = false;
		private cPatientProfile moPatientSettings;
		private bool mbGarvoDorIsConnected;
		private cLastValues.eBasalrateProgramms meActiveBasalrateProgramm;
		private bool mbIsGarvoDorUser = false;
		private bool? mbLastCloudSyncSuccessfull;
		private int? miBolusEventTypeId = null;
		private bool? mbBolusIsManuallyEntered = null;
		private bool mbIsPumpUser = false;
		/// <summary>
		/// Holds BasedOnWeight until InitializeAsync copies the unit from Settings.
		/// </summary>
		private eBloodGlucoseUnit meBloodGlucoseUnit = eBloodGlucoseUnit.BasedOnWeight;
		private decimal? mdLastBloodGlucose;
		private DateTime? mdtLastBloodGlucoseTimeStamp;
		private decimal? mdLastCarbohydrates;
		private DateTime? mdtLastCarbohydratesTimeStamp;
		private decimal? mdLastBolusValue;
		private DateTime? mdtLastBolusTimeStamp;
		private decimal? mdCurrentBasalRate;
		private string mtCurrentBasalRateTimeSpan;
		private decimal? mdIOB;
		private DateTime? mdtLastGarvodorImport;
		private DateTime? mdtLastCloudSynch;
		private aEventViewModel.eEventState? moBGEventState = null;
		private int? miDurationInMin = null;
		private eGarvoDorVersion? meGarvoDorVersion;
		private cEventJSONCodec<cBolus> moBolus = null;
		#endregion

		#region ctors

		public cLastValueViewModel(iUIEventService poUIEventService, iFormattingService poFormattingService, iUIDialogService poDialogService, iUIBolusCalcService poUIBolusCalcService, iUIOnlineAccountService poUISyncService, iUIPatientService poUIPatientService, iGarvodorImportService poGarvodorImportService, iUISettingsService poUISettingsService, IMvxMessenger poMvxMessenger, iGarvoDorConnectionStateService poGarvoDorConnectionStateService)
		{
			moUIEventService = poUIEventService;
			moFormattingService = poFormattingService;
			moDialogService = poDialogService;
			moUIBolusCalcService = poUIBolusCalcService;
			moUISyncService = poUISyncService;
			moUIPatientService = poUIPatientService;
			moGarvodorImportService = poGarvodorImportService;
			moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
			moUISettingsService = poUISettingsService;
		}

		#endregion

		#region properties

		public bool IsTemporaryBasalrate
		{
			get { return mbIsTemporaryBasalrate; }
			set
			{
				mbIsTemporaryBasalrate = value;
				RaisePropertyChanged("IsTemporaryBasalrate");
			}
		}

        public cPatientProfile PatientSettings
		{
			get { return moPatientSettings; }
			set
			{
				moPatientSettings = value;
				RaisePropertyChanged("PatientSettings");
			}
		}

		public bool GarvoDorIsConnected
		{
			get { return mbGarvoDorIsConnected; }
			set
			{
				mbGarvoDorIsConnected = value;
				RaisePropertyChanged("GarvoDorIsConnected");
				RaisePropertyChanged("GarvoDorManualSyncAvailable");
			}
		}

		/// <summary>
		/// Computed, so it has no setter. The GarvoDorIsConnected and GarvoDorVersion setters raise
		/// its change notification. It is true for a 1.0 pump, or for a 1.5 pump that is not
		/// connected.
		/// </summary>
		public bool GarvoDorManualSyncAvailable
		{
			get { return (IsGarvoDor1_0 || (IsGarvoDor1_5 && !GarvoDorIsConnected)); }
		}

		public cLastValues.eBasalrateProgramms ActiveBasalrateProgramm
		{
			get { return meActiveBasalrateProgramm; }
			// Raises change notifications for every property, because CurrentBasalRateValue and
			// other displays depend on the active program.
			set
			{
				meActiveBasalrateProgramm = value;
				RaiseAllPropertiesChanged();
			}
		}

		public bool IsGarvoDorUser
		{
			get { return mbIsGarvoDorUser; }
			set
			{
				mbIsGarvoDorUser = value;
				RaisePropertyChanged("IsGarvoDorUser");
			}
		}

		public bool? LastCloudSyncSuccessful
		{
			get { return mbLastCloudSyncSuccessfull; }
			set
			{
				mbLastCloudSyncSuccessfull = value;
				RaisePropertyChanged("LastCloudSyncSuccessful");
			}
		}

		public int? BolusEventTypeId
		{
			get { return miBolusEventTypeId; }
			set
			{
				miBolusEventTypeId = value;
				RaisePropertyChanged("BolusEventTypeId");
			}
		}

		public bool? BolusIsManuallyEntered
		{
			get { return mbBolusIsManuallyEntered; }
			set
			{
				mbBolusIsManuallyEntered = value;
				RaisePropertyChanged("BolusIsManuallyEntered");
			}
		}

		public bool IsPumpUser
		{
			get { return mbIsPumpUser; }
			set { SetProperty(ref mbIsPumpUser, value); }
		}

		public eBloodGlucoseUnit BGUnit
		{
			get { return meBloodGlucoseUnit; }
			set { SetProperty(ref meBloodGlucoseUnit, value); }
		}

		public decimal? LastBloodGlucose
		{
			get { return mdLastBloodGlucose; }
			set { SetProperty(ref mdLastBloodGlucose, value); }
		}

		public DateTime? LastBloodGlucoseTimeStamp
		{
			get { return mdtLastBloodGlucoseTimeStamp; }
			set { SetProperty(ref mdtLastBloodGlucoseTimeStamp, value); }
		}

		public decimal? LastCarbohydrates
		{
			get { return mdLastCarbohydrates; }
			set { SetProperty(ref mdLastCarbohydrates, value); }
		}

		public DateTime? LastCarbohydratesTimeStamp
		{
			get { return mdtLastCarbohydratesTimeStamp; }
			set { SetProperty(ref mdtLastCarbohydratesTimeStamp, value); }
		}

		public decimal? LastBolusValue
		{
			get { return mdLastBolusValue; }
			set { SetProperty(ref mdLastBolusValue, value); }
		}

		public DateTime? LastBolusTimeStamp
		{
			get { return mdtLastBolusTimeStamp; }
			set { SetProperty(ref mdtLastBolusTimeStamp, value); }
		}

		/// <summary>
		/// Also notifies CurrentBasalRateValue, which formats this value.
		/// </summary>
		public decimal? CurrentBasalRate
		{
			get { return mdCurrentBasalRate; }
			set
			{
				SetProperty(ref mdCurrentBasalRate, value);
				RaisePropertyChanged("CurrentBasalRateValue");
			}
		}

		/// <summary>
		/// Display text for the basal rate. Without a pump, a null rate shows "---" and any other
		/// rate is formatted with false as the second argument. With a pump, the None program shows
		/// "---", and A_Off, B_Off or a null rate shows "-.--". Otherwise the rate is formatted
		/// with true. Example: a pump user on an active program with a rate of 0.85 gets the
		/// formatter's result for 0.85 with true.
		/// </summary>
		public String CurrentBasalRateValue
		{
			get
			{
				if (!IsPumpUser)
				{
					if (CurrentBasalRate == null)
						return "---";
					return cBasalValueFormatter.BasalValueToString(CurrentBasalRate, false, CultureInfo.CurrentUICulture);
				}
				if (ActiveBasalrateProgramm == cLastValues.eBasalrateProgramms.None) return "---";
				if (ActiveBasalrateProgramm == cLastValues.eBasalrateProgramms.A_Off ||
				    ActiveBasalrateProgramm == cLastValues.eBasalrateProgramms.B_Off || CurrentBasalRate == null) return "-.--";

				return cBasalValueFormatter.BasalValueToString(CurrentBasalRate, true, CultureInfo.CurrentUICulture);
			}
		}

		public string CurrentBasalRateTimeSpan
		{
			get { return mtCurrentBasalRateTimeSpan; }
			set { SetProperty(ref mtCurrentBasalRateTimeSpan, value); }
		}

		public decimal? IOB
		{
			get { return mdIOB; }
			set { SetProperty(ref mdIOB, value); }
		}

		/// <summary>
		/// Always returns the fixed placeholder "---".
		/// </summary>
		public string Hint
		{
			get { return "---"; }
		}

		public DateTime? LastGarvodorImport
		{
			get { return mdtLastGarvodorImport; }
			set { SetProperty(ref mdtLastGarvodorImport, value); }
		}

		public DateTime? LastCloudSynch
		{
			get { return mdtLastCloudSynch; }
			set { SetProperty(ref mdtLastCloudSynch, value); }
		}

		public aEventViewModel.eEventState? BGEventState
		{
			get { return moBGEventState; }
			set
			{
				moBGEventState = value;
				RaisePropertyChanged("BGEventState");
			}
		}

		public int? DurationInMin
		{
			get { return miDurationInMin; }
			set
			{
				miDurationInMin = value;
				RaisePropertyChanged("DurationInMin");
			}
		}

		/// <summary>
		/// Also notifies the derived properties IsGarvoDor1_0, IsGarvoDor1_5 and
		/// GarvoDorManualSyncAvailable, which are all computed from the version.
		/// </summary>
		public eGarvoDorVersion? GarvoDorVersion
		{
			get { return meGarvoDorVersion; }
			set
			{
				meGarvoDorVersion = value;
				RaisePropertyChanged("GarvoDorVersion");
				RaisePropertyChanged("IsGarvoDor1_0");
				RaisePropertyChanged("IsGarvoDor1_5");
				RaisePropertyChanged("GarvoDorManualSyncAvailable");
			}
		}

		public cEventJSONCodec<cBolus> Bolus
		{
			get { return moBolus; }
			set
			{
				moBolus = value;
				RaisePropertyChanged("Bolus");
			}
		}

		#endregion

		#region methodes

		/// <summary>
		/// Static, so the flag is shared by all instances of this view model. While one
		/// InitializeAsync is running, any other call returns at once and does nothing.
		/// </summary>
		private static bool mbInitAsyncLocked;

		/// <summary>
		/// Reloads all displayed values for Settings.LastSelectedPatient. Exceptions are logged and
		/// not rethrown. The finally block releases the lock and clears the manual-sync flag.
		/// </summary>
		public override async Task InitializeAsync()
		{
			if (mbInitAsyncLocked) return;
			else mbInitAsyncLocked = true;

			try
			{
				await base.InitializeAsync();
				// When the selected patient has changed since the last load, the previous
				// patient's values are cleared before the new ones are read.
				if (moLastPatientOnLastValues != Guid.Empty && moLastPatientOnLastValues != Settings.LastSelectedPatient)
				{
					ResetLastValuesToDefaultValues();
				}
				moLastPatientOnLastValues = Settings.LastSelectedPatient;
				BGUnit = Settings.BloodGlucoseUnit;

				var patientType = await moUIPatientService.GetPatientType(Settings.LastSelectedPatient);
				IsPumpUser = patientType.IsPumpUser;
				if (patientType.IsGarvodor)
				{
					IsGarvoDorUser = true;
					GarvoDorVersion = patientType.GarvodorVersion;
					// Only a 1.5 pump asks the connection state service. Its state is used only
					// when it belongs to the selected patient. If the state is null or belongs to
					// another patient, GarvoDorIsConnected and CurrentGarvoDorState keep their
					// previous values.
					if (GarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
					{
                        var connectionState = moGarvoDorConnectionStateService.GetConnectionState();
					    if (connectionState != null && connectionState.Item2 == Settings.LastSelectedPatient)
					    {
					        if (connectionState.Item1 == eConnectionState.ConnectedLessThan5Min)
					        {
					            CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
					            GarvoDorIsConnected = true;
					        }
                            else if (connectionState.Item1 == eConnectionState.ConnectedBetween5MinAnd24h)
                            {
                                CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedBetween5MinAnd24h;
                                GarvoDorIsConnected = true;
					        }
					        else if (connectionState.Item1 == eConnectionState.NotConnected)
					        {
					            CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
					        }
					        else if (connectionState.Item1 == eConnectionState.ConnectedLessThan5Min)
					        {
					            CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
					            GarvoDorIsConnected = true;
					        }
					        else
					        {
                                CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
					            GarvoDorIsConnected = false;
					        }
					    }
					}
					else
					{
						// Pumps that are not 1.5 are treated as not connected. GarvoDorVersion has
						// already been set, so its derived notifications are raised again here.
						GarvoDorIsConnected = false;
						RaisePropertyChanged("GarvoDorManualSyncAvailable");
						RaisePropertyChanged("GarvoDorVersion");
					}
				}
				else
				{
				    // Not a pump-import user, so the version-derived flags all become false.
				    GarvoDorVersion = null;
					IsGarvoDorUser = false;
				}

				// Restricted sync to update the last values
				if (!mIsManualSync)
					await moUISyncService.StartRestrictedAutomaticSync(Settings.LastSelectedPatient, true);

				// read the last values of the local database
				var lastEvents = await moUIEventService.GetLastEventValues(Settings.LastSelectedPatient);
				// Setting the program raises all property notifications. It comes before the basal
				// rate is set further down.
				ActiveBasalrateProgramm = lastEvents.ActiveBasalrateProgramm;
                var patientSettings = await moUIPatientService.GetProfileSettings(Settings.LastSelectedPatient);
                PatientSettings = patientSettings;

				// PatientSettings is loaded before this point because the blood glucose event view
				// model below needs it to work out the event state.
				BolusIsManuallyEntered = lastEvents.BolusWasManuallyApplied;
				BolusEventTypeId = lastEvents.BolusEventTypeId;

				LastBloodGlucose = lastEvents.BloodGlucoseInMgDL;

				Bolus = lastEvents.BolusEvent;

				// While a bolus is running, its duration is always shown. Otherwise no bolus, or a
				// bolus with duration 0, gives a null duration.
				if (lastEvents.IsBolusRunning)
				{
					DurationInMin = Bolus.Value.DurationInMin;
				}
				else
				{
					if (Bolus == null || Bolus.Value.DurationInMin == 0)
						DurationInMin = null;
					else
						DurationInMin = Bolus.Value.DurationInMin;
				}

				if(lastEvents.BloodGlucoseEvent != null)
				    BGEventState = new cBloodGlucoseEventViewModel(lastEvents.BloodGlucoseEvent,PatientSettings).EventState;
			    else
			        BGEventState = null;

				LastCarbohydrates = lastEvents.CarboHydratesInG;
				LastBolusValue = lastEvents.BolusInU;

				IsTemporaryBasalrate = lastEvents.IsTemporaryBasalRateRunning;

				// IOB
				await CalculateAndSetIOB();

				// timestamps
				LastBloodGlucoseTimeStamp = lastEvents.BloodGlucoseDateTime;
				LastCarbohydratesTimeStamp = lastEvents.CarboHydratesDateTime;
				LastBolusTimeStamp = lastEvents.BolusDateTime;

				// A basal rate with a start and an end is rounded to two decimals with
				// AwayFromZero. For example, 1.245 becomes 1.25, where the default ToEven rounding
				// would give 1.24. The time span is shown as "start - end" in the device time
				// format. Otherwise a single basal entry with its date and time is used. If
				// neither exists, the rate is null and the time span is empty.
				if (lastEvents.BasalRateDateTimeStart != null && lastEvents.BasalRateDateTimeEnd != null)
				{
					if (lastEvents.BasalRateInUPerh == null)
						CurrentBasalRate = null;
					else
						CurrentBasalRate = Math.Round(lastEvents.BasalRateInUPerh.Value, 2, MidpointRounding.AwayFromZero);
					CurrentBasalRateTimeSpan = moFormattingService.ConvertToDeviceTimeFormat(lastEvents.BasalRateDateTimeStart.Value) + " - " + moFormattingService.ConvertToDeviceTimeFormat(lastEvents.BasalRateDateTimeEnd.Value);
				}
				else if (lastEvents.BasalInU != null && lastEvents.BasalDateTime != null)
				{
					CurrentBasalRate = lastEvents.BasalInU;
					CurrentBasalRateTimeSpan = moFormattingService.ConvertToDeviceDateTimeFormat(lastEvents.BasalDateTime.Value);
				}
				else
				{
					CurrentBasalRate = null;
					CurrentBasalRateTimeSpan = string.Empty;
				}

				// sync
				// Import from GarvoDor
				LastGarvodorImport = lastEvents.GarvodorImportDateTime;

				// LastSync
				LastCloudSynch = lastEvents.CloudSyncDateTime;

				// For a profile without a cloud connection, the last sync is reported as
				// unsuccessful, whatever the stored event says.
				var isCloudUser = await moUISettingsService.IsConnectedToCloud(Settings.LastSelectedAppProfile);
				if (!isCloudUser)
				{
					LastCloudSyncSuccessful = false;
				}
				else
				{
					LastCloudSyncSuccessful = lastEvents.IsLastCloudSyncSuccessful;
				}

				BloodGlucoseValueType = lastEvents.BloodGlucoseValueType;
			}
			catch (Exception ex)
			{
				await cLogger.LogException(this, ex);
			}
			finally
			{
				mbInitAsyncLocked = false;
				mIsManualSync = false;
			}
		}

		/// <summary>
		/// Leaves IOB null, which the view shows as dashes, in two cases. The first is a pump user
		/// with no last bolus. The second is a pump user on a 1.5 pump whose state is
		/// ConnectedLessThan5Min or NotConnected. In every other case it asks the bolus calculation
		/// service for the selected patient's IOB.
		/// </summary>
		private async Task CalculateAndSetIOB()
		{
			if (IsPumpUser && LastBolusValue == null)
			{
				IOB = null; // i.e. display '----'
			}
			else if (IsPumpUser && IsGarvoDor1_5 && (mtCurrentGarvoDorState == cImportResult.eConnectionStatus.ConnectedLessThan5Min || CurrentGarvoDorState == cImportResult.eConnectionStatus.NotConnected))
			{
				IOB = null; // i.e. display '----'
			}
			else
			{
				IOB = await moUIBolusCalcService.CalculateIoB(Settings.LastSelectedPatient);
			}
		}

		/// <summary>
		/// Clears the values shown for a previous patient. CurrentGarvoDorState returns to
		/// Connecting, the same value as its field initializer.
		/// </summary>
		private void ResetLastValuesToDefaultValues()
		{
			IsTemporaryBasalrate = false;
			LastBloodGlucose = null;
			LastCarbohydrates = null;
			LastBolusValue = null;
			CurrentBasalRate = null;
			IOB = null;
			LastBloodGlucoseTimeStamp = null;
			LastCarbohydratesTimeStamp = null;
			LastBolusTimeStamp = null;
			ActiveBasalrateProgramm = cLastValues.eBasalrateProgramms.None;
			IsTemporaryBasalrate = false;
			CurrentBasalRateTimeSpan = null;
			LastCloudSynch = null;
			LastCloudSyncSuccessful = false;
			GarvoDorIsConnected = false;
			GarvoDorVersion = null;
			LastGarvodorImport = null;
			CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
		}

		#endregion

		#region command

		private MvxAsyncCommand moSyncWithCloudCommand;

		public MvxAsyncCommand SyncWithCloudCommand
		{
			get
			{
				// The command is created on first access and then cached, so every binding gets
				// the same instance.
				return moSyncWithCloudCommand ?? (moSyncWithCloudCommand =
						   new MvxAsyncCommand(CheckMvxCommand(SyncWithCloud)));
			}
		}

		/// <summary>
		/// Resumes all syncs first. A cloud-connected profile gets a manual sync, its result is
		/// passed to the shared error handling, and the values are reloaded. A profile without a
		/// cloud connection gets a dialog that can lead to registration or login. Any other choice
		/// does nothing.
		/// </summary>
		private async Task SyncWithCloud()
		{
			moUISyncService.ResumeAllSyncs();

			if (await moUISettingsService.IsConnectedToCloud(Settings.LastSelectedAppProfile))
			{
				// Must be set before InitializeAsync, so that the reload does not start a
				// restricted automatic sync right after the manual one.
				mIsManualSync = true;
				var oAutoSyncResult = await moUISyncService.StartManualSync(Settings.LastSelectedPatient);

				await cHelperFunctions.DisplayeAutomationErrorHandling(oAutoSyncResult, moDialogService);
				await InitializeAsync();
			}
			else
			{
				var oSelectedOption = await moDialogService.cNotLoggedInOptionsDialog();
				if (oSelectedOption == eNotLoggedInOptions.CreateAccount)
				{
					ShowViewModel<cRegistrationFormViewModel>();
				}
				else if (oSelectedOption == eNotLoggedInOptions.Login)
				{
					ShowViewModel<cLoginViewModel>();
				}
			}
		}

		/// <summary>
		/// Only a 1.5 pump changes its connection state here. ConnectedLessThan5Min sets connected
		/// to true and NotConnected sets it to false. Other states leave GarvoDorIsConnected
		/// unchanged but still update CurrentGarvoDorState. IOB is recalculated in every case,
		/// because its rule depends on that state.
		/// </summary>
		public async Task UpdatePumpConnectionState(eGarvoDorVersion poPumpVersion, eConnectionState poPumpState)
		{
			if (GarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
			{
				if (poPumpState == eConnectionState.ConnectedLessThan5Min)
				{
					GarvoDorIsConnected = true;
				}
				else if (poPumpState == eConnectionState.NotConnected)
				{
					GarvoDorIsConnected = false;
				}
				if (poPumpState == eConnectionState.ConnectedLessThan5Min)
				{
					CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
				}
				else if (poPumpState == eConnectionState.ConnectedBetween5MinAnd24h)
				{
					CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedBetween5MinAnd24h;
				}
				else if (poPumpState == eConnectionState.NotConnected)
				{
					CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
				}
				else if (poPumpState == eConnectionState.ConnectedLessThan5Min)
				{
					CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
				}
				else
				{
					CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
				}
			}
			await CalculateAndSetIOB();
		}
		private MvxCommand moImportGarvodorCommand;

		public MvxCommand ImportGarvodorCommand
		{
			get
			{
				return moImportGarvodorCommand ?? (moImportGarvodorCommand = AsyncMvxCommand(
										   ImportGarvodor));
			}
		}
		private bool mbGarvodorImportRunning = false;
		/// <summary>
		/// The flag stops a second import from starting while one is running, and the finally block
		/// clears it even when reading fails. The reload runs after the try block, so if
		/// StartReading throws, the exception propagates and InitializeAsync is not reached.
		/// </summary>
		private async Task ImportGarvodor()
		{
			if (mbGarvodorImportRunning) return;
			try
			{
				mbGarvodorImportRunning = true;
				await moGarvodorImportService.StartReading(Settings.LastSelectedPatient);
			}
			finally
			{
				mbGarvodorImportRunning = false;
			}
			await InitializeAsync();
		}

		public cEventBloodGlucose.eBGValueType? meBloodGlucoseValueType = null;
		/// <summary>
		/// Set only at the end of InitializeAsync, from the last blood glucose event.
		/// </summary>
		public cEventBloodGlucose.eBGValueType? BloodGlucoseValueType
		{
			get { return meBloodGlucoseValueType; }
			private set
			{
				SetProperty(ref meBloodGlucoseValueType, value);
			}
		}

		public bool IsGarvoDor1_0
		{
			get 
			{
				// False when no version is set. Otherwise true only for GarvoDor_10.
				return (GarvoDorVersion != null && GarvoDorVersion == eGarvoDorVersion.GarvoDor_10 ? true : false);
			}
		}

		public bool IsGarvoDor1_5
		{
			get
			{
				return (GarvoDorVersion != null && GarvoDorVersion == eGarvoDorVersion.GarvoDor_15 ? true : false);
			}
		}

		/// <summary>
		/// Starts as Connecting. InitializeAsync, UpdatePumpConnectionState and the reset method
		/// change it, and CalculateAndSetIOB reads it.
		/// </summary>
		private cImportResult.eConnectionStatus mtCurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
		public cImportResult.eConnectionStatus CurrentGarvoDorState { get { return mtCurrentGarvoDorState; } set { mtCurrentGarvoDorState = value; RaisePropertyChanged("CurrentGarvoDorState"); } }
		#endregion
	}
}
