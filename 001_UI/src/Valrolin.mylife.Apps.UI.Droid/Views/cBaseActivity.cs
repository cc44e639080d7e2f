using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;
using Android.Support.V4.App;
using Android.Views.InputMethods;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Services;
using Valrolin.mylife.Apps.UI.Droid.Services.BoundedService;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    /// <summary>
    /// Abstract base activity
    /// </summary>
    public abstract class cBaseActivity<TViewModel> : MvxCachingFragmentCompatActivity<TViewModel>
                                                                          where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// Tag of the first fragment ever shown in this activity. Showing that tag again clears the
        /// whole back stack, so it acts as the root.
        /// </summary>
        private string moFirstFragmentTag;
        /// <summary>
        /// Non-null while a binding is held. OnResume binds only when it is null, and
        /// DoUnBindService sets it back to null after unbinding.
        /// </summary>
        private cBoundedServiceConnection moServiceConnection;


        #region Overriden methods

        /// <summary>
        /// Shows the specific fragment with the tag defined in nodeentry
        /// </summary>
        /// <param name="tag">Nodeentry-Tag</param>
        /// <param name="contentId">Content Id of the fragment's location in the layout</param>
        /// <param name="bundle">Arguments passed to the fragment</param>
        /// <param name="forceAddToBackStack">if true GoBack Button changes to the fragment if false it goes back to the activity</param>
        /// <param name="forceReplaceFragment">if true the fragment and its view model are always replaced</param>
        protected override void ShowFragment(string tag, int contentId, Bundle bundle, bool forceAddToBackStack = false, bool forceReplaceFragment = false)
        {
            // detect fragment configuration as was setup in activity attributes
            IMvxCachedFragmentInfo loNewFragmentInfo;
            // TryGetValue leaves the info null for an unregistered tag. That case is rejected
            // below, after the current fragment is looked up.
            FragmentCacheConfiguration.TryGetValue(tag, out loNewFragmentInfo);
            IMvxCachedFragmentInfo loOldFragmentInfo = null;

            // detect current fragment on new fragment's location
            var loCurrentFragment = SupportFragmentManager.FindFragmentById(contentId);
            // FindFragmentById returns null when the container is still empty, e.g. for the first
            // fragment. The old info then stays null.
            if (loCurrentFragment != null)
            {
                FragmentCacheConfiguration.TryGetValue(loCurrentFragment.Tag, out loOldFragmentInfo);
            }

            if (loNewFragmentInfo == null)
            {
                throw new MvxException("Could not find tag: " + tag + " in cache, you need to register it first.");
            }

            // do the fragment replacement logic
            FragmentReplaceMode loReplaceMode = FragmentReplaceMode.ReplaceFragmentAndViewModel;
            // A forced replace skips the comparison and always swaps both the fragment and its
            // view model.
            if (!forceReplaceFragment)
            {
                loReplaceMode = ShouldReplaceCurrentFragment(loNewFragmentInfo, loOldFragmentInfo, bundle);
            }

            // This returns before a transaction is begun, so none of the On... callbacks run.
            if (loReplaceMode == FragmentReplaceMode.NoReplace) // do nothing
            {
                return;
            }

            var loTransaction = SupportFragmentManager.BeginTransaction();

            // do any transaction before fragment changing
            OnBeforeFragmentChanging(loNewFragmentInfo, loTransaction);

            loNewFragmentInfo.ContentId = contentId;

            // The cached instance is reused only for ReplaceFragment, with its arguments
            // overwritten by the new bundle. Every other mode creates a fresh instance.
            if (loNewFragmentInfo.CachedFragment != null && loReplaceMode == FragmentReplaceMode.ReplaceFragment)
            {
                ((Fragment)loNewFragmentInfo.CachedFragment).Arguments.Clear();
                ((Fragment)loNewFragmentInfo.CachedFragment).Arguments.PutAll(bundle);

            }
            else
            {
                loNewFragmentInfo.CachedFragment = Fragment.Instantiate(this, FragmentJavaName(loNewFragmentInfo.FragmentType), bundle) as IMvxFragmentView;

                // do any transaction on new fragment creation
                OnFragmentCreated(loNewFragmentInfo, loTransaction);
            }

            loTransaction.Replace(loNewFragmentInfo.ContentId, loNewFragmentInfo.CachedFragment as Fragment,
                                  loNewFragmentInfo.Tag);

            // The cached view model for this type and fragment tag is discarded, so it is not
            // reused by the new fragment.
            if (loReplaceMode == FragmentReplaceMode.ReplaceFragmentAndViewModel)
            {
                // clear current view model
                var loViewModelCache = Mvx.GetSingleton<IMvxMultipleViewModelCache>();
                loViewModelCache.GetAndClear(loNewFragmentInfo.ViewModelType, GetTagFromFragment(loNewFragmentInfo.CachedFragment as Fragment));

            }

            // Showing the first fragment again pops every back stack entry (null name, inclusive),
            // which returns to the root state.
            if (loNewFragmentInfo.Tag == moFirstFragmentTag)
            {
                SupportFragmentManager.PopBackStack(null, Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
            }

            // Only the first shown tag is recorded; later calls never change it.
            if (string.IsNullOrEmpty(moFirstFragmentTag))
            {
                moFirstFragmentTag = loNewFragmentInfo.Tag;
            }

            // There is no back stack entry for the first fragment in an empty container unless
            // forced. Back then leaves the activity instead of returning to an empty container.
            if ((loCurrentFragment != null && loNewFragmentInfo.AddToBackStack) || forceAddToBackStack)
            {
                loTransaction.AddToBackStack(loNewFragmentInfo.Tag);
            }

            OnFragmentChanging(loNewFragmentInfo, loTransaction);

            // Commit only schedules the transaction.
            loTransaction.Commit();
            // Pending transactions are applied at once so that OnFragmentChanged sees the new
            // fragment. Any failure here is logged and shown as a general warning instead of
            // propagating.
            try
            {
                //Executes all pending transactions after finished.
                //TIP: http://stackoverflow.com/questions/18343469/java-lang-illegalstateexception-activity-has-been-destroyed-using-fragmenttransa
                SupportFragmentManager.ExecutePendingTransactions();
                OnFragmentChanged(loNewFragmentInfo);
            }
            catch (Exception ex)
            {
                cLogger.LogException(this, ex);
                new cDroidDialogService().ShowWarningMessage(MylifeTranslation.Msg_GeneralErrorOccured);
            }
        }
        #endregion

        #region === New methods ===
        /// <summary>
        /// Handles the Viewmodel object for a specific activity.
        /// </summary>
        /// <value>The view model.</value>
        public new TViewModel ViewModel
        {
            // This hides the base property with the typed view model.
            get { return base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Resumes the asynchronous method.
        /// </summary>
        /// <returns>Returns a Task.</returns>
        protected virtual Task OnResumeAsync()
        {
            // Requires the view model to derive from cViewModelBase; the as-cast gives null
            // otherwise.
            return (ViewModel as cViewModelBase).OnResume();
        }


        /// <summary>
        /// Resumes data for the specific view model.
        /// </summary>
        protected override void OnResume()
        {
            //If activity tries to bind service and receives a TimeOut when adding the service to the service list, it will be added in the next interval
            if (moServiceConnection == null)
            {
                moServiceConnection = new cBoundedServiceConnection(this);
                DoBindService();
            }

            // The resume task is handed to CheckTaskAsync rather than awaited, so base.OnResume
            // runs without waiting for it to finish.
            Mvx.Resolve<iViewModelBaseService>().CheckTaskAsync(OnResumeAsync());


            base.OnResume();
        }

        /// <summary>
        /// Unbinds the service when the activity stops.
        /// </summary>
        protected override void OnStop()
        {
            // This pairs with the bind in OnResume. Clearing the connection there lets the next
            // OnResume bind again.
            DoUnBindService();
            base.OnStop();
        }

        /// <summary>
        /// Establish connection to the bounded service.
        /// </summary>
        private void DoBindService()
        {
            try
            {
                Intent loIntent = new Intent(this, typeof(cBoundedService));
                // AutoCreate starts the service if it is not running, for as long as this binding
                // exists.
                BindService(loIntent, moServiceConnection, Bind.AutoCreate);
            }
            catch (Exception ex)
            {
                cLogger.LogException(this, ex);
            }
        }

        /// <summary>
        /// Disconnect from the bounded service.
        /// </summary>
        private void DoUnBindService()
        {
            try
            {
                UnbindService(moServiceConnection);
                moServiceConnection = null;

            }
            catch (Exception ex)
            {
                cLogger.LogException(this, ex);
            }
        }

        /// <summary>
        /// Checks if the touch event occurs outside the keyboard and if so, it closes the keyboard of the device
        /// </summary>
        /// <param name="ev">The Touch Event.</param>
        /// <returns>Returns the result of the base dispatch, or true if an error occurred.</returns>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            try
            {
                // This runs only at the start of a touch and only when a view has focus. The
                // keyboard is hidden even for touches on the focused field itself.
                if (ev.Action == MotionEventActions.Down && CurrentFocus != null)
                {
                    var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
                    inputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
                }
                return base.DispatchTouchEvent(ev);
            }
            catch (Exception)
            {
                // Any exception consumes the event, so it is not passed on.
                return true;
            }
        }
        #endregion
    }
}
