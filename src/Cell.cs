/*
 * Plain data for one board cell: its GameSub key, grid cell, colour and origin fields from the
 * level's sub layer.
 */
using UnityEngine;

public class Cell
{
    public string Key;
    public Vector2 Position;//行，列
    public string Color;
    public string Origin;
}
