/*
 * Looks up SkiaSharp colors, font paints and image data by enum key.
 */
using SkiaSharp;

namespace IxraRel.Services {
    public interface IResourceService {
        SKColor GetColor(MyLifeColor color);
        SKPaint GetFont(MyLifeFont font);
        MyLifeImageData GetImage(MyLifeImage image);
    }
}
