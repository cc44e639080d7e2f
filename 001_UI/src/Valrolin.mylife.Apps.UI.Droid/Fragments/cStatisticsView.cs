/*
 * Hosts the three statistics pages (BG, insulin and standard day) in a ViewPager with a circle
 * page indicator, and tells the visible page to refresh through messenger messages. Selecting a
 * page stores its position and publishes that page's refresh message. Each resume after the first,
 * and each batch of newly imported events for the selected patient, publishes a general
 * cRefreshStatisticsChartsMessage and then the current page's message. Subscriptions are made in
 * OnCreateView, and pump state messages are passed on to the view model.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using System.Collections.Generic;
using Android.Support.V4.View;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using System.Linq;
using Valrolin.mylife.Apps.UI.Core;
using System;
using System.Threading.Tasks;
using ViewPagerIndicator;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// Placed in fragment_container of the main view model's activity; the three pages are its
    /// child fragments.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cStatisticsView")]
    public class cStatisticsView : BaseFragment<cStatisticsViewModel>
    {

        private ViewPager moViewPager;
        private CirclePageIndicator moPageIndicator;
        /// <summary>
        /// False until the first OnResume, so the initial resume does not trigger a reload.
        /// </summary>
        private bool mbNavigatedBackNotifyForUpdate;
        /// <summary>
        /// Both tokens are kept in fields because each subscription lasts only while its token is
        /// referenced.
        /// </summary>
        private MvxSubscriptionToken moMvxMessengerToken;
        private MvxSubscriptionToken moMvxMessengerPumpStateToken;
        /// <summary>
        /// Last selected page index; starts at 0, the BG page.
        /// </summary>
        private int miPosition;

        protected override int FragmentId => Resource.Layout.fragment_statistics;

        private async void OnBoundServiceMessageReceived(cBoundServiceMessage poBoundMessage)
        {
            // Skips messages for any patient other than the last selected one in settings, and
            // messages that carry no new events.
            if (string.Equals(poBoundMessage.SelectedPatientGuid, ViewModel.Settings.LastSelectedPatient) == false)
            {
                return;
            }

            if (poBoundMessage.NewEventsFromImport.Any() == false)
            {
                return;
            }

            // The view model is reinitialised first, and only then are the charts told to refresh.
            await ViewModel.InitializeAsync();
            ForceToReloadDuePossibleDataChanges();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Every resume after the first is treated as a return to this screen and reloads the
            // charts; the first only sets the flag.
            if (mbNavigatedBackNotifyForUpdate)
            {
                ForceToReloadDuePossibleDataChanges();
            }
            else
            {
                mbNavigatedBackNotifyForUpdate = true;
            }
        }

        private void ForceToReloadDuePossibleDataChanges()
        {
            // Publishes the general refresh with false, then the refresh message for the current
            // page only.
            Mvx.Resolve<IMvxMessenger>().Publish(new cRefreshStatisticsChartsMessage(this, false));
            NotifyViewToUpdate(miPosition);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Subscriptions are made before the base class inflates the view.
            moMvxMessengerToken = Mvx.Resolve<IMvxMessenger>().Subscribe<cBoundServiceMessage>(OnBoundServiceMessageReceived);
            moMvxMessengerPumpStateToken = Mvx.Resolve<IMvxMessenger>().Subscribe<cBoundServiceStateMessage>(OnBoundServiceStateMessageReceived);

            var view = base.OnCreateView(inflater, container, savedInstanceState);

            try
            {
                // The order here fixes page positions 0, 1 and 2, which NotifyViewToUpdate maps to
                // messages.
                List<MvxCachingFragmentStatePagerAdapter.FragmentInfo> tabs = new List<MvxCachingFragmentStatePagerAdapter.FragmentInfo>
                {
                   new MvxCachingFragmentStatePagerAdapter.FragmentInfo("BG Statistics", typeof(cStatisticsBGView), typeof(cStatisticsBGViewModel)),
                   new MvxCachingFragmentStatePagerAdapter.FragmentInfo("Insulin Statistics", typeof(cStatisticsInsulinView), typeof(cStatisticsInsulinViewModel)),
                   new MvxCachingFragmentStatePagerAdapter.FragmentInfo("Standard Day", typeof(cStatisticsDayView),typeof(cStatisticsDayViewModel))
                };

                moViewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
                // Keeps up to three pages on each side of the current one, so with three tabs
                // every page fragment stays created and subscribed.
                moViewPager.OffscreenPageLimit = 3;
                // Built on ChildFragmentManager, so the pages are children of this fragment.
                moViewPager.Adapter = new MvxCachingFragmentStatePagerAdapter(Activity, ChildFragmentManager, tabs);
                moPageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.indicator);
                // Indicator styling: radius, fill, page and stroke colours and stroke width.
                moPageIndicator.SetRadius(15f);
                moPageIndicator.SetFillColor(Android.Graphics.Color.ParseColor("#C8D07A"));
                moPageIndicator.SetPageColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                moPageIndicator.SetStrokeColor(Android.Graphics.Color.ParseColor("#A9A9A9"));
                moPageIndicator.SetStrokeWidth(2f);
                moPageIndicator.SetViewPager(moViewPager);

                var messenger = Mvx.Resolve<IMvxMessenger>();

                // Page changes drive refreshes; the initially shown page is not announced through
                // this handler.
                moViewPager.PageSelected += MoViewPager_PageSelected;


            }
            catch (Exception)
            {

            }
            return view;
        }

        private async void OnBoundServiceStateMessageReceived(cBoundServiceStateMessage poMessage)
        {
            // Passes the reported pump version and state to the view model.
            await ViewModel.UpdatePumpConnectionState(poMessage.GarvoDorVersion, poMessage.GarvoDorState);
        }

        private void MoViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            miPosition = e.Position;
            NotifyViewToUpdate(e.Position);
        }

        /// <summary>
        /// Maps a position to its page's refresh message: 0 BG, 1 insulin, 2 standard day. Any
        /// other position publishes nothing.
        /// </summary>
        private void NotifyViewToUpdate(int piPosition)
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();
            if (piPosition == 0)
            {
                messenger.Publish(new cBGChartRefreshMessage(this,false));
            }
            else if (piPosition == 1)
            {
                messenger.Publish(new cInsulinChartRefreshMessage(this,false));
            }
            else if (piPosition == 2)
            {
                messenger.Publish(new cDayChartRefreshMessage(this));
            }
        }

        protected override Task OnResumeAsync()
        {
            return base.OnResumeAsync();
        }

        public override void OnDestroy()
        {
            // Releases the pager and indicator wrappers before the base teardown.
            moViewPager.Dispose();
            moPageIndicator.Dispose();
            base.OnDestroy();
        }

    }
}
