/*
 * Provides a base view model that starts each screen's initialization and wraps async work and
 * commands so that failures are logged and a general error dialog is shown. EnsureInitialized runs
 * InitializeAsync once per instance until Reset or OnResume clears it, and the base
 * InitializeAsync checks the app version. That check at most once a day looks for store updates
 * and asks the server whether this version is blocked, and a stored blocked flag sends the user to
 * the blocked screen. Settings are loaded into a static field shared by every view model, and
 * commands built here refuse to run while a settings reload is still unfinished.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Services;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.UI.Core.Services;
using cAppProfile = Valrolin.mylife.Apps.Services.UIService.Entities.cAppProfile;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	public class cViewModelBase : cSimpleViewModelBase, iViewModelBaseService
	{
		/// <summary>
		/// Static, so one version check at a time runs for all view models, not just for this
		/// instance.
		/// </summary>
		static bool sbIsAlreadyChecking;
		cAppLanguage soAppLanguage;
		/// <summary>
		/// Time of the last update check, kept in memory and also persisted as UTC ticks in a
		/// global setting.
		/// </summary>
		DateTime? mdtAppVersionBlockedCheckedLastTimeInUTC = null;
		/// <summary>
		/// Cached initialization task; it is guarded by moInitLock so that concurrent callers share
		/// one run.
		/// </summary>
		Task moInitializeAsyncTask = null;
		private iTaskUtilService poTaskUtil;
		private iStorageService moStorageService;
		private iUISettingsService moUISettingsService;
		object moInitLock = new object();

		/// <summary>
		/// task for checking settings - this tasks must be finished before MvxAsyncCommand is resolved otherwise this.moSettings is null and you'll get errors.
		/// </summary>
		TaskCompletionSource<bool> moIsSettingsApplied;

		#region Constructors

		/// <summary>
		/// DO NOT USE THE EMPTY CONSTRUCTOR!!! USE THE OTHER ONE INSTEAD!!!
		/// Otherwise you will get MvxException, because the poUISettingsService is not registered in the ctor.
		/// </summary>
		public cViewModelBase() : this(
				Mvx.Resolve<iTaskUtilService>(),
				Mvx.Resolve<iStorageService>(),
				Mvx.Resolve<iUISettingsService>()
			)
		{ }

		/// <summary>
		/// Resolved again on each access rather than stored.
		/// </summary>
		protected IMvxMessenger Messenger => Mvx.Resolve<IMvxMessenger>();

		/// <summary>
		/// Stores the injected services for later use: the task helper wraps tasks in
		/// CheckTaskAsync, and the settings service reads profile logins.
		/// </summary>
		public cViewModelBase(iTaskUtilService poTaskUtilService, iStorageService poStorageService, iUISettingsService poUISettingsService)
		{
			poTaskUtil = poTaskUtilService;
			moStorageService = poStorageService;
			moUISettingsService = poUISettingsService;
		}
		#endregion

		/// <summary>
		/// Only the first caller after construction or Reset starts InitializeAsync; later callers
		/// await the same task, and any failure is logged and shown by CheckTaskAsync rather than
		/// thrown.
		/// </summary>
		public async Task EnsureInitialized()
		{
			lock (moInitLock)
			{
				if (moInitializeAsyncTask == null)
				{
					moInitializeAsyncTask = InitializeAsync();
				}
			}

			await CheckTaskAsync(
					moInitializeAsyncTask
				);
		}

		/// <summary>
		/// Clearing the cached task first makes every resume run InitializeAsync again, and with it
		/// the version check.
		/// </summary>
		public Task OnResume()
		{
			Reset();

			return EnsureInitialized();
		}

		protected void Reset()
		{
			lock (moInitLock)
			{
				moInitializeAsyncTask = null;
			}
		}
		/// <summary>
		/// Derived view models override this to load their data and are expected to await the base
		/// call so the version check still runs.
		/// </summary>
		public virtual async Task InitializeAsync()
		{
			await CheckVersion();
		}

		async Task CheckVersion()
		{
			//nur einmal prüfen
			if (sbIsAlreadyChecking)
				return;

			// The flag is tested again inside the lock so that two callers passing the first test
			// cannot both start a check.
			lock (soCheckVersionLock)
			{
				if (sbIsAlreadyChecking)
					return;
				sbIsAlreadyChecking = true;
			}

			try
			{
				var loUIOnlineAccountService = Mvx.Resolve<iUIOnlineAccountService>();
				var loUISettingsService = Mvx.Resolve<iUISettingsService>();
				var loUIDialogService = Mvx.Resolve<iUIDialogService>();
				var loUIResourceService = Mvx.Resolve<iUIResourceService>();
				var loDeviceInformationService = Mvx.Resolve<iDeviceInformationService>();

				//don't make any http request if offline
				if (loDeviceInformationService.getDeviceNetworkState() == eNetworkState.None)
					return; //------------------------------------------------------------------============>>

				if (!mdtAppVersionBlockedCheckedLastTimeInUTC.HasValue)
				{
					// A stored value of 0 means no check was ever saved, leaving the in-memory
					// time null.
					long? ldtLastCheckTicks = (long)await loUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.AppVersionBlockedLastCheckedTicks, 0);

					if (ldtLastCheckTicks > 0)
						mdtAppVersionBlockedCheckedLastTimeInUTC = new DateTime(ldtLastCheckTicks.Value, DateTimeKind.Utc);
				}

				//gleich wie letzter Start, nichts prüfen
				if (mdtAppVersionBlockedCheckedLastTimeInUTC.HasValue && (DateTime.UtcNow - mdtAppVersionBlockedCheckedLastTimeInUTC.Value).TotalHours < 24)
					return; //----------->>

				DateTime? ldtLastChecked = null;
				if (mdtAppVersionBlockedCheckedLastTimeInUTC.HasValue)
				{
					ldtLastChecked = mdtAppVersionBlockedCheckedLastTimeInUTC.Value;
				}
				else
					ldtLastChecked = DateTime.MinValue;

				bool lbUpdateIsAvailable = false;


				//Updates suchen!
				try
				{
					try
					{
						lbUpdateIsAvailable = await loUIOnlineAccountService.IsUpdateAvailable();
					}
					catch (Exception ex)
					{
						await cLogger.LogException(this, ex);
					}
				}
				finally
				{
					mdtAppVersionBlockedCheckedLastTimeInUTC = DateTime.UtcNow;
					await loUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.AppVersionBlockedLastCheckedTicks, mdtAppVersionBlockedCheckedLastTimeInUTC.Value.Ticks);
				}


				if (lbUpdateIsAvailable)
				{
					bool result = await loUIDialogService.MessageDialogAsync(
						new cMessageDialogModel(
							(MylifeTranslation.UI_UpdateIsAvailable), MessageDialogIcon.None,
							(MylifeTranslation.UI_UpdateNow), MessageButtonColor.Green,
							(MylifeTranslation.UI_Close),
							MessageButtonColor.Grey
						));

					if (result)
					{
						// Accepting the update opens the store and skips the block check for this
						// run.
						loUIResourceService.OpenAppInStore();
						return; //---------->>
					}
				}

				// Skipped when this view model is the blocked screen itself, so showing that
				// screen does not start another block query.
				if (!(this is cAppIsBlockedViewModel))
				{
					//Apps Is Blocked Prüfen
					if (!ldtLastChecked.HasValue || (DateTime.UtcNow - ldtLastChecked.Value).TotalHours > 24)
					{
						bool lbAppVersionBlockedResult = await loUIOnlineAccountService.IsVersionBlocked();

						//save in UISettings
						bool lbIsBlocked = lbAppVersionBlockedResult;
						// The server answer is persisted, so later runs inside the 24-hour window
						// still honour it through the stored flag read below.
						await loUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.AppIsBlocked, lbIsBlocked);

						//app ist gesperrt
						if (lbIsBlocked)
						{
							loUIResourceService.BlockApp();
							return; //---------------->>
						}
					}
				}

				//Nach 14 Tagen Offline die Navigation blockieren!
				if (mdtAppVersionBlockedCheckedLastTimeInUTC.HasValue && (DateTime.UtcNow - mdtAppVersionBlockedCheckedLastTimeInUTC.Value).Days > 14)
				{
					await loUIDialogService.MessageDialogAsync(
						new cMessageDialogModel(
							(MylifeTranslation.UI_PleaseLetTheSystemCheckUpdates), MessageDialogIcon.None,
							MylifeTranslation.UI_Close,
							MessageButtonColor.Grey
						));
				}

				//Wenn App gesperrt, anzeigen
				if (await loUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.AppIsBlocked, false))
				{
					ShowViewModel<cAppIsBlockedViewModel>();
					return;
				}

				await loUIOnlineAccountService.SynchronizeDistributorList();
			}
			catch (Exception ex)
			{
				await cLogger.LogException(this, ex);
			}
			finally
			{
				// Always cleared, even after an early return or an error, so a later
				// initialization can check again.
				lock (soCheckVersionLock)
				{
					sbIsAlreadyChecking = false;
				}
			}
		}

		static object soCheckVersionLock = new object();

		/// <summary>
		/// Shows only the general error text through ShowInfoMessage.
		/// </summary>
		protected void ShowCriticalDialog()
		{
			string ltTitle = MylifeTranslation.UI_ErrorLabel;
			string ltText = MylifeTranslation.Msg_GeneralErrorOccured;

			iUIDialogService loDialogService = Mvx.Resolve<iUIDialogService>();
			loDialogService.ShowInfoMessage(ltText);
		}

		/// <summary>
		/// Passes when no reload has started (null source) or the last reload has completed;
		/// otherwise logs, shows the error dialog and returns false so the command body is skipped.
		/// </summary>
		async Task<bool> CheckSettingsAsync()
		{
			if (moIsSettingsApplied != null && moIsSettingsApplied.Task.Status != TaskStatus.RanToCompletion)
			{
				await cLogger.LogError<cViewModelBase>("settings task is not finished yet - AsyncMvxCommand must not be used without await base.InitializeAsync().");

				ShowCriticalDialog();

				return false;
			}

			return true;
		}

		/// <summary>
		/// The untyped task is converted to a Task&lt;bool&gt;, so a failure yields default false
		/// after logging and the error dialog.
		/// </summary>
		public Task<bool> CheckTaskAsync(Task poTask)
		{
			return CheckAsync<bool>(
					poTaskUtil.ToGenericAsync<bool>(poTask, true)
				);
		}

		/// <summary>
		/// Exceptions from the awaited task are caught here and never reach the caller, who gets
		/// default(T) instead.
		/// </summary>
		async Task<T> CheckAsync<T>(Task<T> poTask)
		{
			try
			{
				T loResult = await poTask;

				if (poTask.Status == TaskStatus.Faulted && poTask.Exception != null)
					throw poTask.Exception;

				return loResult;
			}
			catch (Exception ex)
			{
				await cLogger.LogException<cViewModelBase>(ex, "");
				ShowCriticalDialog();
			}

			return default(T);
		}

		async Task CheckMvxCommandAsync(Func<Task> poMethod)
		{
			bool lbMustReturn = !await CheckSettingsAsync();
			if (lbMustReturn)
				return;

			await CheckTaskAsync(
					poMethod()
				);
		}

		/// <summary>
		/// Returns a delegate for MvxAsyncCommand, so every execution first checks settings and
		/// then runs poMethod under CheckTaskAsync.
		/// </summary>
		protected Func<Task> CheckMvxCommand(Func<Task> poMethod)
		{
			return () => CheckMvxCommandAsync(poMethod);
		}

		[Obsolete("please use \nnew MvxAsyncCommand(CheckMvxCommand(poMethod)) \ninstead.")]
		public MvxCommand AsyncMvxCommand(Func<Task> poMethod)
		{
			// The async lambda runs as a void delegate, so the command cannot await it; errors are
			// still handled inside CheckMvxCommandAsync.
			return new MvxCommand(async () => await CheckMvxCommandAsync(poMethod));
		}

		public MvxCommand<T> AsyncMvxCommand<T>(Func<T, Task> poMethod)
		{
			// Same settings check and error handling as CheckMvxCommandAsync, with the command
			// parameter passed to poMethod.
			return new MvxCommand<T>(async (poParam) =>
			{
				bool lbMustReturn = !await CheckSettingsAsync();
				if (lbMustReturn)
					return;

				await CheckTaskAsync(
						poMethod(poParam)
					);
			});
		}

		async Task<cSettings> ReloadSettingsAsync()
		{
			// A new completion source is created before any await, so commands run during the
			// reload are refused by CheckSettingsAsync until SetResult below.
			moIsSettingsApplied = new TaskCompletionSource<bool>();

			var loUISettingsService = Mvx.Resolve<iUISettingsService>();

			var loSettings = await loUISettingsService.GetFrequentlyUsedSettings();

			//Prüfen, wann zuletzt die App blockiert wurde!
			long? ldtLastCheckTicks = (long)await loUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.AppVersionBlockedLastCheckedTicks, 0);

			if (ldtLastCheckTicks > 0)
				mdtAppVersionBlockedCheckedLastTimeInUTC = new DateTime(ldtLastCheckTicks.Value, DateTimeKind.Utc);

			// The language is applied before the source completes, so commands allowed to run
			// already see the new culture.
			SetLanguage(loSettings.Locale, loSettings.DecimalFormatProvider);

			if (moIsSettingsApplied != null)
				moIsSettingsApplied.SetResult(true);

			return loSettings;
		}

		/// <summary>
		/// moSettings is static, so only the first call in the process loads settings; later calls
		/// return at once without a reload.
		/// </summary>
		public async Task WaitForSettingsAsync()
		{
			if (moSettings == null)
				moSettings = await ReloadSettingsAsync();
		}

		#region Properties

		string mtTitle;
		public string Title
		{
			get { return mtTitle; }
			set { SetProperty(ref mtTitle, value); }
		}

		string mtAdditionalTitle;
		public string AdditionalTitle
		{
			get { return mtAdditionalTitle; }
			set { SetProperty(ref mtAdditionalTitle, value); }
		}

		/// <summary>
		/// Looks a translation up by key through AppLanguage, which is created on first use.
		/// </summary>
		public string this[string ptIndex]
		{
			get { return AppLanguage[ptIndex]; }
		}
		#endregion

		/// <summary>
		/// The locale gives the culture, and its number format is replaced by the one from the
		/// settings.
		/// </summary>
		public void SetLanguage(string ptLocale, NumberFormatInfo poDecimalFormatProvider)
		{
			var loNewCulture = new CultureInfo(ptLocale);
			loNewCulture.NumberFormat = poDecimalFormatProvider;

			SetCulture(loNewCulture);
		}

		public void SetCulture(CultureInfo poCulture)
		{
			// Sets the default cultures for threads created after this call and the culture used
			// for the translated resource strings.
			CultureInfo.DefaultThreadCurrentUICulture = poCulture;
			CultureInfo.DefaultThreadCurrentCulture = poCulture;

			MylifeTranslation.Culture = poCulture;
		}

		/// <summary>
		/// Although named like a static, soAppLanguage is an instance field, so each view model
		/// creates its own instance.
		/// </summary>
		public cAppLanguage AppLanguage => soAppLanguage ?? (soAppLanguage = new cAppLanguage());

		static cSettings moSettings { get; set; }

		public cSettings Settings => moSettings;

		/// <summary>
		/// Reads the static moSettings, so settings must already be loaded by WaitForSettingsAsync.
		/// Without suggested bolus settings the user is offered the suggested-bolus settings
		/// screen; pump users without the Garvodor device get an info message; all others open the
		/// calculator.
		/// </summary>
		public async Task GoToBolusCalculator()
		{
			var loUIBolusCalcService = Mvx.Resolve<iUIBolusCalcService>();
			var loUIPatientService = Mvx.Resolve<iUIPatientService>();
			var loUIDialogService = Mvx.Resolve<iUIDialogService>();

			cSettings loSettings = moSettings;

			cBolusCalcSettings loBolusCalcSettings = await loUIBolusCalcService.GetBolusCalcSettings(loSettings.LastSelectedPatient);

			var loPatientType = await loUIPatientService.GetPatientType(loSettings.LastSelectedPatient);

			if (loBolusCalcSettings == null || loBolusCalcSettings.UseSuggestedBolus == false)//show warning only for patient without suggested bolus - suggested bolus user don't bother about warning
			{
				//maybe patient doesn't use VT-able meter device
				bool showWarningAndEnableCgmUsage = await loUIDialogService.BolusCalculatorDisabledDialogAsync();

				if (showWarningAndEnableCgmUsage)
				{
					ShowViewModel<cSettingsSuggestedBolusCalculatorViewModel>();
				}
			}
			else
			{
				if (loPatientType.IsPumpUser && !loPatientType.IsGarvodor)
				{
					await loUIDialogService.MessageDialogAsync(new cMessageDialogModel(
						MylifeTranslation.Msg_NoGarvodorActiveDevice, MessageDialogIcon.Info, MylifeTranslation.UI_OK, MessageButtonColor.Grey));
				}
				else
				{
					ShowViewModel<cBolusCalculatorViewModel>();
				}
			}
		}

		public void GoToDataEntry()
		{
			ShowViewModel<cDataEntryViewModel>();
		}

		#region Tasks

		/// <summary>
		/// Loads all patients in parallel, then their logins in parallel; Task.WhenAll keeps the
		/// profile order, so entry i belongs to profile i.
		/// </summary>
		protected async Task<string[]> GetProfileMailsAsync(iUIPatientService pUiPatientService, System.Collections.Generic.List<cAppProfile> poProfiles)
		{
			var loPatients = await Task.WhenAll(poProfiles.Select(loProfile => pUiPatientService.GetPatient(loProfile.PatientId)));
			var ltProfileMails = await Task.WhenAll(loPatients.Select(GetProfileMailAsync));

			return ltProfileMails.ToArray();
		}

		Task<string> GetProfileMailAsync(cPatient loPatient)
		{
			// A patient without an online id has no account login, so null is returned without
			// reading settings.
			if (loPatient.OnlineId == Guid.Empty)
				return Task.FromResult<string>(null);

			return moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.LOGIN, loPatient.Id, null);
		}

		/// <summary>
		/// Removes the null and empty entries, so the positions no longer match the profile list.
		/// </summary>
		protected async Task<string[]> GetValidProfileMailsAsync(iUIPatientService pUiPatientService, System.Collections.Generic.List<cAppProfile> poProfiles)
		{
			return (await GetProfileMailsAsync(pUiPatientService, poProfiles))
				.Where(ltEmail => !string.IsNullOrEmpty(ltEmail))
				.ToArray();
		}
		#endregion

	}
}
