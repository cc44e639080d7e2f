/*
 * Loads report images from resources embedded in the assembly that defines MyLifeImage, and caches
 * them per MyLifeImage in a static dictionary shared by every caller. GetImage looks the image up
 * in the Images table and picks the SVG or bitmap loader by the file name's ending. Each loader
 * falls back to a fixed fallback file when the requested one cannot be read, and throws only when
 * the fallback is missing too. The result holds a bitmap or an SVG, or both for images absent from
 * the table, plus the drawing rectangle from the metadata actually used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using SkiaSharp;
using SkiaSharp.Extended.Svg;

namespace IxraRel.Services
{
    internal static class MyLifeImageExtensions
    {
        /// <summary>
        /// Used when a named file cannot be loaded; its 100 by 100 rectangle then replaces the
        /// requested image's rectangle.
        /// </summary>
        internal static MyLifeImageMetaData FallbackImageSvg = new MyLifeImageMetaData("FallbackImage.svg", new SKRect(0, 0, 100, 100));
        internal static MyLifeImageMetaData FallbackImageBitmap = new MyLifeImageMetaData("FallbackImage.jpg", new SKRect(0, 0, 100, 100));
        
        /// <summary>
        /// Maps each image to its resource file and the rectangle it is drawn with; names ending in
        /// svg go through the SVG loader, all others through the bitmap loader.
        /// </summary>
        internal static IDictionary<MyLifeImage, MyLifeImageMetaData> Images = new Dictionary<MyLifeImage, MyLifeImageMetaData>
        {
            { MyLifeImage.Logo, new MyLifeImageMetaData("LOG_MY_DC.svg", new SKRect(10, 10, 50, 50)) },
            { MyLifeImage.TimelineBgLabel, new MyLifeImageMetaData("dataEntry_bg_gruen.png", new SKRect(0, 0, 6.5f, 9f)) },
            { MyLifeImage.TimelineBolusLabel, new MyLifeImageMetaData("dataEntry_bolusPump.png", new SKRect(0, 0, 4.75f, 9.5f)) },
            { MyLifeImage.TimelineCarbsLabel, new MyLifeImageMetaData("dataEntry_carbs.png", new SKRect(0, 0, 7f, 9.5f)) },
            { MyLifeImage.TimelineExerciseLabel, new MyLifeImageMetaData("dataEntry_exercise.png", new SKRect(0, 0, 10.1f, 9.5f)) },
            { MyLifeImage.TimelineMarkerLabel, new MyLifeImageMetaData("dataEntry_marker_enabled.png", new SKRect(0, 0, 10f, 10f)) },
            { MyLifeImage.TimelineNotesLabel, new MyLifeImageMetaData("dataEntry_notes.png", new SKRect(0, 0, 6.85f, 7f)) },
            { MyLifeImage.TimelineBasalLabel, new MyLifeImageMetaData("lastValues_basalPump.png", new SKRect(0, 0, 9.1f, 8f)) },
            { MyLifeImage.TimelineBasalPenLabel, new MyLifeImageMetaData("dataEntry_basal@2x.png", new SKRect(0, 0, 4, 12.5f)) },
            { MyLifeImage.MarkerPostMeal, new MyLifeImageMetaData("Mylife-82.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerMissedMeal, new MyLifeImageMetaData("Mylife-83.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerPreBedtime, new MyLifeImageMetaData("Mylife-84.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerExercise, new MyLifeImageMetaData("Mylife-85.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerSickness, new MyLifeImageMetaData("Mylife-86.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerSpecialEvent, new MyLifeImageMetaData("Mylife-87.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerMissedBolus, new MyLifeImageMetaData("Mylife-88.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerKetones, new MyLifeImageMetaData("Mylife-89.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerStress, new MyLifeImageMetaData("Mylife-90.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerMenstruation, new MyLifeImageMetaData("Mylife-91.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerAlcohol, new MyLifeImageMetaData("Mylife-92.svg", new SKRect(0, 0, 12, 12)) },
            { MyLifeImage.MarkerPremeal, new MyLifeImageMetaData("Mylife-93.svg", new SKRect(0, 0, 12, 12)) }
        };
        
        /// <summary>
        /// Filled by the loaders and GetImage; once an image is stored, later calls return it
        /// without reading the resources again.
        /// </summary>
        internal static IDictionary<MyLifeImage, MyLifeImageData> CachedImages = new Dictionary<MyLifeImage, MyLifeImageData>();
        
        internal static MyLifeImageData GetImage(this MyLifeImage image, string imageDirectory)
        {
            MyLifeImageData data;
            if (!CachedImages.TryGetValue(image, out data))
            {
                var metaData = GetImageData(image);
                if (metaData != null)
                {
                    // The ending is matched case-sensitively, so only a lowercase svg ending
                    // selects the SVG path.
                    if (metaData.Item1.EndsWith("svg"))
                    {
                        data = LoadSvgFileOrFallback(metaData, image, imageDirectory);
                    }
                    else
                    {
                        data = LoadBitmapOrFallback(metaData, image, imageDirectory);
                    }
                }
                else
                {
                    // Images missing from the table get both fallbacks, so callers can draw
                    // whichever kind they use; the bitmap's rectangle is kept.
                    var svgData = LoadSvgFileOrFallback(FallbackImageSvg, image, imageDirectory);
                    var bitmapData = LoadBitmapOrFallback(FallbackImageBitmap, image, imageDirectory);
                    data = new MyLifeImageData() { Image = bitmapData.Image, SvgImage = svgData.SvgImage, ImageSize = bitmapData.ImageSize };
                    // Overwrites the single-kind entries that the two loader calls just cached,
                    // leaving the combined data.
                    CachedImages[image] = data;
                }
            }
            return data;
        }

        private static MyLifeImageData LoadBitmapOrFallback(MyLifeImageMetaData metaData, MyLifeImage image, string imageDirectory)
        {
            var bitmap = GetBitmapFromFile(metaData.Item1, imageDirectory);
            if (bitmap == null)
            {
                // Swap to the fallback metadata so the stored rectangle matches the image actually
                // loaded.
                metaData = FallbackImageBitmap;
                bitmap = GetBitmapFromFile(FallbackImageBitmap.Item1, imageDirectory);
                if (bitmap == null)
                {
                    // There is no further fallback, so a missing fallback resource ends the call
                    // with an exception and nothing is cached.
                    throw new FileNotFoundException($"FallbackImage not found: {FallbackImageBitmap.Item1} in directory {imageDirectory}");
                }
            }
            var data = new MyLifeImageData { Image = bitmap, ImageSize = metaData.Item2 };
            // Cached even when the fallback was used, so a failed file is not retried on later
            // calls.
            CachedImages[image] = data;
            return data;
        }

        /// <summary>
        /// Same fallback and caching rules as the bitmap loader, applied to SVG resources.
        /// </summary>
        private static MyLifeImageData LoadSvgFileOrFallback(MyLifeImageMetaData metaData, MyLifeImage image, string imageDirectory)
        {
            var svgImage = GetsvgFromFile(metaData.Item1, imageDirectory);
            if (svgImage == null)
            {
                metaData = FallbackImageSvg;
                svgImage = GetsvgFromFile(metaData.Item1, imageDirectory);
                if (svgImage == null)
                {
                    throw new FileNotFoundException($"FallbackImage not found: {FallbackImageSvg.Item1} in directory {imageDirectory}");
                }
            }

            var data = new MyLifeImageData { SvgImage = svgImage, ImageSize = metaData.Item2 };
            CachedImages[image] = data;
            return data;
        }

        private static SKBitmap GetBitmapFromFile(string fileName, string imageDirectory)
        {
            var thisAssembly = typeof(MyLifeImage).GetTypeInfo().Assembly;
            try
            {
                // Resource names are built as IxraRel.{folder}.{file}, e.g. Resources and
                // LOG_MY_DC.svg give IxraRel.Resources.LOG_MY_DC.svg.
                using (var stream = thisAssembly.GetManifestResourceStream($"IxraRel.{imageDirectory}.{fileName}"))
                    return SKBitmap.Decode(stream);
            }
            catch (Exception e)
            {
                // Any exception becomes null, which the caller treats as an unreadable file and
                // answers with the fallback.
                return null;
            }
        }

        private static SKSvg GetsvgFromFile(string fileName, string imageDirectory)
        {
            var SvgImage = new SKSvg();
            var thisAssembly = typeof(MyLifeImage).GetTypeInfo().Assembly;

            try { 
            var settings = new XmlReaderSettings();
            // Skips DTD declarations instead of letting the reader throw on them, so SVG files
            // with a DOCTYPE still load.
            settings.DtdProcessing = DtdProcessing.Ignore;

            using (var stream = thisAssembly.GetManifestResourceStream($"IxraRel.{imageDirectory}.{fileName}"))
            using (var reader = XmlReader.Create(stream, settings))
            {
                SvgImage.Load(reader);
                return SvgImage;
            }

            } catch (Exception e)
            {
                // A missing resource or malformed SVG ends here as null, which triggers the
                // fallback.
                return null;
            }
        }

        private static MyLifeImageMetaData GetImageData(MyLifeImage image)
        {
            MyLifeImageMetaData data;
            // Returns null for images not in the table, which sends GetImage to its
            // combined-fallback branch.
            if (!Images.TryGetValue(image, out data))
            {
                return null;
            }
            return data;
        }
    }
}
