/*
 * Maps MyLifeColor values to SkiaSharp colors from a fixed RGB table, converting each color once
 * and caching the SKColor in a static dictionary shared by all callers. A color missing from the
 * table falls back to FallbackColor, and that result is cached under the requested color too.
 */
using SkiaSharp;
using System.Collections.Generic;

namespace IxraRel.Services
{
  internal static class MyLifeColorExtensions
  {
    internal static readonly MyLifeColorData FallbackColor = new MyLifeColorData(0, 0, 255);

    internal static IDictionary<MyLifeColor, MyLifeColorData> Colors = new Dictionary<MyLifeColor, MyLifeColorData>
    {
      { MyLifeColor.Blue, new MyLifeColorData(0, 131, 202) },
      { MyLifeColor.Green, new MyLifeColorData(179, 210, 53) },
      { MyLifeColor.LightGrey, new MyLifeColorData(231, 231, 232) },
      { MyLifeColor.Orange, new MyLifeColorData(245, 128, 40) },
      { MyLifeColor.Purple, new MyLifeColorData(86, 44, 127) },
      { MyLifeColor.Yellow, new MyLifeColorData(242, 203, 29) },
      { MyLifeColor.Red, new MyLifeColorData(218, 33, 41) },
      { MyLifeColor.Grey, new MyLifeColorData(88, 88, 90) },
      { MyLifeColor.GridGrey, new MyLifeColorData(245, 245, 245) },
      { MyLifeColor.White, new MyLifeColorData(255, 255, 255) },
      { MyLifeColor.GridWhite, new MyLifeColorData(255, 255, 255) }
    };

    internal static IDictionary<MyLifeColor, SKColor> CachedColors = new Dictionary<MyLifeColor, SKColor>();

    internal static SKColor GetColor(this MyLifeColor color)
    {
      SKColor skColor;
      // The first request for a color converts and stores it; later requests return the cached
      // SKColor directly.
      if (!CachedColors.TryGetValue(color, out skColor))
      {
        MyLifeColorData data;
        if (!Colors.TryGetValue(color, out data))
        {
          data = FallbackColor;
        }
        skColor = new SKColor(data.Item1, data.Item2, data.Item3);
        CachedColors.Add(color, skColor);
      }

      return skColor;
    }
  }

  /// <summary>
  /// Item1, Item2 and Item3 hold red, green and blue, which GetColor reads in that order.
  /// </summary>
  internal class MyLifeColorData: System.Tuple<byte, byte, byte>
  {
    public MyLifeColorData(byte red, byte green, byte blue):base(red, green, blue)
    {
    }
  }
}
