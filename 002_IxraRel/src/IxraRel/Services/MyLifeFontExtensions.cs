/*
 * Turns a MyLifeFont style into an SKPaint by looking up its file name, color and size, loading
 * the typeface from the assembly's embedded resources and caching it per style. When a style is
 * missing from the table, FallbackFont supplies all three values; when only its font file cannot
 * be loaded, the fallback file is used with the style's own color and size. Typefaces are cached
 * in a static dictionary, while a new paint is built on every call.
 */
using System;
using System.IO;
using System.Reflection;
using SkiaSharp;
using System.Collections.Generic;

namespace IxraRel.Services
{
  internal static class MyLifeFontExtensions
  {
    /// <summary>
    /// Used for styles absent from FontData and, by file name only, when a style's own file fails
    /// to load; if this file also fails, GetFont throws FileNotFoundException.
    /// </summary>
    internal static MyLifeFontData FallbackFont = new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Red, 40);

    internal static IDictionary<MyLifeFont, MyLifeFontData> FontData = new Dictionary<MyLifeFont, MyLifeFontData>
    {
      { MyLifeFont.Headline, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.LightGrey, 16) },
      { MyLifeFont.PageNumber, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Green, 8) },
      { MyLifeFont.SectionHeaderTitle, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 16) },
      { MyLifeFont.SectionHeaderSubTitle, new MyLifeFontData("Roboto-Light.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.DonutChartTotalReadings, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 22) },
      { MyLifeFont.DonutChartTotalReadingsSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.DonutChartDescription, new MyLifeFontData("Roboto-Light.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.DonutChartAboveTarget, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Orange, 26) },
      { MyLifeFont.DonutChartAboveTargetSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Orange, 12) },
      { MyLifeFont.DonutChartWithinTarget, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Green, 26) },
      { MyLifeFont.DonutChartWithinTargetSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Green, 12) },
      { MyLifeFont.DonutChartBelowTarget, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Red, 26) },
      { MyLifeFont.DonutChartBelowTargetSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Red, 12) },
      { MyLifeFont.DonutChartBolus, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Blue, 26) },
      { MyLifeFont.DonutChartBolusSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Blue, 12) },
      { MyLifeFont.DonutChartBasal, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Purple, 26) },
      { MyLifeFont.DonutChartBasalSmall, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Purple, 12) },
      { MyLifeFont.ScatterGraphAxisLabel, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.TimeLineNote, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 5) },
      { MyLifeFont.TimeLineIndex, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 4) },
      { MyLifeFont.FooterDocumentCreationdate, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.FooterDocumentPageNumber, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 8) },
      { MyLifeFont.FooterUrl, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 10) },
      { MyLifeFont.TimeLineAxisLabel, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 7) },
      { MyLifeFont.TimeLineDataLabelBoldFont, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 7) },
      { MyLifeFont.BigTableText, new MyLifeFontData("Roboto-Light.otf", MyLifeColor.Grey, 9) },
      { MyLifeFont.SmallTableText, new MyLifeFontData("Roboto-Light.otf", MyLifeColor.Grey, 6) },
      { MyLifeFont.TimeLineDataLabelNormalFont, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 7) },
      { MyLifeFont.TimeLineDataValueNormalFont, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 7) },
      { MyLifeFont.TimeLineDataValueBoldFont, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Grey, 7) },
      { MyLifeFont.TimeLineDataValueBoldRedFont, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Red, 7) },
      { MyLifeFont.TimeLineDataValueBoldGreenFont, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Green, 7) },
      { MyLifeFont.TimeLineDataValueBoldOrangeFont, new MyLifeFontData("Roboto-Bold.otf", MyLifeColor.Orange, 7) },
      { MyLifeFont.TimeLineDataLabelAveragePaint, new MyLifeFontData("Roboto-Regular.otf", MyLifeColor.Grey, 7) }
    };

    /// <summary>
    /// Keyed by style rather than by file, so two styles that share a file each load and keep their
    /// own typeface.
    /// </summary>
    internal static IDictionary<MyLifeFont, SKTypeface> CachedFonts = new Dictionary<MyLifeFont, SKTypeface>();

    internal static SKPaint GetFont(this MyLifeFont font, string fontDirectory)
    {
      var fontData = GetFontData(font);
      SKTypeface typeFace;

      // Some of the Fonts might not exist (eg. Roboto-Light), then the fallback font is used
      if (!CachedFonts.TryGetValue(font, out typeFace))
      {
        // Reached only on the first request for a style; afterwards the cached typeface is reused
        // and the fallback check does not run again.
        typeFace = GetTypeFaceFromFile(fontData.Item1, fontDirectory);
        if (typeFace == null)
        {
          typeFace = GetTypeFaceFromFile(FallbackFont.Item1, fontDirectory);
          if (typeFace == null)
          {
            throw new FileNotFoundException($"FallbackFont {FallbackFont.Item1} not found in directory {fontDirectory}");
          }
          // Keeps the style's color and size and switches only the file name.
          fontData = new MyLifeFontData(FallbackFont.Item1, fontData.Item2, fontData.Item3);
        }
        CachedFonts.Add(font, typeFace);
      }

      // SKPaint is disposable and a new one is returned on each call, so the caller owns it; the
      // color goes through MyLifeColorExtensions.GetColor and shares its cache.
      var paint = new SKPaint()
      {
        Typeface = typeFace,
        Color = fontData.Item2.GetColor(),
        TextSize = fontData.Item3,
        SubpixelText = true
      };

      return paint;
    }

    private static MyLifeFontData GetFontData(MyLifeFont font)
    {
      MyLifeFontData fontData;
      if (!FontData.TryGetValue(font, out fontData))
      {
        fontData = FallbackFont;
      }

      return fontData;
    }

    private static SKTypeface GetTypeFaceFromFile(string fontName, string fontDirectory)
    {
      // Read font file from the embedded resources
      // ReSharper disable once AssignNullToNotNullAttribute
      try
      {
        var assembly = typeof(MyLifeFont).GetTypeInfo().Assembly;
        // The resource name is built as IxraRel.{fontDirectory}.{fontName}, so a fontDirectory of
        // Fonts and Roboto-Bold.otf give IxraRel.Fonts.Roboto-Bold.otf; fontDirectory is a segment
        // of the resource name, not a file system path.
        var stream = assembly.GetManifestResourceStream($"IxraRel.{fontDirectory}.{fontName}");
        return SKTypeface.FromStream(stream);
      }
      catch (Exception)
      {
        // Any exception while locating or decoding the resource becomes null, which GetFont
        // handles like a null typeface by moving to the fallback file.
        return null;
      }
    }
  }

  /// <summary>
  /// Item1 is the embedded font file name, Item2 the color resolved through GetColor, and Item3 the
  /// value used as the paint's TextSize.
  /// </summary>
  internal class MyLifeFontData: System.Tuple<string, MyLifeColor, float>
  {
    public MyLifeFontData(string fontFileName, MyLifeColor fontColor, float fontSize):base(fontFileName, fontColor, fontSize)
    {
    }
  }
}
