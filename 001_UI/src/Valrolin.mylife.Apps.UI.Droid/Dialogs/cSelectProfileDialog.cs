/*
 * Shows a profile's name and picture above the translated load-data text, with OK and Cancel
 * buttons. The picture comes from the camera service when it reports one for the profile's image
 * path, otherwise from cImageFromFileSystem. The bundled default avatar is used when either source
 * gives null. OK reports true and Cancel reports false through the callback given to OnAttach, and
 * each press dismisses the non-cancelable dialog.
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
    using global::Android.App;

    public class cSelectProfileDialog : MvxDialogFragment
    {
        private Action<bool> moFunction;

        public void OnAttach(Context poContext, Action<bool> poFunction, cSelectProfileModel poProfile)
        {
            base.OnAttach(poContext);

            cImageFromFileSystem loImage = new cImageFromFileSystem();
            iCameraService loCamera = Mvx.Resolve<iCameraService>();
            // Local variable captured by both lambdas; Create assigns it before Show, so it is set
            // when a button fires.
            AlertDialog loDialog = null;

            moFunction = poFunction;

            IMvxAndroidCurrentTopActivity loTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Application.Context).Inflate(Resource.Layout.hmi_select_profile, null);

            AlertDialog.Builder loDialogBuilder = new AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loTitle = loView.FindViewById<TextView>(Resource.Id.LsBluetoothSearching_Info3);
            TextView loText2 = loView.FindViewById<TextView>(Resource.Id.LsBluetoothSearching_Info2);
            Button loCancelButton = loView.FindViewById<Button>(Resource.Id.SelectProfileM600Cancel);
            Button loOKButton = loView.FindViewById<Button>(Resource.Id.SelectProfileM600Ok);

            ImageView loProfileImage = loView.FindViewById<ImageView>(Resource.Id.lsline_device_image);

            // Only the title comes from the profile; the text below it is a fixed translation.
            loText2.Text = MylifeTranslation.UI_LoadData;
            loTitle.Text = poProfile.Name;
            loCancelButton.Text = MylifeTranslation.UI_Cancel;
            loOKButton.Text = MylifeTranslation.UI_OK;

            Bitmap profilePicture;
            if (loCamera.ProfilePictureExist(poProfile.ImagePath))
            {
                // Decodes the bytes the camera service holds in PictureBytes, which are read right
                // after the existence check for the same path.
                profilePicture = BitmapFactory.DecodeByteArray(loCamera.PictureBytes, 0, loCamera.PictureBytes.Length);
            }
            else
            {
                profilePicture = loImage.GetImage(poProfile.ImagePath);
            }

            // BitmapFactory returns null for data it cannot decode, so this fallback covers bad
            // data as well as a null from GetImage.
            if (profilePicture == null)
            {
                profilePicture = loImage.GetImage("Assets/Avatars/default.png");
            }
            loProfileImage.SetImageBitmap(profilePicture);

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
