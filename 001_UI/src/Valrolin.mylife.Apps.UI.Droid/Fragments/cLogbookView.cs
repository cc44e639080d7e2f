/*
 * Shows the logbook of events as a Telerik RadListView that groups events by date, loads older
 * pages on demand and offers swipe actions to delete an event. The fragment builds the adapter
 * from the view model's events on each resume and listens to messenger messages from the bound
 * import service. When new events arrive, it rebuilds the list in place, or buffers them if a page
 * load is running. DataLoaderTask fetches the next page and appends it to the adapter. The view
 * holder, click listener, group and sort helper types below serve that adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Telerik.Android.Common;
using Com.Telerik.Widget.List;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.UI.Core.EventViewModels;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Adapters;
using Valrolin.mylife.Apps.UI.Droid.Behaviors;
using Valrolin.mylife.Apps.UI.Droid.Listener;

namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    [MvxFragment(typeof(cMainViewModel), Resource.Id.fragment_container, true)]
    [Register("valrolin.mylife.apps.ui.droid.fragments.cLogbookView")]
    public class cLogbookView : BaseFragment<cLogbookViewModel>, SwipeActionsBehavior.ISwipeActionsListener,
        LoadOnDemandBehavior.ILoadOnDemandListener
    {
        /// <summary>
        /// A value of -1 means the swipe width has not been measured, so while these stay -1, every
        /// swipe start sets the thresholds again from the measured widths.
        /// </summary>
        private int leftContentSize = -1;
        private int rightContentSize = -1;
        private RadListView moListView;
        private SwipeActionsBehavior moSap;
        private StickyHeaderBehavior stickyHeaders;
        /// <summary>
        /// Holds the most recently started page loader, and is replaced on each load request.
        /// </summary>
        private AsyncTask dataLoader;
        private cLoadOnDemandBehaviorLogbook moLoadOnDemandBehaviour;
        private SelectionBehavior selectionBehavior;
        private IMvxMessenger moMvxMessenger;
        private MvxSubscriptionToken moBoundMessageToken;
        private MvxSubscriptionToken moBoundStateMessageToken;
        /// <summary>
        /// True between OnLoadStarted and the end of a load. While it is set, import messages
        /// buffer their events instead of rebuilding the list.
        /// </summary>
        private bool mbIsAlreadyLoading = false;
        /// <summary>
        /// Receives the events from import messages that arrive while a page load is running.
        /// </summary>
        private List<aEventViewModel> mcolNewEventsFromService = new List<aEventViewModel>();

        protected override int FragmentId => Resource.Layout.fragment_logbook;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Order matters here: the messenger subscriptions are made only when OnStop has cleared
        /// their tokens, and the load-on-demand behavior is added back before a fresh adapter
        /// replaces any earlier one.
        /// </summary>
        protected override async Task OnResumeAsync()
        {
            try
            {
                moListView.RemoveBehavior(moLoadOnDemandBehaviour);
            }
            catch (Exception ex)
            {
                //Don't know why, but if the OnStop method gets called multiple times, a new instance of this view is build
				//If loadondemandbehaviour get added to the listview multiple times, the load of events gets stuck and nothing happens.
				//I added this try-catch block to be able to delete any loadondemandbehaviour added to the listview
            }

            this.moMvxMessenger = Mvx.Resolve<IMvxMessenger>();

            if (moBoundMessageToken == null)
            {
                moBoundMessageToken = this.moMvxMessenger.Subscribe<cBoundServiceMessage>(OnBoundServiceMessageReceived);
            }
            if (moBoundStateMessageToken == null)
            {
                moBoundStateMessageToken = Mvx.Resolve<IMvxMessenger>().Subscribe<cBoundServiceStateMessage>(OnBoundServiceStateMessageReceivedAsync);
            }

            await base.OnResumeAsync();

            moListView.AddBehavior(moLoadOnDemandBehaviour);

            // Each event is awaited one after another so that it is fully initialized before it is
            // wrapped for the adapter. The list therefore appears only after the last event is
            // ready.
            var loDataSource = new List<cTestEventModel>();
            foreach (var loEvent in ViewModel.Events)
            {
                await loEvent.EnsureInitialized();
                loDataSource.Add(new cTestEventModel(loEvent));
            }
            var loAdapter = new cLogbookEventListAdapater(ViewModel, loDataSource, moSap);
            // The group descriptor gives one sticky header per formatted date, and the sort
            // descriptor puts the newest event first.
            loAdapter.AddGroupDescriptor(new MyGroupDescriptor());
            var loSortByDate = new CountrySortDescriptor();
            loAdapter.AddSortDescriptor(loSortByDate);

            moListView.SetAdapter(loAdapter);

            // The selection behavior is created once per fragment instance, so its listener keeps
            // the adapter that was set on the first resume.
            SetupListSelectionBehaviour();
        }

        /// <summary>
        /// Handles messages from the bound service. It drops messages for any patient other than
        /// the last selected one. For the GarvoDorV2 version it copies the connection state into
        /// the view model, and any state not matched falls back to NotConnected. Then it reloads
        /// the whole list if the message carries new events.
        /// </summary>
        private async void OnBoundServiceMessageReceived(cBoundServiceMessage poBoundMessage)
        {
            eConnectionState loState = poBoundMessage.GarvoDorState;

            if (poBoundMessage.SelectedPatientGuid != ViewModel.Settings.LastSelectedPatient)
            {
                return;
            }
            if (poBoundMessage.GarvoDorVersion == eGarvoDorVersion.GarvoDorV2)
            {
                if (loState == eConnectionState.Connecting)
                {
                    ViewModel.CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                }
                else if (loState == eConnectionState.ConnectedLessThan5Min)
                {
                    ViewModel.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                }
                else if (loState == eConnectionState.NotConnected)
                {
                    ViewModel.CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;

                }
                else if (loState == eConnectionState.Connecting)
                {
                    ViewModel.CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                }
                else
                {
                    ViewModel.CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
                }
            }

            if (!poBoundMessage.NewEventsFromImport.Any())
            {
                return;
            }

            // While a page load runs, rebuilding the adapter would race with DataLoaderTask
            // replacing its items, so the new events are only stored.
            if (mbIsAlreadyLoading)
            {
                mcolNewEventsFromService.AddRange(poBoundMessage.NewEventsFromImport);
                return;
            }
            await ViewModel.InitializeAsync();

            var loAdapter = moListView.GetAdapter() as cLogbookEventListAdapater;
            if (loAdapter == null)
            {
                return;
            }
            // The existing adapter object is emptied and refilled rather than replaced, so the
            // selection listener that holds it keeps working.
            loAdapter.Items.Clear();

            foreach (var loModel in ViewModel.Events)
            {
                await loModel.EnsureInitialized();
                loAdapter.Add(new cTestEventModel(loModel));
            }
            loAdapter.NotifyDataSetChanged();

            mbIsAlreadyLoading = false;
        }

        /// <summary>
        /// Forwards the pump connection state to the view model. Because the handler is async void,
        /// any exception thrown here is not observed by the messenger.
        /// </summary>
        private async void OnBoundServiceStateMessageReceivedAsync(cBoundServiceStateMessage poMessage)
        {
            await ViewModel.UpdatePumpConnectionState(poMessage.GarvoDorVersion, poMessage.GarvoDorState);
        }

        /// <summary>
        /// Creates the behaviors that last for the life of the view. Load-on-demand runs in Manual
        /// mode, with the inflated loading layout as its footer. The behavior itself is attached
        /// only in OnResumeAsync.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            View footer = this.GetLayoutInflater(savedInstanceState).Inflate(Resource.Layout.activity_loading, null);
            moListView = view.FindViewById<RadListView>(Resource.Id.listView);

            moLoadOnDemandBehaviour = new cLoadOnDemandBehaviorLogbook(footer, null) { Mode = LoadOnDemandBehavior.LoadOnDemandMode.Manual };
            moSap = new SwipeActionsBehavior();
            // A start limit of 0 leaves no swipe travel on the start side.
            moSap.SwipeLimitStart = 0;
            stickyHeaders = new StickyHeaderBehavior();

            moLoadOnDemandBehaviour.AddListener(this);
            moSap.AddListener(this);
            moListView.AddBehavior(stickyHeaders);
            moListView.AddBehavior(moSap);
        }

        private void SetupListSelectionBehaviour()
        {
            if (this.selectionBehavior == null)
            {
                this.selectionBehavior = new SelectionBehavior();
                this.selectionBehavior.SetSelectionMode(SelectionBehavior.SelectionMode.Single);
                this.selectionBehavior.SetSelectionOnTouch(SelectionBehavior.SelectionOnTouch.Always);
                this.selectionBehavior.AddListener(new cLogbookSelectionListener(Activity, this.selectionBehavior,
                    this.moListView.GetAdapter()));
                this.moListView.AddBehavior(this.selectionBehavior);
            }
        }

        #region Telerik Swipe to execute
        public void OnExecuteFinished(SwipeActionsBehavior.SwipeActionEvent p0)
        {

        }

        public void OnSwipeEnded(SwipeActionsBehavior.SwipeActionEvent p0)
        {

        }

        public void OnSwipeProgressChanged(SwipeActionsBehavior.SwipeActionEvent p0)
        {

        }

        /// <summary>
        /// Each swipe threshold is set to the width of the action panel it reveals. Child 0 of the
        /// swipe view sets the start threshold and child 1 sets the end threshold, so the layout
        /// must have at least two children in that order.
        /// </summary>
        public void OnSwipeStarted(SwipeActionsBehavior.SwipeActionEvent p0)
        {
            View contentView = p0.SwipeView();
            if (leftContentSize == -1)
            {
                this.moSap.SetSwipeThresholdStart(((ViewGroup)contentView).GetChildAt(0).Width);
            }
            if (rightContentSize == -1)
            {
                this.moSap.SetSwipeThresholdEnd(((ViewGroup)contentView).GetChildAt(1).Width);
            }
        }

        public void OnSwipeStateChanged(SwipeActionsBehavior.SwipeActionsState p0, SwipeActionsBehavior.SwipeActionsState p1)
        {

        }
        #endregion

        #region Telerick LOAD ON DEMAND
        /// <summary>
        /// Once the view model reports that all data is loaded, the behavior is detached so the
        /// footer and further load requests stop. Either way, the loading flag is cleared so import
        /// messages rebuild the list again.
        /// </summary>
        public void OnLoadFinished()
        {
            if (ViewModel.AllDataLoaded)
            {
                cLoadOnDemandBehaviorLogbook r = moLoadOnDemandBehaviour;
                if (r != null)
                {
                    this.moListView.RemoveBehavior(r);
                }
            }
            mbIsAlreadyLoading = false;
        }

        public void OnLoadStarted()
        {
            mbIsAlreadyLoading = true;
            requestLoadData();
        }

        /// <summary>
        /// No task is started when everything is already loaded. In that case the loading flag
        /// stays set until OnLoadFinished is called.
        /// </summary>
        private void requestLoadData()
        {
            if (!ViewModel.AllDataLoaded)
            {
                dataLoader = new DataLoaderTask(moListView);
                dataLoader.Execute();
            }
        }
        #endregion

        /// <summary>
        /// Both tokens are set to null after unsubscribing so that the next OnResumeAsync
        /// subscribes again.
        /// </summary>
        public override void OnStop()
        {
            moMvxMessenger.Unsubscribe<cBoundServiceMessage>(moBoundMessageToken);
            moBoundMessageToken = null;
            moMvxMessenger.Unsubscribe<cBoundServiceStateMessage>(moBoundStateMessageToken);
            moBoundStateMessageToken = null;
            base.OnStop();
        }
    }

    /// <summary>
    /// Appends the next page of events to the logbook adapter. The background step does no work.
    /// The page is fetched in OnPostExecute, which AsyncTask runs on the UI thread, so the adapter
    /// can be touched directly.
    /// </summary>
    class DataLoaderTask : AsyncTask
    {
        private RadListView listView;
        private int currentCount;

        public DataLoaderTask(RadListView owner)
        {
            this.listView = owner;
            // The adapter must already be a cLogbookEventListAdapater when the task is built, or
            // this cast throws.
            this.currentCount = ((cLogbookEventListAdapater)owner.GetAdapter()).ItemCount;
        }

        protected override void OnCancelled()
        {
            base.OnCancelled();
            this.Execute();
        }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            return null;
        }

        protected override async void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);
            var loAdapter = (cLogbookEventListAdapater)this.listView.GetAdapter();
            var loEventModels = new List<cTestEventModel>();
            // The new list holds the current items first, then the fetched events, each
            // initialized with InitEvent. It replaces the adapter's items as a whole before
            // NotifyLoadingFinished ends the footer's loading state.
            var newEvents = await loAdapter.viewModel.LoadNextEvents();
            foreach (var loItem in loAdapter.Items)
            {
                loEventModels.Add((cTestEventModel)loItem);
            }
            loEventModels.AddRange(newEvents.Select(lE =>
            {
                lE.InitEvent();
                return new cTestEventModel(lE);
            }));

            loAdapter.Items = loEventModels;
            loAdapter.NotifyLoadingFinished();
        }
    }

    /// <summary>
    /// Returns the item's formatted date, so events whose date strings are equal fall under one
    /// group header.
    /// </summary>
    class MyGroupDescriptor : Java.Lang.Object, IFunction
    {
        public Java.Lang.Object Apply(Java.Lang.Object o1)
        {
            return ((cTestEventModel)o1).Group;
        }
    }

    class GroupItemViewHolder : ListViewHolder
    {
        public TextView txtGroupHeader;
        public GroupItemViewHolder(View itemView) : base(itemView)
        {
            txtGroupHeader = (TextView)itemView.FindViewById(Resource.Id.txtDateCategory);
        }
    }

    /// <summary>
    /// Handles taps on the two swipe action buttons of one list row.
    /// </summary>
    class ViewHolderActionClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private SwipeActionsBehavior sab;
        private SwipeActionsThresholdsViewHolder vh;
        cTestEventModel associatedItem;
        cLogbookEventListAdapater adapter;
        private cLogbookViewModel moViewModel;
        /// <summary>
        /// Blocks a second tap while the delete call is still awaited, and is cleared once the
        /// handler finishes.
        /// </summary>
        bool mbDeleteAlreadyClicked = false;

        public ViewHolderActionClickListener(SwipeActionsThresholdsViewHolder vh, cTestEventModel item,
            SwipeActionsBehavior sab, cLogbookEventListAdapater adapter,
            cLogbookViewModel poViewModel)
        {
            this.vh = vh;
            this.sab = sab;
            this.associatedItem = item;
            this.adapter = adapter;
            moViewModel = poViewModel;
        }

        public async void OnClick(View v)
        {
            if (mbDeleteAlreadyClicked)
            {
                return;
            }
            mbDeleteAlreadyClicked = true;

            // The first action only shows a confirmation toast and closes the swipe; it does not
            // call the view model.
            if (v == vh.action1)
            {
                Toast.MakeText(vh.ItemView.Context, associatedItem.Title + " successfully archived.", ToastLength.Short).Show();

                sab.EndExecute();
            }
            if (v == vh.action2)
            {
                // The row is removed from the adapter only when the view model reports that the
                // delete succeeded. The swipe is closed in both cases.
                bool lbDeleted = await moViewModel.DeleteEvent(associatedItem.EventId);
                if (lbDeleted)
                {
                    adapter.Remove(associatedItem);
                }
                sab.EndExecute();
            }
            mbDeleteAlreadyClicked = false;
        }
    }

    class SwipeToExecuteCustomViewHolder : ListViewHolder
    {
        public TextView txtTime;
        public TextView txtValue;
        public Button btnInfo;
        public ImageView imgIcon;

        public SwipeToExecuteCustomViewHolder(View itemView) : base(itemView)
        {
            this.btnInfo = this.ItemView.FindViewById<Button>(Resource.Id.btnInfo);
            this.imgIcon = this.ItemView.FindViewById<ImageView>(Resource.Id.imgIcon);
            this.txtTime = itemView.FindViewById<TextView>(Resource.Id.txtTime);
            this.txtValue = itemView.FindViewById<TextView>(Resource.Id.txtValue);
        }
    }

    /// <summary>
    /// Row holder with the two swipe action buttons that ViewHolderActionClickListener compares
    /// against the tapped view.
    /// </summary>
    public class SwipeActionsThresholdsViewHolder : ListViewHolder
    {
        public Button action1;
        public ImageButton action2;
        public SwipeActionsThresholdsViewHolder(View itemView) : base(itemView)
        {
            this.action1 = (Button)itemView.FindViewById(Resource.Id.button_notify);
            this.action2 = (ImageButton)itemView.FindViewById(Resource.Id.button_delete);
        }
    }

    public class cTestEventModelA : Java.Lang.Object
    {
        public cBindableTask<cTestEventModel> BindableEvent { get; private set; }

        public cTestEventModelA(cBindableTask<cTestEventModel> poEvent)
        {
            this.BindableEvent = poEvent;
        }
    }

    internal class ScatterDataEntity
    {
    }

    /// <summary>
    /// Wraps one event view model as a Java object so the Telerik adapter, group descriptor and
    /// sort descriptor can work with it.
    /// </summary>
    public class cTestEventModel : Java.Lang.Object
    {
        public cTestEventModel(aEventViewModel poEvent)
        {
            Event = poEvent;
        }

        public String Title
        {
            get { return Event.GetFormattedTime(); }
        }

        public String Text
        {
            // Joins value and unit with a space; for example, a value of 12 and a unit of "u" give
            // "12 u".
            get { return Event.Value + " " + Event.Unit; }
        }

        public String Group
        {
            get { return Event.GetFormattedDate(); }
        }

        public Guid EventId
        {
            get
            {
                return this.Event.EventId;
            }
        }

        public aEventViewModel Event { get; private set; }
    }

    /// <summary>
    /// Orders events newest first by comparing item2's time with item1's. For example, item1 at
    /// 09:00 and item2 at 10:00 give a positive result, so item1 is placed after item2.
    /// </summary>
    public class CountrySortDescriptor : Java.Lang.Object, IFunction2
    {
        public Java.Lang.Object Apply(Java.Lang.Object item1, Java.Lang.Object item2)
        {
            var i1 = (cTestEventModel)item1;
            var i2 = (cTestEventModel)item2;
            return i2.Event.DateTime.CompareTo(i1.Event.DateTime);
        }
    }
}
