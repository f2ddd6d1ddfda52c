/*
 * Whether mask offsets are given as percentages or pixels.
 */
namespace TMPro
{
    public enum MaskingOffsetMode { Percentage, Pixel }
}
