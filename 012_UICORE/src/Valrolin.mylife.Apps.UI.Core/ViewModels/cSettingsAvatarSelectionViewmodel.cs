/*
 * Lets the user pick a profile avatar, either one of the bundled asset images or a camera or
 * gallery picture. InitializeAsync must run first, because it loads moProfile and fills Avatars.
 * It lists the assets this profile may use and detects a stored camera picture. The selection
 * lives in three places: each item's IsItemSelected flag, mtSelectedImagePath, and
 * IsCameraImageSelected. The commands clear the asset flags when choosing the picture and clear
 * IsCameraImageSelected when choosing an asset. ConfirmClick writes a changed picture first, then
 * stores either the picture path or the chosen asset path on the profile and closes. Cancel closes
 * without saving.
 */
using MvvmCross.Plugins.PictureChooser;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cSettingsAvatarSelectionViewmodel : cSetupViewModelBase
    {
        private iUIResourceService moResourceService;
        private iUIAppProfileService moUIAppProfileService;
        private iAvatarImageService moAvatarImageService;
        private cAppProfile moProfile;
        /// <summary>
        /// Set whenever new picture bytes arrive. ConfirmClick writes the picture to storage only
        /// while this is true, and InitializeAsync clears it after loading an already stored
        /// picture.
        /// </summary>
        private bool isCameraImageChanged;
        private iCameraService moCameraService;
        private IResizeService moResizeService;
        private readonly IMvxPictureChooserTask moPictureChooserTask;
        private MvvmCross.Core.ViewModels.MvxCommand<cAvatarSelectionModel> moItemSelectedCommand;
        private MvvmCross.Core.ViewModels.MvxCommand moToolbarCancelCommand;
        private MvvmCross.Core.ViewModels.MvxCommand moToolbarConfirmCommand;
        private MvvmCross.Core.ViewModels.MvxCommand moTakePictureCommand;
        private MvvmCross.Core.ViewModels.MvxCommand moChoosePictureCommand;
        private byte[] pictureBytes;
        /// <summary>
        /// The asset item that was last marked selected, so SelectImageClicked can return to it
        /// after the camera picture was chosen.
        /// </summary>
        private cAvatarSelectionModel moPreviousSelected;

        /// <summary>
        /// Avatarse for image 
        /// </summary>
        private ObservableCollection<cAvatarSelectionModel> mcolAvatars;

        /// <summary>
        /// InitializeAsync fills the backing field directly, so this setter's notification is not
        /// raised there; RaiseAllPropertiesChanged at the end covers it.
        /// </summary>
        public ObservableCollection<cAvatarSelectionModel> Avatars
        {
            get { return mcolAvatars; }
            set
            {
                mcolAvatars = value;
                RaisePropertyChanged(() => Avatars);
            }
        }

        /// <summary>
        /// Toolbar title.
        /// </summary>
        public string Title => MylifeTranslation.UI_AvatarSelection;

        /// <summary>
        /// Cancel button command.
        /// </summary>
        public MvvmCross.Core.ViewModels.MvxCommand ToolbarCancelCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvvmCross.Core.ViewModels.MvxCommand(CancelClick));
        /// <summary>
        /// Add button command.
        /// </summary>
        public MvvmCross.Core.ViewModels.MvxCommand ToolbarConfirmCommand => moToolbarConfirmCommand ?? (moToolbarConfirmCommand = AsyncMvxCommand(ConfirmClick));
        /// <summary>
        /// Profile selection command.
        /// </summary>
        public MvvmCross.Core.ViewModels.MvxCommand<cAvatarSelectionModel> ItemSelectedCommand => moItemSelectedCommand ?? (moItemSelectedCommand = new MvvmCross.Core.ViewModels.MvxCommand<cAvatarSelectionModel>(OnItemSelected));
        /// <summary>
        /// Take Picture Command
        /// </summary>
        public MvvmCross.Core.ViewModels.MvxCommand TakePictureCommand => moTakePictureCommand ?? (moTakePictureCommand = new MvvmCross.Core.ViewModels.MvxCommand(TakePicture));
        private void TakePicture()
        {
            // In the MvvmCross picture chooser, 900 is the maximum pixel dimension and 65 the JPEG
            // quality percent. The cancel callback is empty, so cancelling leaves all state
            // unchanged.
            moPictureChooserTask.TakePicture(900, 65, OnPicture, () => { });
        }
        public MvvmCross.Core.ViewModels.MvxCommand ChoosePictureCommand => moChoosePictureCommand ?? (moChoosePictureCommand = new MvvmCross.Core.ViewModels.MvxCommand(ChoosePicture));
        private void ChoosePicture()
        {
            // Library pictures use an 800 pixel limit and 95 percent quality.
            moPictureChooserTask.ChoosePictureFromLibrary(800, 95, OnPicture, () => { });
        }


        public byte[] PictureBytes
        {
            get { return pictureBytes; }
            set
            {
                pictureBytes = value;
                RaisePropertyChanged(() => PictureBytes);
            }
        }

        /// <summary>
        /// Buffers the whole stream and compares the raw bytes with the current PictureBytes by
        /// content. Only a different picture is resized and flagged as changed. This path leaves
        /// IsCameraImageSelected and the asset flags untouched.
        /// </summary>
        private void OnPicture(Stream pictureStream)
        {
            var memoryStream = new MemoryStream();
            pictureStream.CopyTo(memoryStream);
            byte[] newPictureBytes = memoryStream.ToArray();
            if (pictureBytes == null || !(pictureBytes.SequenceEqual(newPictureBytes)))
            {
                PictureBytes = moAvatarImageService.ResizeImage(newPictureBytes);
                isCameraImageChanged = true;
            }
        }

        public cSettingsAvatarSelectionViewmodel(iUIAppProfileService poUIAppProfileService, iUIResourceService poResourceService, IMvxPictureChooserTask poPictureChooserTask, iCameraService poCameraService, iAvatarImageService poAvatarImageService, IResizeService poResizeService)
        {
            this.moPictureChooserTask = poPictureChooserTask;
            this.moUIAppProfileService = poUIAppProfileService;
            this.moResourceService = poResourceService;
            this.moCameraService = poCameraService;
            this.moAvatarImageService = poAvatarImageService;
            this.moResizeService = poResizeService;

        }
        /// <summary>
        /// Tapping an item makes it the chosen asset and unselects the camera picture. Items are
        /// matched by reference. The old selection is cleared only if its ImagePath differs, so
        /// tapping the already selected item leaves it selected and keeps mtSelectedImagePath as it
        /// was.
        /// </summary>
        private void OnItemSelected(Models.cAvatarSelectionModel poProfile)
        {
            IsCameraImageSelected = false;
            var oProfile = Avatars.Where(loProfile => loProfile == poProfile).FirstOrDefault();
            moPreviousSelected = Avatars.Where(x => x.IsItemSelected).FirstOrDefault();
            if (moPreviousSelected != null && !moPreviousSelected.ImagePath.Equals(poProfile.ImagePath))
            {
                moPreviousSelected.IsItemSelected = false;
            }
            if (oProfile != null && !oProfile.IsItemSelected)
            {
                oProfile.IsItemSelected = true;

                mtSelectedImagePath = poProfile.ImagePath;

                moPreviousSelected = oProfile;
            }
        }
        /// <summary>
        /// Entry point for a picture delivered with its file path. Unlike OnPicture, it always
        /// marks the picture as changed, without comparing bytes. It scales the picture to 200 by
        /// 200, selects it and shows it, and unmarks the first selected asset.
        /// </summary>
        public void TakePictureFromCamOrGallery(Stream poStream, string poFullPath)
        {
            IsCameraImageVisible = true;

            IsCameraImageSelected = true;

            isCameraImageChanged = true;

            PictureBytes = moResizeService.Resize(ConvertStreamToByteArr(poStream), 200, 200);

            SelectedImageFromCamOrGallery = poFullPath;

            var selectedItem = Avatars.Where(x => x.IsItemSelected).FirstOrDefault();

            if (selectedItem != null)
            {
                selectedItem.IsItemSelected = false;
            }
        }
        /// <summary>
        /// Reads from the stream's current position in 16 KB chunks until Read returns 0. The input
        /// stream is neither rewound nor disposed here.
        /// </summary>
        private byte[] ConvertStreamToByteArr(System.IO.Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Sets the new profile and closes the dialog.
        /// </summary>
        /// <returns></returns>
        private async Task ConfirmClick()
        {
            // The picture is saved under the profile's id path before the profile update, so the
            // path stored below already holds the new bytes. A picture taken and then abandoned
            // for an asset is still written here, although the profile then gets the asset path.
            if (PictureBytes != null && isCameraImageChanged)
            {
                moCameraService.ChangePicture(PictureBytes, moCameraService.CombinePath(moProfile.ProfileId));
            }

            if (IsCameraImageSelected)
            {
                await this.moUIAppProfileService.UpdateAppProfile(moProfile.ProfileId, moProfile.Name, moCameraService.ProfilePictureFullPath);
            }
            else
            {
                // With no picture selected and an empty path, the profile is left unchanged but
                // the dialog still closes.
                if (!(string.IsNullOrWhiteSpace(mtSelectedImagePath)))
                {
                    await this.moUIAppProfileService.UpdateAppProfile(moProfile.ProfileId, moProfile.Name, mtSelectedImagePath);
                }
            }

            Close(this);
        }
        /// <summary>
        /// The asset path to store on confirm. It starts empty, InitializeAsync sets it to the
        /// profile's current image, and OnItemSelected replaces it.
        /// </summary>
        private string mtSelectedImagePath = "";
        /// <summary>
        /// Closes Cancel Image View.
        /// </summary>
        private void CancelClick()
        {
            Close(this);
        }
        /// <summary>
        /// Initializes this image view.
        /// </summary>
        /// <returns>Task</returns>
        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            //initialize variables
            Guid profileId = Guid.Empty;

            // Setup mode edits the profile being created; otherwise the last selected profile is
            // edited.
            if (IsSetupMode)
            {
                profileId = moSetupAppProfileId;
            }
            else
            {
                profileId = Settings.LastSelectedAppProfile;
            }
            bool imageExists = false;

            //Create Avatars from Asset Folder.
            mcolAvatars = new ObservableCollection<cAvatarSelectionModel>();

            // Only the first returned profile is used.
            moProfile = (await moUIAppProfileService.GetAppProfileAndPatient(profileId)).FirstOrDefault();

            mtSelectedImagePath = moProfile.ImagePath;

            // Image paths already taken by profiles, used below to hide assets that belong to
            // someone else.
            IEnumerable<string> avatarsImage = await moUIAppProfileService.GetAllUsedAvatars();

            //get and filter avatars from assets folder
            var avatars = await this.moResourceService.GetAvatarsFromAssets();

            foreach (var image in avatars)
            {
                // The default asset is never offered. For example, an asset used by another
                // profile is skipped. An asset used by this profile is kept and marked selected,
                // and an unused one is kept unselected.
                if (!(image.Equals("Assets/Avatars/default.png")))
                {
                    if ((!avatarsImage.Contains(image)) || image.Equals(moProfile.ImagePath))
                    {
                        imageExists = moProfile.ImagePath.Equals(image);

                        cAvatarSelectionModel oprofile = new cAvatarSelectionModel(image, imageExists);
                        mcolAvatars.Add(oprofile);

                        if (imageExists)
                            moPreviousSelected = oprofile;
                    }
                }
            }

            //check if there is a camera picture made
            if (PictureBytes == null && moCameraService.ProfilePictureExist(moCameraService.CombinePath(profileId)))
            {
                IsCameraImageVisible = true;

                PictureBytes = moCameraService.PictureBytes;

                if (mtSelectedImagePath == moCameraService.ProfilePictureFullPath)
                {
                    SelectedImageFromCamOrGallery = mtSelectedImagePath;

                    IsCameraImageSelected = true;

                    DeselectSelectedItem();
                }
                isCameraImageChanged = false;
            }
            else if (isCameraImageChanged)
            {
                IsCameraImageVisible = true;

                IsCameraImageSelected = true;

                DeselectSelectedItem();
            }

            // Needed because mcolAvatars and other state were set without individual
            // notifications.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Boolean if selected image is the camera image or selection in gallery
        /// </summary>
        public bool IsCameraImageSelected
        {
            get { return mbIsCameraImageSelected; }
            set { SetProperty(ref mbIsCameraImageSelected, value); }
        }
        private bool mbIsCameraImageSelected;

        public string SelectedImageFromCamOrGallery
        {
            get { return mtSelectedImageFromCamOrGallery; }
            set { SetProperty(ref mtSelectedImageFromCamOrGallery, value); }
        }
        private string mtSelectedImageFromCamOrGallery;
        /// <summary>
        /// Boolean to decide if the camera image shoulb be visible or not
        /// </summary>
        public bool IsCameraImageVisible
        {
            get { return mbIsCameraImageVisible; }
            set { SetProperty(ref mbIsCameraImageVisible, value); }
        }
        private bool mbIsCameraImageVisible;

        public MvvmCross.Core.ViewModels.MvxCommand SelectImageCommand => moSelectImageCommandCommand ?? (moSelectImageCommandCommand = new MvvmCross.Core.ViewModels.MvxCommand(SelectImageClicked));
        private MvvmCross.Core.ViewModels.MvxCommand moSelectImageCommandCommand;

        /// <summary>
        /// Toggles between the camera picture and the assets. When the picture is selected, the
        /// last chosen asset is reselected through OnItemSelected; otherwise the picture is
        /// selected and the asset marking is cleared.
        /// </summary>
        private void SelectImageClicked()
        {
            if (IsCameraImageSelected)
            {
                OnItemSelected(moPreviousSelected);
            }
            else
            {
                IsCameraImageSelected = true;

                DeselectSelectedItem();
            }
        }
        /// <summary>
        /// Clears only the first selected item, which is enough because the selection code keeps at
        /// most one asset selected.
        /// </summary>
        private void DeselectSelectedItem()
        {
            var selectedItem = Avatars.Where(x => x.IsItemSelected).FirstOrDefault();
            if (selectedItem != null)
            {
                selectedItem.IsItemSelected = false;
            }
        }
    }
}
