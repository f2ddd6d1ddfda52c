/*
 * Text overflow handling modes, numbered explicitly from 0 to 5.
 */
namespace TMPro
{
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5 }

}
