/*
 * Declares resizing a byte array to a target width and height, returning bytes.
 */
namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface IResizeService
    {
        byte[] Resize(byte[] arr, int width, int height);
    }
}
