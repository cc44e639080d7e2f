/*
 * Main menu activity that hosts a navigation drawer with a toolbar toggle and handles Back for
 * both the drawer and the fragment back stack. It also asks the user from time to time to rate the
 * app. OnCreate sets the prompt intervals, wires up the toolbar and drawer toggle, and shows the
 * menu on a fresh start. On each resume, after the base resume work, CheckForReminder reads tick
 * timestamps stored as decimal global settings to decide whether the rate dialog is due. A
 * positive answer opens the Play Store listing.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views.InputMethods;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    /// <summary>
    /// SingleTask launch mode keeps a single instance of this activity in its task.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cMainViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cMainView", LaunchMode = LaunchMode.SingleTask, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    public class cMainView : cBaseActivity<Core.ViewModels.cMainViewModel>, Services.iBoundedActivity
    {
        #region Constants

        private const int INITIAL_REMINDER_DAYS = 30; // 30 days after first use
        private const int NEXT_DAYS = 7; //  1 week after initial prompt
        /// <summary>
        /// One day in DateTime ticks: 24 hours × 3600 seconds × 10,000,000 ticks per second =
        /// 864,000,000,000.
        /// </summary>
        private const long DAY_IN_TICKS = 864000000000; // 24 hours

        #endregion

        #region Fields

        private Android.Support.V7.Widget.Toolbar moToolBar;
        private MvxActionBarDrawerToggle moDrawerToggle;
        /// <summary>
        /// Day thresholds used by CheckForReminder; OnCreate sets them from the constants, so they
        /// are in place before the first resume check.
        /// </summary>
        private int miMinDaysUntilInitialPrompt;
        private int miMinDaysUntilNextPrompt;

        #endregion

        #region Events

        public event EventHandler BackPressed;

        #endregion

        #region Overrides OnResumeAsync

        protected override async Task OnResumeAsync()
        {
            await base.OnResumeAsync();
            await CheckForReminder();
            // Forces a full garbage collection after each resume.
            GC.Collect();
        }

        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.main__01_menu);
            SetInitialPrompt(INITIAL_REMINDER_DAYS);
            SetNextPrompt(NEXT_DAYS);

            moToolBar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            DrawerLayout = FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);

            SetSupportActionBar(moToolBar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            moDrawerToggle = new MvxActionBarDrawerToggle(
                this,                           //  Host Activity
                DrawerLayout,                   //  DrawerLayout object
                moToolBar,                      //  nav drawer icon to replace 'Up' caret
                Resource.String.openMenu,      //  "open drawer" description
                Resource.String.closeMenu      //  "close drawer" description
            );

            //  Defer code to fire after drawer is opened
            moDrawerToggle.DrawerOpened += MoDrawerToggle_DrawerOpened;
            // The toggle listens to drawer events, so its icon state and the DrawerOpened handler
            // follow the drawer.
            DrawerLayout.AddDrawerListener(moDrawerToggle);

            moDrawerToggle.SyncState();
            moToolBar.SetNavigationIcon(Resource.Drawable.ic_hamburger_menu_24dp);

            // The menu is shown only on a fresh start; when the activity is recreated with saved
            // state, the restored content is kept.
            if (bundle == null)
                ViewModel.ShowMenu();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.Unsubscribe();
        }

        #region Properties

        public Android.Support.V4.Widget.DrawerLayout DrawerLayout { get; set; }

        #endregion

        private void MoDrawerToggle_DrawerOpened(object sender, ActionBarDrawerEventArgs e)
        {
            // With nothing focused there is no keyboard to hide.
            if (CurrentFocus == null)
                return;

            var loImm = GetSystemService(InputMethodService) as InputMethodManager;
            // Hides the keyboard and then clears focus from the view that held it.
            loImm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
            CurrentFocus.ClearFocus();
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Home is the toolbar navigation icon enabled by SetDisplayHomeAsUpEnabled;
                    // here it opens the drawer instead of navigating up.
                    DrawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            if (DrawerLayout != null && DrawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
            {
                DrawerLayout.CloseDrawers();
                return;
            }
            if (SupportFragmentManager.BackStackEntryCount >= 1)
            {
                // Popping by the id of the oldest entry with Inclusive clears the whole fragment
                // back stack, not just the top entry; with three entries, one Back press pops all
                // three.
                int loCurrentFragmentId = SupportFragmentManager.GetBackStackEntryAt(0).Id;
                SupportFragmentManager.PopBackStack(loCurrentFragmentId, (int)Android.App.PopBackStackFlags.Inclusive);

                // When the cache configuration enables it, the current cacheable fragment info is
                // reported through OnFragmentPopped.
                if (FragmentCacheConfiguration.EnableOnFragmentPoppedCallback)
                {
                    var currentCacheableFragmentInfos = GetCurrentCacheableFragmentsInfo();
                    OnFragmentPopped(currentCacheableFragmentInfos);
                }
                // Subscribers hear BackPressed only when the back stack was popped, not when the
                // drawer was closed or the base class handled Back.
                BackPressed?.Invoke(this, EventArgs.Empty);
                return;
            }
            // With the drawer closed and the back stack empty, default Back handling applies.
            base.OnBackPressed();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Forwarded so that the toggle's indicator follows the new configuration.
            if (moDrawerToggle != null)
                moDrawerToggle.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Checks if reminder popup should be launched to remind user for rating app.
        /// </summary>
        private async Task CheckForReminder()
        {
            var loSettingsService = Mvx.Resolve<iUISettingsService>();

            //  If user clicked NEVER-ASK, no further actions are executed
            bool lbNeverAsk = await loSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.DontShowRemAgain, false);
            if (lbNeverAsk)
                return;

            long llCurrentTicks = DateTime.Now.Ticks;

            //  Get InitialPrompt/ABSOLUTE first launch time
            var loMessageService = Mvx.Resolve<iUIDialogService>();
            // Zero means the first launch time was never stored. This resume then records the
            // current time as the first launch, so the first prompt comes no earlier than
            // INITIAL_REMINDER_DAYS later.
            Decimal lcTimeOfAbsoluteFirstLaunch = await loSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.TimeOfAbsoluteFirstLaunch, 0);
            long llTimeOfAbsoluteFirstLaunch = (long)lcTimeOfAbsoluteFirstLaunch;
            if (llTimeOfAbsoluteFirstLaunch == 0)
            {
                llTimeOfAbsoluteFirstLaunch = llCurrentTicks;
                await loSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.TimeOfAbsoluteFirstLaunch,
                                                            llTimeOfAbsoluteFirstLaunch);
            }

            //  Get last prompting time
            Decimal lcTimeOfLastPrompt = await loSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.TimeoOfLastPrompt, 0);
            // Zero means no prompt has been shown yet.
            long llTimeOfLastPrompt = (long)lcTimeOfLastPrompt;

            //
            //  First check, if application has been used for a certain amount of time
            //
            if (llCurrentTicks - llTimeOfAbsoluteFirstLaunch >= (miMinDaysUntilInitialPrompt * DAY_IN_TICKS))
                if (llTimeOfLastPrompt == 0 || (llCurrentTicks - llTimeOfLastPrompt) >= (miMinDaysUntilNextPrompt * DAY_IN_TICKS))
                {
                    // The prompt time is stored before the dialog appears, so whatever the answer,
                    // including one that is neither Positive nor Negative, the next prompt waits
                    // at least NEXT_DAYS.
                    await loSettingsService.SetGlobalSetting(
                        cSettingKeys.GlobalSettings.Decimal.TimeoOfLastPrompt,
                        llCurrentTicks);

                    //  Toast rate app dialog
                    ChooseRateApp leDialogResult = await loMessageService.ChooseRateAppAsync();

                    if (leDialogResult == ChooseRateApp.Positive)    //  "Yes, rate app"
                    {
                        //  Set never-ask to TRUE
                        await loSettingsService.SetGlobalSetting(
                            cSettingKeys.GlobalSettings.Bool.DontShowRemAgain, true);
                        // Runs after the flag is saved, so the user is not asked again even if the
                        // store cannot be opened.
                        TryToOpenPlaystore();
                    }
                    else if (leDialogResult == ChooseRateApp.Negative) //  "Agree to remind later"
                    {
                        //  Set prompting time to now
                        await loSettingsService.SetGlobalSetting(
                            cSettingKeys.GlobalSettings.Decimal.TimeoOfLastPrompt,
                            llCurrentTicks);

                        //  Just reset flag
                        await loSettingsService.SetGlobalSetting(
                           cSettingKeys.GlobalSettings.Bool.DontShowRemAgain, false);
                    }
                }
        }

        private void TryToOpenPlaystore()
        {
            var appPackageName = Android.App.Application.Context.PackageName;
            try
            {
                // The market scheme opens the Play Store app. If no app handles it, StartActivity
                // throws ActivityNotFoundException and the web listing is opened instead.
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appPackageName));
                // NewTask is required because the activity is started from the application context
                // rather than from this activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                //  Open link in web browser
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + appPackageName));
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
        }

        //
        //  ADJUST MINIMUM NUMBER OF DAYS BEFORE APPLICATION PROMPTS TO RATE APP
        //
        private void SetInitialPrompt(int piDays)
        {
            miMinDaysUntilInitialPrompt = piDays;
        }
        private void SetNextPrompt(int piDays)
        {
            miMinDaysUntilNextPrompt = piDays;
        }

        public override void OnPostCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            if (moDrawerToggle != null)
                moDrawerToggle.SyncState();
            base.OnPostCreate(savedInstanceState, persistentState);
        }

        /// <summary>
        /// Empty body, so calls have no effect in this activity.
        /// </summary>
        public void DisplayText(string ptText)
        {
            
        }
    }
}
