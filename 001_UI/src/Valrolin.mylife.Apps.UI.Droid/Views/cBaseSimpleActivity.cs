/*
 * Generic base for MvvmCross activities that notifies a cViewModelBase view model on each resume.
 * It also hides the soft keyboard whenever the user touches down while a view has focus. OnResume
 * starts OnResumeAsync and hands the resulting task to an iViewModelBaseService resolved from the
 * container instead of awaiting it. Subclasses can extend the async resume work by overriding
 * OnResumeAsync.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Views;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    public abstract class cBaseSimpleActivity<TViewModel> : MvxActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        #region Properties

        public new TViewModel ViewModel
        {
            get { return base.ViewModel; }
            set { base.ViewModel = value; }
        }

        #endregion

        //  Overridable methods

        #region Overrides [Activity.OnResumeAsync]

        protected virtual System.Threading.Tasks.Task OnResumeAsync()
        {
            // The view model must derive from cViewModelBase; otherwise the as-cast yields null
            // and this call throws a NullReferenceException.
            return (ViewModel as cViewModelBase).OnResume();
        }

        #endregion

        #region Overrides [Activity.OnResume]

        protected override void OnResume()
        {
            //  run async method.
            var loModelBaseService = MvvmCross.Platform.Mvx.Resolve<iViewModelBaseService>();
            // The task is not awaited here, so base.OnResume runs before the async resume work has
            // finished.
            loModelBaseService.CheckTaskAsync(OnResumeAsync());

            base.OnResume();
        }

        #endregion

        #region Overrides [Activity.DispatchTouchEvent]

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            try
            {
                View loView = this.CurrentFocus;
                // Only the Down action hides the keyboard, so this happens once per gesture rather
                // than on every move event.
                if (ev.Action == MotionEventActions.Down)
                {
                    if (loView != null)
                    {
                        var imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);

                    }
                }
                return base.DispatchTouchEvent(ev);
            }
            catch (Exception e)
            {
                // If anything above throws, the event is reported as handled and is not dispatched
                // to the views.
                return true;
            }

        }

        #endregion
    }
}
