/*
 * On a tap, looks up the item at the tapped position in the target adapter and passes its Id to
 * the navigation callback given to the constructor.
 */
using System;

using Android.Content;
using Android.Views;

using Com.Telerik.Widget.List;

using Valrolin.mylife.Apps.UI.Droid.Adapters;

namespace Valrolin.mylife.Apps.UI.Droid.Listener
{
    /// <summary>
    /// A time segment tapped in a target list opens its detail view.
    /// </summary>
    public class cTimeSegmentClickListener : Java.Lang.Object, RadListView.IItemClickListener
    {
        private Context moContext;
        private cSettingsTargeAdapter moAdapter;
        private Action<Guid> moNavigateToDetail;

        public cTimeSegmentClickListener(Context poContext, cSettingsTargeAdapter poAdapter, Action<Guid> poNavigateToDetail)
        {
            moContext = poContext;
            moAdapter = poAdapter;
            moNavigateToDetail = poNavigateToDetail;
        }

        public void OnItemClick(int piItemPosition, MotionEvent poMotionEvent)
        {
            // The adapter's items must be cTargetSegmentJava. Any other item type throws an
            // InvalidCastException here.
            moNavigateToDetail(((Model.cTargetSegmentJava)moAdapter.GetItem(piItemPosition)).Id);
        }
    }
}
