/*
 * Declares a view model that adds no state or behaviour beyond cViewModelBase.
 */
using MvvmCross.Core.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cFeedBackViewModel : cViewModelBase
    {
        public cFeedBackViewModel() { }
        
    }
}
