/*
 * Drives the navigation menu. Init subscribes to three messenger messages, and the menu items are
 * built only when the init-finished message arrives: one item per entry of the static
 * name-to-view-model map, with the first item marked active. Later settings-change messages
 * refresh each item's title. Menu-navigation messages move the active flag to the item whose view
 * model type matches. Both handlers do nothing while MenuItems is still null.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.ViewModels.Items;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cMenuViewModel : cViewModelBase
    {
        /// <summary>
        /// Map order sets the menu order and each item's index, and the handlers below convert
        /// between item index and key or type by enumerating this same dictionary.
        /// </summary>
        private static readonly IDictionary<string, Type> NAVIGATE_TO_VIEWMODEL_TYPES_MAPPING = new Dictionary<string, Type>
        {
            {"LastValue", typeof(cLastValueViewModel)},
            {"BolusCalculator", typeof(cBolusCalculatorViewModel)},
            {"DataEntry", typeof(cDataEntryViewModel)},
            {"Logbook", typeof(cLogbookViewModel)},
            {"Statistic", typeof(cStatisticsViewModel)},
            {"PDFReport", typeof(cPDFReportViewModel)},
            {"Settings", typeof(cSettingsLandingPageViewmodel)},
            {"Manual", typeof(cManualViewModel)},
            {"About", typeof(cAboutViewModel)},
        };

        /// <summary>
        /// The tokens are kept in fields because the MvvmCross messenger subscribes weakly by
        /// default and drops a subscription once its token is collected.
        /// </summary>
        private MvxSubscriptionToken mSettingsChangeToken;
        private MvxSubscriptionToken mInitWasFinishedToken;
        private MvxSubscriptionToken mMenuNavigationToken;

        public IList<cMenuItemViewModel> MenuItems { get; private set; }

        public void ShowViewModelAndroid(Type viewModel)
        {
            base.ShowViewModel(viewModel);
        }

        /// <summary>
        /// Must be called for the menu to react to any message; without it MenuItems stays null.
        /// </summary>
        public void Init()
        {
            SubscribeToChanges();
        }

        private void SubscribeToChanges()
        {
            mSettingsChangeToken = Messenger.Subscribe<cGeneralSettingsChangedMessage>(OnSettingsChanged);
            mInitWasFinishedToken = Messenger.Subscribe<cInitFinishedMessage>(OnInitFinished);
            mMenuNavigationToken = Messenger.Subscribe<cMenuNavigationChangedMessage>(OnNavigationChanged);
        }

        private void SetupMenuItems()
        {
            MenuItems = (NAVIGATE_TO_VIEWMODEL_TYPES_MAPPING.Select(kv => new cMenuItemViewModel(this[kv.Key], kv.Value, this)).ToList());
            // The first map entry, LastValue, starts out selected.
            MenuItems[0].IsActive = true;

            RaisePropertyChanged(() => MenuItems);
        }
        
        private void OnSettingsChanged(cGeneralSettingsChangedMessage generalSettingsChangedMessage)
        {
            if (MenuItems == null)
            {
                return;
            }

            for (int i = 0; i < MenuItems.Count; i++)
            {
                var menuItem = MenuItems[i];
                // Item i was built from the i-th dictionary entry, so ElementAt(i) gives its key,
                // and the title is reread through the indexer to follow the changed settings.
                var menuTitle = this[NAVIGATE_TO_VIEWMODEL_TYPES_MAPPING.Keys.ElementAt(i)];

                menuItem.MenuTitle = menuTitle;
            }
        }

        private void OnInitFinished(cInitFinishedMessage obj)
        {
            SetupMenuItems();

            // Unsubscribing makes setup run once, since a second init message would otherwise
            // replace MenuItems and reset the selection.
            Messenger.Unsubscribe<cInitFinishedMessage>(mInitWasFinishedToken);
            mInitWasFinishedToken = null;
        }

        private void OnNavigationChanged(cMenuNavigationChangedMessage pNavigationChangedMessage)
        {
            var vmType = pNavigationChangedMessage.NavigateToViewModelType;

            // only change the menu selection if we are on source navigation
            if ((MenuItems == null) || (vmType == typeof(cBolusCalculatorViewModel)) || (vmType == typeof(cDataEntryViewModel)))
            {
                return;
            }

            // IndexOf gives -1 for a type that is not in the map, and the loop below then clears
            // the active flag on every item.
            int index = NAVIGATE_TO_VIEWMODEL_TYPES_MAPPING.Values.ToList().IndexOf(vmType);

            for (int i = 0; i < MenuItems.Count; i++)
            {
                MenuItems[i].IsActive = (index == i);
            }
        }
    }
}
