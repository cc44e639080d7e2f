/*
 * Declares profile picture handling: current bytes and full path, building a path from a profile
 * id, replacing a picture and checking that one exists.
 */
using System;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iCameraService
    {
        byte[] PictureBytes { get; }
        string ProfilePictureFullPath { get; }

        string CombinePath(Guid profileID);
        
        void ChangePicture(byte[] newPicture, string imagePath);
        
        bool ProfilePictureExist(string imagePath);
    }
}
