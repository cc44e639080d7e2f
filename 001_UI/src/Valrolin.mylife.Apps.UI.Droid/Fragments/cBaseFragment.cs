/*
 * Base for fragments that build their view from a bound layout and tell their view model when they
 * resume. On each OnResume the view model's own OnResume task is started and handed to
 * iViewModelBaseService.CheckTaskAsync before Android's base resume runs. The generic subclass
 * only narrows the ViewModel type.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using System.Threading.Tasks;

    using global::Android.OS;
    using global::Android.Views;

    using global::Android.Runtime;

    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Platform;

    using Valrolin.mylife.Apps.UI.Core.Services;
    using Valrolin.mylife.Apps.UI.Core.ViewModels;

    public abstract class cBaseFragment : MvxFragment
    {
        protected cBaseFragment() : base()
        {
            /// the fragment is neither retained nor kept when the configuration changes.
            /// due to using cFragmentActivity (MvxCachingFragmentActivity) we should prevent the activity from
            /// being recreated.
            this.RetainInstance = false;
        }

        protected abstract int FragmentId { get; }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(FragmentId, null);
        }

        /// <summary>
        /// The view model must derive from cViewModelBase; otherwise the as-cast gives null and the
        /// call throws NullReferenceException.
        /// </summary>
        protected virtual Task OnResumeAsync()
        {
            return (this.ViewModel as cViewModelBase).OnResume();
        }

        public override void OnResume()
        {
            // The task is started before base.OnResume and is not awaited here; handling of its
            // outcome is left to CheckTaskAsync.
            Mvx.Resolve<iViewModelBaseService>().CheckTaskAsync(this.OnResumeAsync());
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Same cast rules as the state-fragment variant: a wrong type throws, null stays null.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : cBaseFragment where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
