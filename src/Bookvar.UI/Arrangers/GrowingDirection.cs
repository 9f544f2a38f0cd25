/*
 * Names the growth directions Left and Right; Unset, as the zero value, is the default.
 */
namespace Bookvar.UI.Arrangers
{
    public enum GrowingDirection
    {
        Unset,
        Left,
        Right,
    }
}
