/*
 * Nine values, each pairing a vertical with a horizontal position.
 */
namespace Shared
{
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
