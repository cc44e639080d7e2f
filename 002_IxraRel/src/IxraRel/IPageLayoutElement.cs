/*
 * Position and size of one page block, convertible to a SkiaSharp rectangle for drawing.
 */
using SkiaSharp;

namespace IxraRel {
    public interface IPageLayoutElement {
        int Height { get; set; }
        int Width { get; set; }
        int X { get; set; }
        int Y { get; set; }

        SKRect AsSkRect();
    }
}
