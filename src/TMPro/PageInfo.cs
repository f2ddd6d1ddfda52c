/*
 * Text layout records: a page's character range and vertical metrics, a sprite's indices, and an
 * element kind.
 */
using UnityEngine;

namespace TMPro
{
    public struct TMP_PageInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }



    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }



    public enum TMP_TextElementType { Character, Sprite }
}
