/*
 * Shows the feedback screen in the main container, bound to cFeedBackViewModel through the layout
 * fragment_feedbackview.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Runtime;

    using MvvmCross.Droid.Shared.Attributes;

    using Valrolin.mylife.Apps.UI.Core.ViewModels;

    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cFeedBackView")]
    public class cFeedBackView : BaseFragment<cFeedBackViewModel>
    { 
        /// <summary>
        /// Layout inflated by the base class's OnCreateView.
        /// </summary>
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_feedbackview;
            }
        }
    }
}
