/*
 * Lists target insulin-to-carb segments in a Telerik RadListView with swipe actions. The layout
 * and list are built in OnResumeAsync and not in OnCreate, so each resume sets the content view
 * again and rebuilds the adapter from the current segments. Swipe removal and item taps are passed
 * on to view model methods. As the swipe listener, the activity sets the swipe thresholds from the
 * widths of the swiped row's children when a swipe starts.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Com.Telerik.Widget.List;
using Java.Util;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Content.PM;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Droid.Adapters;
using Android.Content;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Android.Views;
using Valrolin.mylife.Apps.UI.Droid.Listener;
using System;
using System.Threading.Tasks;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsTargetICRatioViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsTargetICRatioView")]
    public class cSettingsTargetICRatioView : cBaseSimpleActivity<cSettingsTargetICRatioViewModel>
        , SwipeActionsBehavior.ISwipeActionsListener
    {
        /// <summary>
        /// While either size field is -1, OnSwipeStarted sets the swipe thresholds again.
        /// </summary>
        private int miLeftContentSize = -1;
        private int miRightContentSize = -1;

        private SwipeActionsBehavior moSwipeActionBehavior;
        private RadListView moListView;

        protected override void OnCreate(Bundle poBundle)
        {
            base.OnCreate(poBundle);
        }


        /// <summary>
        /// Called when the activity will start interacting with the user.
        /// </summary>
        protected override async Task OnResumeAsync()
        {
            await base.OnResumeAsync();
            // Set here after the base resume, so the whole view is replaced each time the activity
            // resumes.
            SetContentView(Resource.Layout.taget_icr_view);

            moListView = FindViewById<RadListView>(Resource.Id.CatsradListView);

            //// Populate the list, using the view model
            var loSegments = new ArrayList();

            moSwipeActionBehavior = new SwipeActionsBehavior();
            // The foreach casts each element to iTimeslotValidateable; an element of any other
            // type throws InvalidCastException.
            foreach (iTimeslotValidateable loTargetICRatio in ViewModel.TargetInsulinToCarbs)
            {
                loSegments.Add(loTargetICRatio.ToJavaObject());
            }

            moSwipeActionBehavior.SwipeLimitStart = 0;

            // RemoveSegment is passed as a delegate, so a swipe action in the adapter calls back
            // into the view model.
            var loAdapter = new cSettingsTargeAdapter(loSegments, moSwipeActionBehavior, ViewModel.RemoveSegment);
            moListView.SetAdapter(loAdapter);

            // Taps are resolved through the adapter and passed to NavigateToTargetDetailById.
            var loItemClickListener = new cTimeSegmentClickListener(this.BaseContext, loAdapter, ViewModel.NavigateToTargetDetailById);
            moListView.AddItemClickListener(loItemClickListener);
            // The activity registers itself as a listener before the behavior is attached to the
            // list.
            moSwipeActionBehavior.AddListener(this);
            moListView.AddBehavior(moSwipeActionBehavior);
        }

        public void OnExecuteFinished(SwipeActionsBehavior.SwipeActionEvent p0)
        {
        }

        public void OnSwipeEnded(SwipeActionsBehavior.SwipeActionEvent p0)
        {
        }

        public void OnSwipeProgressChanged(SwipeActionsBehavior.SwipeActionEvent p0)
        {
        }

        public void OnSwipeStarted(SwipeActionsBehavior.SwipeActionEvent p0)
        {
            var loSwipeContentView = p0.SwipeView();

            if (miLeftContentSize == -1 || miRightContentSize == -1)
            {
                // Assumes the swiped view is a ViewGroup with at least two children. Child 0's
                // width sets the start threshold and child 1's width sets the end threshold; for
                // example, widths of 120 and 200 pixels give thresholds of 120 and 200.
                moSwipeActionBehavior.SetSwipeThresholdStart(((ViewGroup)loSwipeContentView).GetChildAt(0).Width);
                moSwipeActionBehavior.SetSwipeThresholdEnd(((ViewGroup)loSwipeContentView).GetChildAt(1).Width);
            }
        }

        public void OnSwipeStateChanged(SwipeActionsBehavior.SwipeActionsState p0, SwipeActionsBehavior.SwipeActionsState p1)
        {
        }

    }
}
