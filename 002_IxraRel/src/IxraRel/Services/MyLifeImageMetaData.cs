/*
 * Pairs a resource file name (Item1) with its drawing rectangle (Item2).
 */
using SkiaSharp;

namespace IxraRel.Services
{
    internal class MyLifeImageMetaData : System.Tuple<string, SKRect>
    {
        public MyLifeImageMetaData(string fileName, SKRect dim) : base(fileName, dim)
        {
        }
    }
}
