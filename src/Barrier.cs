/*
 * Plain data for one obstacle: its table key, grid cell and sprite type.
 */
using UnityEngine;

public class Barrier
{
    public string Key;
    public Vector2 Position;//行，列
    public int Type;
}
