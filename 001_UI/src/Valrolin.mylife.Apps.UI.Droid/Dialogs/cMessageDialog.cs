/*
 * Shows a general message dialog described by a cMessageDialogModel and reports true for the
 * confirm button or false for the optional second button. OnAttach stores the callback and then
 * builds everything inside RunOnUiThread on the top activity. It picks the icon from the model's
 * enum and sets the trimmed message and button labels. When HasTwoButtons is set, it also reveals
 * the second button and spacer and colours that button via GetColorResourceIdFromEnum. The
 * callback is invoked null-conditionally, so a null callback just dismisses.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cMessageDialog : MvxDialogFragment
    {
        private Action<Boolean> moFunction;

        public void OnAttach(Context poContext, Action<Boolean> poFunction, cMessageDialogModel poModel)
        {
            base.OnAttach(poContext);

            var Imgobj = new cImageFromFileSystem();
            AlertDialog loDialog = null;
            // The second button and spacer stay null unless HasTwoButtons is true. They are looked
            // up and used only under that same flag.
            Button loSecondButton = null;
            LinearLayout loButtonSpacer = null;
        
            moFunction = poFunction;
            var loMvxTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            loMvxTopActivity.Activity.RunOnUiThread(() =>
            {
                var loLayoutInflater = LayoutInflater.From(Application.Context);
                var loImportandMessageView = loLayoutInflater.Inflate(Resource.Layout.ImportandMessageDialog, null);
                AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loMvxTopActivity.Activity);
                loAlertDialogBuilder.SetView(loImportandMessageView);
            
                var loIcon = loImportandMessageView.FindViewById<ImageView>(Resource.Id.iconMssage);
                var loTitle = loImportandMessageView.FindViewById<TextView>(Resource.Id.txtMessageTitle);
                var loConfirm = loImportandMessageView.FindViewById<Button>(Resource.Id.btnMessageConfirm);

                if (poModel.HasTwoButtons)
                {
                    loButtonSpacer = loImportandMessageView.FindViewById<LinearLayout>(Resource.Id.spacerCancelMessageButton);
                    loSecondButton = loImportandMessageView.FindViewById<Button>(Resource.Id.btnMessageCancel);
                }

                // Error, Info and Warning each map to a drawable and make the icon visible. Any
                // other value sets Gone, so the icon takes no space in the layout.
                if (poModel.Icon == MessageDialogIcon.Error)
                {
                    loIcon.SetImageResource(Resource.Drawable.icon_error);
                    loIcon.Visibility = ViewStates.Visible;
                }
                else if (poModel.Icon == MessageDialogIcon.Info)
                {
                    loIcon.SetImageResource(Resource.Drawable.icon_infowhite);
                    loIcon.Visibility = ViewStates.Visible;
                }else if ( poModel.Icon == MessageDialogIcon.Warning)
                {
                    loIcon.SetImageResource(Resource.Drawable.icon_warningcircle);
                    loIcon.Visibility = ViewStates.Visible;
                }
                else
                {
                    loIcon.Visibility = ViewStates.Gone;
                }

                // Whitespace is trimmed from the message. A null or empty message leaves whatever
                // text the layout already holds.
                if (!String.IsNullOrEmpty(poModel.Message))
                {
                    loTitle.Text = poModel.Message.Trim();
                }

                loConfirm.Text = poModel.PositiveButtonLabel;

                if (poModel.HasTwoButtons)
                {
                    loSecondButton.Visibility = ViewStates.Visible;
                    loButtonSpacer.Visibility = ViewStates.Visible;
                    loSecondButton.Text = poModel.NegativeButtonLabel;
                    // The enum maps to a colour resource id, which is loaded as a ColorStateList,
                    // so the button's text colour can follow its pressed and enabled states.
                    loSecondButton.SetTextColor(ContextCompat.GetColorStateList(Application.Context, GetColorResourceIdFromEnum(poModel.NegativeButtonColor)));
                    loSecondButton.Click += (s, args) =>
                    {
                        // With ?.Invoke, a null callback is skipped and the dialog still closes.
                        moFunction?.Invoke(false);
                        loDialog.Dismiss();
                    };
                }

                loConfirm.Click += (s, args) =>
                {
                    moFunction?.Invoke(true);
                    loDialog.Dismiss();
                };

                // Not cancelable, so the dialog closes through its buttons.
                loAlertDialogBuilder.SetCancelable(false);
                loDialog = loAlertDialogBuilder.Create();
                loDialog.Show();
            });
        }

        /// <summary>
        /// Maps Grey to the normal text colour and Red to the over-limit colour. Every other value
        /// falls back to valrolin_yellow.
        /// </summary>
        private int GetColorResourceIdFromEnum(MessageButtonColor peColor)
        {
            if(peColor == MessageButtonColor.Grey)
            {
                return Resource.Color.normal_text_color;
            }
            else if(peColor == MessageButtonColor.Red)
            {
                return Resource.Color.overlimit_text_color;
            }

            return Resource.Color.valrolin_yellow;
        }
    }
}
