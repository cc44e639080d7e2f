/*
 * Lists target correction factor segments in a RadListView with swipe actions. Setup runs in
 * OnResumeAsync once the base resume task completes. It inflates the layout and converts
 * ViewModel.TargetCorrectionFactors into the adapter's list. It connects removal to
 * ViewModel.RemoveSegment and item clicks to ViewModel.NavigateToTargetDetailById. The activity is
 * the swipe listener, and OnSwipeStarted derives the swipe thresholds from an item's action views.
 * Within this file the name Exception refers to Java.Lang.Exception.
 */
using System.Collections;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.OS;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Services.BoundedService;
using Android.Support.V7.Widget;
using Com.Telerik.Widget.List;
using Com.Telerik.Widget.List.SwipeActionsBehavior;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Droid.Adapters;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using System;
using Valrolin.mylife.Apps.UI.Droid.Listener;
using Valrolin.mylife.Apps.UI.Core.Services;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Droid.Services;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Platform.Exceptions;
using Android.Graphics;
using Java.Lang;
using Exception = Java.Lang.Exception;


namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cSettingsTargetCorrectionFactorViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , WindowSoftInputMode = SoftInput.StateAlwaysHidden
        , Name = "valrolin.mylife.apps.ui.droid.views.cSettingsTargetCorrectionFactorView"
    )]
    public class cSettingsTargetCorrectionFactorView : cBaseSimpleActivity<cSettingsTargetCorrectionFactorViewModel>, ISwipeActionsListener
    {
        #region === Control variables ===
        private SwipeActionsBehavior moSwipeActionBehavior;
        private RadListView moListView;
        #endregion

        #region === Abstract activity methods ===
        protected override void OnCreate(Bundle poBundle)
        {
            base.OnCreate(poBundle);
        }

        /// <summary>
        /// Every run sets the content view again and creates a new list, adapter, click listener
        /// and swipe behavior, so the list reflects the correction factors as read at this resume.
        /// The layout is inflated only after the awaited base task finishes.
        /// </summary>
        protected override async Task OnResumeAsync()
        {
            await base.OnResumeAsync();
            this.SetContentView(Resource.Layout.settings_target_correction_factor);

            moListView = FindViewById<RadListView>(Resource.Id.settings_target_correction_factor_list);
            var laCorrectionFactors = new ArrayList();
            moSwipeActionBehavior = new SwipeActionsBehavior();

            foreach (var loCorrectionFactor in ViewModel.TargetCorrectionFactors)
            {
                // Each factor is converted with ToJavaObject into the list handed to the adapter,
                // so the adapter holds this list rather than the view-model collection.
                laCorrectionFactors.Add(loCorrectionFactor.ToJavaObject());
            }

            moSwipeActionBehavior.SwipeLimitStart = 0;

            // The adapter shares the swipe behavior that is attached to the list at the end, and
            // it calls RemoveSegment when a segment is removed.
            var laAdapter = new cSettingsTargeAdapter(laCorrectionFactors, moSwipeActionBehavior, ViewModel.RemoveSegment);
            moListView.SetAdapter(laAdapter);
            // The click listener is given the base context and the same adapter, and it calls
            // NavigateToTargetDetailById to open a segment's detail screen.
            var laTimeSegmentClickListener = new cTimeSegmentClickListener(BaseContext, laAdapter, ViewModel.NavigateToTargetDetailById);
            moListView.AddItemClickListener(laTimeSegmentClickListener);

            //Adding Swipe action behavior has to be set in last because of the eventhandler that would otherwise interfere about wrong value of left and right content
            moSwipeActionBehavior.AddListener(this);
            moListView.AddBehavior(moSwipeActionBehavior);

        }
        #endregion

        #region === Callback handling ===
        private int miLeftContentSize = -1;
        private int miRightContentSize = -1;
        public void OnExecuteFinished(SwipeActionEvent p0)
        {
        }

        public void OnSwipeEnded(SwipeActionEvent p0)
        {
        }

        public void OnSwipeProgressChanged(SwipeActionEvent p0)
        {
        }

        public void OnSwipeStarted(SwipeActionEvent p0)
        {
            View loSwipeView = p0.SwipeView(); // keep in mind that when swiped and closed viewholder can be different, so always get it when opened
            // While either stored size still holds its starting value of -1, the start threshold
            // is set to the width of the swipe view's first child and the end threshold to the
            // width of its second child. For example, children 150 px and 90 px wide give
            // thresholds of 150 and 90. The casts require a ViewGroup with at least two children.
            if (miLeftContentSize == -1 || miRightContentSize == -1)
            {
                moSwipeActionBehavior.SetSwipeThresholdStart(((ViewGroup)loSwipeView).GetChildAt(0).Width);
                moSwipeActionBehavior.SetSwipeThresholdEnd(((ViewGroup)loSwipeView).GetChildAt(1).Width);
            }
        }

        public void OnSwipeStateChanged(SwipeActionsState p0, SwipeActionsState p1)
        {
        }
        #endregion
    }
}
