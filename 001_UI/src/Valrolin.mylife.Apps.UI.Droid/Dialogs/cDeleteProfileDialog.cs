/*
 * Asks the user to confirm deleting a profile, showing the profile's name and picture, and passes
 * the answer to the callback given to OnAttach. The picture comes from the camera service when it
 * reports one for the profile's image path, otherwise from cImageFromFileSystem. When either
 * source yields nothing, a bundled default avatar is used instead. Back-key and outside taps
 * cannot dismiss the dialog, so it closes only through Cancel (false) or Delete (true).
 */
using System;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    using Android.Content;
    using Android.Widget;
    using Android.Views;

    using Valrolin.mylife.Apps.Services.UIService;

    using Core.Services;
    using MvvmCross.Droid.Support.V4;

    using MvvmCross.Platform.Droid.Platform;

    using Helper;
    using global::Android.Graphics;
    using MvvmCross.Platform;
    using Valrolin.mylife.Apps.Resources.AppLanguage;

    public class cDeleteProfileDialog : MvxDialogFragment
    {
        private Action<bool> moFunction;
        
        public void OnAttach(Context poContext, Action<bool> poFunction, cSelectProfileModel poProfile)
        {
            base.OnAttach(poContext);
            
            cImageFromFileSystem loImageSystem = new cImageFromFileSystem();
            iCameraService loCamera    = Mvx.Resolve<iCameraService>();

            // Declared before the click lambdas so they can capture it. It is assigned by Create
            // before Show, and no click can arrive before Show.
            Android.App.AlertDialog loDialog = null;

            moFunction = poFunction;

            IMvxAndroidCurrentTopActivity loTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_delete_profile, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText2        = loView.FindViewById<TextView>(Resource.Id.DialogHMIDeleteProfile_Text);
            TextView loTitle        = loView.FindViewById<TextView>(Resource.Id.DialogHMIDeleteProfile_Headline);
            Button loCancelButton   = loView.FindViewById<Button>(Resource.Id.DialogHMIDeleteProfile_Cancel);
            Button loOKButton       = loView.FindViewById<Button>(Resource.Id.DialogHMIDeleteProfile_Confirm);

            ImageView loImage = loView.FindViewById<ImageView>(Resource.Id.lsline_device_image);


            // The translated template receives the profile name as its first format argument.
            loText2.Text = string.Format(MylifeTranslation.UI_DoYouWantToDeleteProfile, poProfile.Name);
            loTitle.Text = poProfile.Name;
            loCancelButton.Text = MylifeTranslation.UI_Cancel;
            loOKButton.Text = MylifeTranslation.UI_Delete;

            Bitmap profilePicture;
            if (loCamera.ProfilePictureExist(poProfile.ImagePath))
            {
                // Decodes the bytes the camera service exposes in PictureBytes, which are read
                // right after the existence check for the same path.
                profilePicture = BitmapFactory.DecodeByteArray(loCamera.PictureBytes, 0, loCamera.PictureBytes.Length);
            }
            else
            {
                profilePicture = loImageSystem.GetImage(poProfile.ImagePath);
            }

            // BitmapFactory returns null for data it cannot decode, so this fallback covers a
            // failed decode as well as a null from GetImage.
            if (profilePicture == null)
            {
                profilePicture = loImageSystem.GetImage("Assets/Avatars/default.png");
            }
            loImage.SetImageBitmap(profilePicture);

            loCancelButton.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };
            loOKButton.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}
