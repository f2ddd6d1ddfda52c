/*
 * Tag parsing types: value units, value kinds, and a tag's span with its hash.
 */
using UnityEngine;

namespace TMPro
{
    public enum TagUnits { Pixels = 0, FontUnits = 1, Percentage = 2 }

    public enum TagType { None = 0, NumericalValue = 1, StringValue = 2, ColorValue = 4 }

    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        public int hashCode;
    }

}
