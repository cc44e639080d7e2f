/*
 * Holds an element's integer position and size, and converts it to a SkiaSharp rectangle for
 * drawing.
 */
using SkiaSharp;

namespace IxraRel
{
    public class PageLayoutElement : IPageLayoutElement
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int X { get; set; }
        public int Y { get; set; }

        /// <summary>
        /// Turns width and height into right and bottom edges, e.g. X 34, Y 23, width 529, height
        /// 48 give (34, 23, 563, 71).
        /// </summary>
        public SKRect AsSkRect()
        {
            return new SKRect(X, Y, X + Width, Y + Height);
        }
    }
}
