/*
 * Shows the trend report screen in the main container, bound to cTrendReportViewModel through the
 * layout fragment_trendreportview.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Views;

    using MvvmCross.Droid.Shared.Attributes;

    using Valrolin.mylife.Apps.UI.Core.ViewModels;

    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cTrendReportView")]
    public class cTrendReportView : BaseFragment<cTrendReportViewModel>
    {
        /// <summary>
        /// Layout inflated by the base class's OnCreateView.
        /// </summary>
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_trendreportview;
            }
        }
    }
}
