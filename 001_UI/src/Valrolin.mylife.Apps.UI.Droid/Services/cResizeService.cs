namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    using Valrolin.mylife.Apps.UI.Core.Services;

    /// <summary>
    /// android version of the cross-platform resize service. Returns the image unchanged.
    /// </summary>
    public class cResizeService : IResizeService
    {
        public byte[] Resize(byte[] arr, int width, int height)
        {
            // Returns the same array instance, ignoring width and height, so changes to the result
            // also change the input.
            return arr;
        }
    }
}
