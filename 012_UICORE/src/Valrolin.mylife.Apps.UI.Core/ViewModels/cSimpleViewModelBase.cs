/*
 * Base view model with four ShowViewModelAsRoot overloads that navigate like ShowViewModel (by
 * generic type or System.Type, with or without parameters). Each overload attaches
 * Presentation.SHOW_AS_ROOT_BUNDLE as the presentation bundle.
 */
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Core.Constants;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSimpleViewModelBase : MvxViewModel
    {
        public void ShowViewModelAsRoot<TViewModel>() where TViewModel : MvxViewModel
        {
            // The bundle travels with the navigation request to the view presenter, which decides
            // how to act on it.
            ShowViewModel<TViewModel>(presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }

        public void ShowViewModelAsRoot<TViewModel>(object parameters) where TViewModel : MvxViewModel
        {
            ShowViewModel<TViewModel>(parameters, Presentation.SHOW_AS_ROOT_BUNDLE);
        }

        public void ShowViewModelAsRoot(System.Type viewModelType)
        {
            ShowViewModel(viewModelType, presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }

        public void ShowViewModelAsRoot(System.Type viewModelType, object parameters)
        {
            ShowViewModel(viewModelType, parameters, presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }

    }
}
