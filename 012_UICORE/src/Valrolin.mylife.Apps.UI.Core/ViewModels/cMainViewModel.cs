/*
 * Main-screen view model that tracks the selected profile and navigates to the profile list, data
 * entry, bolus calculator and menu screens. The selected profile is set in three ways: from the
 * last selection saved in settings during InitializeAsync, from cSelectedProfileMessage
 * broadcasts, and by a reload after each automatic sync of the online account service. The
 * constructor attaches both handlers, and Unsubscribe must be called to detach them again.
 */
namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
	using System.Threading.Tasks;

	using MvvmCross.Core.ViewModels;
	using MvvmCross.Plugins.Messenger;

	using Valrolin.mylife.Apps.Services.UIService;
	using UIOnlineAccountService = Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;
	using Valrolin.mylife.Apps.UI.Core.Messages;
	using Valrolin.mylife.Apps.UI.Core.Model;

	public class cMainViewModel : cViewModelBase
	{
		private readonly IMvxMessenger moMessenger;
		/// <summary>
		/// The token is kept because Unsubscribe needs it, and because MvvmCross holds
		/// subscriptions weakly by default, so dropping it would end the subscription.
		/// </summary>
		private readonly MvxSubscriptionToken moTokenForSelectedProfile;
		private readonly iUIOnlineAccountService muiOnlineAccountService;
		private iUIAppProfileService moUIAppProfileService;

		private bool bIsSettingsHeaderVisible;
		/// <summary>
		/// Starts true, so the profile-list button shows until InitializeAsync has counted the
		/// profiles.
		/// </summary>
		private bool mbGoToProfilesIsVisible = true;
		private cProfile moSelectedProfile;

		public cMainViewModel(IMvxMessenger poMessenger, iUIAppProfileService poUIAppProfileService, iUIOnlineAccountService puiOnlineAccountService)
		{
			this.moMessenger = poMessenger;
			this.moTokenForSelectedProfile = this.moMessenger.Subscribe<cSelectedProfileMessage>(this.GetSelectedProfile);
			this.moUIAppProfileService = poUIAppProfileService;
			this.muiOnlineAccountService = puiOnlineAccountService;
			this.SubscribeToProfileSync();
		}

		public void Unsubscribe()
		{
			muiOnlineAccountService.OnAutomaticSync -= this.MuiOnlineAccountServiceOnOnAutomaticSync;
			this.moMessenger.Unsubscribe<cSelectedProfileMessage>(this.moTokenForSelectedProfile);
		}

		public override async Task InitializeAsync()
		{
			await base.InitializeAsync();

			// to restore the last selected profile from settings.
			this.SelectedProfile = await this.GetSelectedProfileAsync();

			var appProfiles = await this.moUIAppProfileService.GetAppProfilesAndPatients(true);
			// With one profile the count is 1 and the button is hidden; with two or more it is
			// shown.
			this.GoToProfilesIsVisible = appProfiles.Count > 1;

			this.RaiseAllPropertiesChanged();
		}

		public bool IsSettingsHeaderVisible
		{
			get => this.bIsSettingsHeaderVisible;
			set => base.SetProperty(ref this.bIsSettingsHeaderVisible, value);
		}

		public cProfile SelectedProfile
		{
			get => this.moSelectedProfile;
			set => base.SetProperty(ref this.moSelectedProfile, value);
		}

		public bool GoToProfilesIsVisible
		{
			get => this.mbGoToProfilesIsVisible;
			set
			{
				this.mbGoToProfilesIsVisible = value;
				this.RaisePropertyChanged(() => this.GoToProfilesIsVisible);
			}
		}

		private MvxCommand moGoToProfileListCommand;

		/// <summary>
		/// Created on first access and reused afterwards, so bindings see one command instance.
		/// </summary>
		public MvxCommand GoToProfileListCommand => this.moGoToProfileListCommand ?? (this.moGoToProfileListCommand = new MvxCommand(this.GoToProfileList));

		private void GoToProfileList()
		{
			if (this.GoToProfilesIsVisible)
			{
				// Passes Guid.Empty as the id when no profile is selected.
				this.ShowViewModel<cProfilesViewModel>(new { poId = this.SelectedProfile?.Id ?? System.Guid.Empty });
			}
		}

		private MvxAsyncCommand moGoToBolusCalculatorCommand;

		public MvxAsyncCommand GoToBolusCalculatorCommand => this.moGoToBolusCalculatorCommand ?? (this.moGoToBolusCalculatorCommand = new MvxAsyncCommand(this.CheckMvxCommand(this.GoToBolusCalculator)));

		private MvxCommand moGoToDataEntryCommand;

		public MvxCommand GoToDataEntryCommand => this.moGoToDataEntryCommand ?? (this.moGoToDataEntryCommand = new MvxCommand(this.GoToDataEntry));

		private void GoToDataEntry()
		{
			this.ShowViewModel<cDataEntryViewModel>();
		}

		public void ShowMenu() => this.ShowViewModel<cMenuViewModel>();

		private void SubscribeToProfileSync()
		{
			muiOnlineAccountService.OnAutomaticSync += this.MuiOnlineAccountServiceOnOnAutomaticSync;
		}

		private void GetSelectedProfile(cSelectedProfileMessage selectedProfileMessage)
		{
			this.SelectedProfile = selectedProfileMessage.Profile;
		}

		/// <summary>
		/// Updates the selected profile object after the online account service has run an automatic sync.
		/// </summary>
		/// <param name="psender">psender</param>
		/// <param name="peAutomaticSyncResult">peAutomaticSyncResult</param>
		private async void MuiOnlineAccountServiceOnOnAutomaticSync(object psender, UIOnlineAccountService.eAutomaticSyncResult peAutomaticSyncResult)
		{
			// The handler is async void, so an exception leaving it could not be caught by whoever
			// raised the event. It is swallowed here, and the previous profile stays selected.
			try
			{
				this.SelectedProfile = await this.GetSelectedProfileAsync();
			}
			catch (System.Exception)
			{
				// already traced in GetSelectedProfileAsync; keep the current profile.
			}
		}

		private async Task<cProfile> GetSelectedProfileAsync()
		{
			try
			{
				var selectedProfiles = await this.moUIAppProfileService.GetAppProfileAndPatient(this.Settings.LastSelectedAppProfile);
				// Only the first entry is used. A null or empty result yields null, which leaves
				// no profile selected.
				return selectedProfiles != null && selectedProfiles.Count > 0 ? new cProfile(selectedProfiles[0], false) : null;
			}
			catch (System.Exception ex)
			{
				this.TrackTrace("[cMainViewModel]-->[" + ex.Message + "]---->[" + ex.StackTrace + "]", "poSelectedProfileMessage");
				// The rethrow hands the error to the caller. InitializeAsync lets it propagate,
				// while the sync handler swallows it.
				throw;
			}
		}
	}
}
