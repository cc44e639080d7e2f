// Stand-in for SkiaSharp.Extended.Svg.SKSvg (package not served): loads the SVG with Svg.Skia and keeps its picture.
using System.IO;
using System.Xml;
using SkiaSharp;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        private readonly global::Svg.Skia.SKSvg moSvg = new global::Svg.Skia.SKSvg();

        public SKPicture Picture { get; private set; }

        public SKPicture Load(XmlReader poReader)
        {
            Picture = moSvg.Load(poReader) ?? throw new InvalidDataException("the SVG could not be read");
            return Picture;
        }
    }
}
