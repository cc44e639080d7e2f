/*
 * Builds the side navigation drawer. It takes each entry's title from the view model by key and
 * keeps one entry highlighted as the current screen. Selecting an entry moves the highlight,
 * closes the drawer and asks the view model to show the matching screen. The data entry and bolus
 * calculator entries leave the highlight where it was. A back press on the main activity moves the
 * highlight back to the home entry.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Views;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragments_container, false)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cMenuView")]
    public class cMenuView : MvxFragment<cMenuViewModel>, NavigationView.IOnNavigationItemSelectedListener
    {
        private NavigationView moNavigationView;
        private IMenuItem moPreviousMenuItem;
        private IMenuItem moTitleMenuItem;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.activity_menu, null);
            moNavigationView = view.FindViewById<NavigationView>(Resource.Id.nav_view);
            moNavigationView.SetNavigationItemSelectedListener(this);

            // The home entry starts checked and is recorded as the current one. The data entry and
            // bolus calculator entries are made non-checkable so they never take the highlight.
            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_home);
            moTitleMenuItem.SetCheckable(true);
            moTitleMenuItem.SetChecked(true);
            moPreviousMenuItem = moTitleMenuItem;
            moTitleMenuItem.SetTitle(ViewModel["LastValue"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_data_entry);
            moTitleMenuItem.SetCheckable(false);
            moTitleMenuItem.SetTitle(ViewModel["DataEntry"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_new_bolus_calculator);
            moTitleMenuItem.SetCheckable(false);
            moTitleMenuItem.SetTitle(ViewModel["BolusCalculator"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_logbook);
            moTitleMenuItem.SetTitle(ViewModel["Logbook"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_statistics);
            moTitleMenuItem.SetTitle(ViewModel["Statistic"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_pdf);
            moTitleMenuItem.SetTitle(ViewModel["PDFReport"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_settings);
            moTitleMenuItem.SetTitle(ViewModel["Settings"]);

            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_user_guide);
            moTitleMenuItem.SetTitle(ViewModel["Manual"]);

            // After the last assignment, moTitleMenuItem refers to the about entry, and that is
            // the item OnDestroy disposes.
            moTitleMenuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_about);
            moTitleMenuItem.SetTitle(ViewModel["About"]);

            // The handler is added each time the view is created, and it is attached only when the
            // host activity is a cMainView.
            RegisterOnBack();

            return view;
        }

        private void RegisterOnBack()
        {
            var mainView = this.Activity as cMainView;
            if (mainView != null)
            {
                // Every back press marks home as checked and current, whatever screen the back
                // press returns to.
                mainView.BackPressed += (sender, e) =>
                                        {
                                            IMenuItem menuItem = moNavigationView.Menu.FindItem(Resource.Id.nav_home);
                                            moPreviousMenuItem.SetChecked(false);
                                            menuItem.SetChecked(true);
                                            moPreviousMenuItem = menuItem;
                                        };
            }
        }

        /// <summary>
        /// Releases the Java wrappers of the current entry, the navigation view and the last title
        /// item. It expects OnCreateView to have run first, since none of the three is checked for
        /// null.
        /// </summary>
        public override void OnDestroy()
        {
            moPreviousMenuItem.Dispose();
            moNavigationView.Dispose();
            moTitleMenuItem.Dispose();

            base.OnDestroy();
        }

        /// <summary>
        /// Re-selecting the current entry only closes the drawer. Any other entry navigates, and
        /// the entry is reported as handled in every case by returning true.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            if (moPreviousMenuItem != item)
            {
                if (item.ItemId == Resource.Id.nav_data_entry || item.ItemId == Resource.Id.nav_new_bolus_calculator)
                {
                    // Data entry and bolus calculator keep the highlight on the previous entry, so
                    // moPreviousMenuItem is not changed.
                    moPreviousMenuItem.SetChecked(true);
                }
                else
                {
                    item.SetCheckable(true);
                    item.SetChecked(true);
                    moPreviousMenuItem?.SetChecked(false);
                    moPreviousMenuItem = item;
                }
                Navigate(item.ItemId);
            }
            else
            {
                ((cMainView)this.Activity).DrawerLayout.CloseDrawers();
            }
            return true;
        }

        /// <summary>
        /// The drawer is closed before the switch. An id not listed here only closes the drawer.
        /// The bolus calculator goes through its own view model method, which is awaited.
        /// </summary>
        private async void Navigate(int itemId)
        {
            ((cMainView) this.Activity).DrawerLayout.CloseDrawers();

            switch (itemId)
            {
                case Resource.Id.nav_home:
                    ViewModel.ShowViewModelAndroid(typeof(cLastValueViewModel));
                    break;
                case Resource.Id.nav_data_entry:
                    ViewModel.ShowViewModelAndroid(typeof(cDataEntryViewModel));
                    break;
                case Resource.Id.nav_new_bolus_calculator:
                    await this.ViewModel.GoToBolusCalculator();
                    break;
                case Resource.Id.nav_logbook:
                    ViewModel.ShowViewModelAndroid(typeof(cLogbookViewModel));
                    break;
                case Resource.Id.nav_statistics:
                    ViewModel.ShowViewModelAndroid(typeof(cStatisticsViewModel));
                    break;
                case Resource.Id.nav_pdf:
                    ViewModel.ShowViewModelAndroid(typeof(cPDFReportViewModel));
                    break;
                case Resource.Id.nav_settings:
                    ViewModel.ShowViewModelAndroid(typeof(cSettingsLandingPageViewmodel));
                    break;
                case Resource.Id.nav_user_guide:
                    ViewModel.ShowViewModelAndroid(typeof(cManualViewModel));
                    break;
                case Resource.Id.nav_about:
                    ViewModel.ShowViewModelAndroid(typeof(cAboutViewModel));
                    break;
            }
        }
    }
}
