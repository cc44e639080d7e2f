using Android.Views;

using Com.Telerik.Widget.List;

namespace Valrolin.mylife.Apps.UI.Droid.Behaviors
{
    /// <summary>
    /// Loads the next logbook events when the user taps the loading view at the end of the list.
    /// </summary>
    public class cLoadOnDemandBehaviorLogbook : LoadOnDemandBehavior
    {
        public cLoadOnDemandBehaviorLogbook(View poManualDemandView, View poAutomaticDemandView) : base(poManualDemandView, poAutomaticDemandView)
        {
        }
    }
}
