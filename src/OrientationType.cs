/*
 * Facing directions for skills, with NONE as the zero default.
 */
using UnityEngine;

public enum OrientationType
{
    NONE,
    Up,
    Down,
    Left,
    Right,
    None = NONE,
}
