/*
 * Declares a single operation that maps image bytes to resized bytes.
 */
namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iAvatarImageService
    {
        byte[] ResizeImage(byte[] poImage);
    }
}
