/*
 * Plain data for one conveyor tile: its table key and grid cell.
 */
using UnityEngine;

public class Belt
{
    public string Key;
    public Vector2 Position;//行，列
}
