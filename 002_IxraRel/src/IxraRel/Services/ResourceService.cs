/*
 * Exposes colors, fonts and images through instance methods, forwarding to extension methods and
 * supplying the embedded resource folder name for fonts and images.
 */
using SkiaSharp;

namespace IxraRel.Services
{
    public class ResourceService : IResourceService
    {
        internal readonly string ResourcesDir = "Resources";

        public SKColor GetColor(MyLifeColor color)
        {
            return color.GetColor();
        }

        public SKPaint GetFont(MyLifeFont font)
        {
            return font.GetFont(ResourcesDir);
        }

        public MyLifeImageData GetImage(MyLifeImage image)
        {
            return image.GetImage(ResourcesDir);
        }
    }
}
