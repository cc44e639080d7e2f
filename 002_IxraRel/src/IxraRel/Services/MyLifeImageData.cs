using SkiaSharp;
using SkiaSharp.Extended.Svg;

namespace IxraRel.Services
{
  /// <summary>
  /// This class supports only two formates: SvgImage and Image
  /// </summary>
  public class MyLifeImageData
  {
    /// <summary>
    /// The image as SKSvg format
    /// </summary>
    public SKSvg SvgImage { get; set; }
    /// <summary>
    /// The image as SKBitmap format
    ///  </summary>
    public SKBitmap Image { get; set; }
    /// <summary>
    /// The size of the SvgImage or Image
    /// </summary>
    public SKRect ImageSize { get; set; }
  }
}
