/*
 * Plain data for one piece of the ice layer: its Ice table key, grid cell and type field.
 */
using UnityEngine;

public class IceCream
{
    public string Key;
    public Vector2 Position;//行，列
    public string Type;
}
