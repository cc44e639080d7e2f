/*
 * Hosts a dashboard fragment whose pages are swiped sideways between two child fragments, each
 * pairing a view type with its view model, while a circle indicator marks the current page.
 * OnCreateView lets the base class inflate the layout first. It then finds the pager and the
 * indicator in that view, gives the pager an adapter over the page list and binds the indicator to
 * the pager.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Views;
using ANN_Usability_Test.Droid;


namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    /// <summary>
    /// The fragment is shown in the fragment container of the activity for cMainViewModel; the true
    /// flag asks MvvmCross to add it to the back stack.
    /// </summary>
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Android.Runtime.Register("valrolin.mylife.apps.ui.droid.fragments.cDashBoardView")]
    public class cDashBoardView : BaseFragment<cDashBoardViewModel>
    {
        private ViewPagerIndicator.CirclePageIndicator moPageIndicator;
        private Android.Support.V4.View.ViewPager moViewPager;

        protected override int FragmentId => Resource.Layout.dashboard_layout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var loView = base.OnCreateView(inflater, container, savedInstanceState);

            // The order of this list sets the page order: index 0 is the bolus calculator page and
            // index 1 is the last value page.
            var loFragmentsInfo = new List<MvxFragmentPagerAdapter.FragmentInfo>
            {
                new MvxFragmentPagerAdapter.FragmentInfo(
                    "Bolus Calculator",
                    typeof(cBolusCalculatorView),
                    typeof(cBolusCalculatorViewModel)
                ),
                new MvxFragmentPagerAdapter.FragmentInfo(
                    "Last Value",
                    typeof(cLastValueView),
                    typeof(cLastValueViewModel)
                )
            };

            // Load the ViewPager
            moViewPager = loView.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.pager);
            // ChildFragmentManager is used so the pages are nested inside this fragment and not
            // placed in the activity.
            moViewPager.Adapter = new MvxFragmentPagerAdapter(Activity, ChildFragmentManager, loFragmentsInfo);
            moPageIndicator = loView.FindViewById<ViewPagerIndicator.CirclePageIndicator>(Resource.Id.titles);
            // This must come after the adapter is set, because the indicator needs the pager to
            // already have an adapter.
            moPageIndicator.SetViewPager(moViewPager);

            return loView;
        }
    }
}
