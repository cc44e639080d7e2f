namespace Valrolin.mylife.Apps.UI.Core.Services
{
    /// <summary>
    /// Brings a chosen picture to the size of a profile's avatar, as the avatar selection does with the pictures of the camera.
    /// </summary>
    public class cAvatarImageService : iAvatarImageService
    {
        private IResizeService moResizeService;

        public cAvatarImageService(IResizeService poResizeService)
        {
            moResizeService = poResizeService;
        }

        public byte[] ResizeImage(byte[] poImage)
        {
            // Always asks for 200 by 200, so every avatar is requested at one fixed size whatever
            // the input size.
            return moResizeService.Resize(poImage, 200, 200);
        }
    }
}
