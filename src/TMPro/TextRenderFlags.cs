/*
 * Text render flags: render, skip rendering, or only measure the preferred size.
 */
using UnityEngine;


namespace TMPro
{
    public enum TextRenderFlags { Render = 0, DontRender = 1, GetPreferredSizes = 2 }
}
