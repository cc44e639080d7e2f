/*
 * Represents one side-menu entry whose click command navigates to the view model type it was built
 * with. Most targets replace the navigation root and then mark this entry as the active one in the
 * parent menu's list. The bolus calculator and data entry targets are handled separately and leave
 * the active flags untouched.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Core.Platform;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels.Items
{
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    [SuppressMessage("ReSharper", "UnusedMemberInSuper.Global")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class cMenuItemViewModel : cViewModelBase
    {
        readonly cMenuViewModel mParent;
        readonly iSideMenu mSideMenu;

        public cMenuItemViewModel(string pMenuTitle, Type pNavigateToViewModelType, cMenuViewModel pMenuViewModel )
        {
            mParent = pMenuViewModel;
            NavigateToViewModelType = pNavigateToViewModelType;
            ClickCommand = new MvxCommand(DoClick);
            MenuTitle = pMenuTitle;
            // Resolved from the MvvmCross container at construction, so iSideMenu must be
            // registered before any menu item is created.
            mSideMenu = Mvx.Resolve<iSideMenu>();
        }

        public string MenuTitle
        {
            get => mMenuTitle;
            set => SetProperty(ref mMenuTitle, value);
        }

        public Type NavigateToViewModelType { get; }

        public ICommand ClickCommand { get; }

        public bool IsActive
        {
            get => mIsActive;
            set => SetProperty(ref mIsActive, value);
        }

        private void DoClick()
        {
            if (NavigateToViewModelType == typeof(cBolusCalculatorViewModel))
            {
                // Toggle is only called when the menu reports itself open, so a closed menu is not
                // opened by this click.
                if (mSideMenu.IsMenuOpened)
                {
                    mSideMenu.Toggle();
                }

                GoToBolusCalculator();
            }
            else if(NavigateToViewModelType == typeof(cDataEntryViewModel))
            {
                // Shown without becoming root, so the current screen stack and active item stay as
                // they are.
                ShowViewModel<cDataEntryViewModel>();
            }
            else
            {
                ShowViewModelAsRoot(NavigateToViewModelType);
                // All siblings are cleared before IsActive is set here; reversing the order would
                // clear this item too if it is in the parent's list.
                DeactivateAllItems();
                IsActive = true;
            }
        }

        private void DeactivateAllItems()
        {
            foreach (var oMenuItemViewModel in mParent.MenuItems)
            {
                oMenuItemViewModel.IsActive = false;
            }
        }

        bool mIsActive;
        string mMenuTitle;
    }
}
