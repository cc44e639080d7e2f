/*
 * Builds fragment views from a layout resource that each subclass names, with MvvmCross bindings,
 * and offers a generic variant that exposes the view model under its concrete type.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Fragments
{
    using global::Android.OS;
    using global::Android.Views;

    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.Support.V4;

    public abstract class cBaseStateFragment : MvxFragment
    {

        /// <summary>
        /// Layout resource id that OnCreateView inflates; each subclass returns its own.
        /// </summary>
        protected abstract int FragmentId { get; }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates with a null root, so the returned view is not attached to the container
            // here; bindings resolve against this fragment's view model.
            return this.BindingInflate(FragmentId, null);
        }
    }

    public abstract class BaseStateFragment<TViewModel> : cBaseStateFragment where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            // An explicit cast: a view model of another type throws InvalidCastException, while a
            // null view model comes back as null.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
