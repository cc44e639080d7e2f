/*
 * Caches one profile picture's bytes and path and mirrors them to the file store: CombinePath
 * builds a per-profile path, ProfilePictureExist loads an existing file into the cache, and
 * ChangePicture writes new bytes and replaces the cache.
 */
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cCameraService : iCameraService
    {
        private readonly IMvxFileStore moFileStore;
        private string profilePictureFolderName;
        private string profilePictureName;
        private byte[] pictureBytes;
        private string profilePictureFullPath;

        public byte[] PictureBytes
        {
            get { return pictureBytes; }
        }
        public string ProfilePictureFullPath
        {
            get { return profilePictureFullPath; }
        }

        public void ChangePicture(byte[] newPicture, string imagePath)
        {
            moFileStore.EnsureFolderExists(profilePictureFolderName);
            moFileStore.WriteFile(imagePath, newPicture);
            pictureBytes = newPicture;
            profilePictureFullPath = imagePath;
        }

        public bool ProfilePictureExist(string imagePath)
        {
            if (moFileStore.Exists(imagePath))
            {
                profilePictureFullPath = imagePath;
                // The path is cached before reading, so it stays set even if the read fails; the
                // out argument overwrites pictureBytes either way.
                return moFileStore.TryReadBinaryFile(imagePath, out pictureBytes);
            }

            return false;
        }

        public string CombinePath(System.Guid profileID)
        {
            // Format "N" yields 32 hex digits without hyphens, giving "image" followed by those
            // digits inside the "Images" folder.
            return moFileStore.PathCombine(profilePictureFolderName, profilePictureName + profileID.ToString("N"));
        }

        public cCameraService(IMvxFileStore poFileStore)
        {
            moFileStore = poFileStore;
            profilePictureFolderName = "Images";
            profilePictureName = "image";
        }
    }
}
