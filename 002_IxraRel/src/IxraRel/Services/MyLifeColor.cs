/*
 * Named palette keys that the resource service resolves to SkiaSharp colors.
 */
namespace IxraRel.Services {
    public enum MyLifeColor {
        Green,
        Orange,
        Red,
        Blue,
        Purple,
        Yellow,
        LightGrey,
        Grey,
        White,
        GridGrey,
        GridWhite
    }
}
