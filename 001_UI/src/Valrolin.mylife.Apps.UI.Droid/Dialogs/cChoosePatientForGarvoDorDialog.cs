/*
 * Shows a dialog that cannot be cancelled when a serial number is already assigned to another
 * profile, and asks which of the model's two profiles should keep it. OnAttach builds the dialog
 * on the current top activity, fills the message and both buttons from the model, and stores the
 * callback. Clicking a button passes the matching profile to that callback and then closes the
 * dialog.
 */
using System;
using Android.Content;
using MvvmCross.Droid.Support.V4;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cChoosePatientForGarvoDorDialog : MvxDialogFragment
    {
        #region Attributes

        private Action<cAppProfile> moFunction;

        #endregion

        #region Methods

        /// <summary>
        /// Handle a fragment attaching to its glue fragment
        /// </summary>
        /// <param name="poContext">The context the fragment is attaching to</param>
        public void OnAttach(Context poContext, Action<cAppProfile> poFunction, cChoosePatientForGarvoDorModel poModel)
        {
            base.OnAttach(poContext);
            cImageFromFileSystem lImageHelper = new cImageFromFileSystem();
            Android.App.AlertDialog loDialog = null;

            // Kept in a field so the button handlers below can reach the callback after OnAttach
            // has returned.
            moFunction = poFunction;


            var mvxTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();
            var mView = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.chooseProfileQuestionforPump, null);
            // The builder uses the current top activity as its context, while the view above is
            // inflated with the application context.
            var mBuilder = new Android.App.AlertDialog.Builder(
                mvxTopActivity.Activity
            );
            mBuilder.SetView(mView);
            var lMsgTextView      = mView.FindViewById<Android.Widget.TextView>(Resource.Id.pumpTakenByPatientMsg);
            var lQuestionTextView = mView.FindViewById<Android.Widget.TextView>(Resource.Id.pumpTakenByPatientQuestion);
            var lQButton          = mView.FindViewById<Android.Widget.Button>(Resource.Id.quesbutton1);
            var lQButton2         = mView.FindViewById<Android.Widget.Button>(Resource.Id.quesbutton2);

            lMsgTextView.Text = String.Format(MylifeTranslation.Msg_GarvoDorIsAlreadyAssignedToOtherProfile, poModel.SerialNumber);
            lQuestionTextView.Text = MylifeTranslation.Msg_WhichProfileShouldKeepGarvoDor;
            lQButton.Text = poModel.Profile1.Name;
            lQButton2.Text = poModel.Profile2.Name;

            // loDialog is still null when this handler is attached; it is assigned before Show, so
            // by the time a click can happen Dismiss has a dialog to close.
            lQButton.Click += delegate
            {
                moFunction(poModel.Profile1);
                loDialog.Dismiss();
            };

            lQButton2.Click += delegate
            {
                moFunction(poModel.Profile2);
                loDialog.Dismiss();
            };

            // Back presses and outside touches do not close the dialog, so the callback is reached
            // only through one of the two buttons.
            mBuilder.SetCancelable(false);
            loDialog = mBuilder.Create();
            loDialog.Show();
        }

        #endregion
    }
}
