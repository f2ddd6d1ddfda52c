/*
 * Data of one top-layer piece, kept as a component beside its TopObj so that
 * GameLogic.removeObj can read it with GetComponent<Top>(): the GameTop key, the grid cell, and
 * the index and transfer fields of the level's "key#index#transfer#" entry.
 */
using UnityEngine;

public class Top : MonoBehaviour
{
    public string Key;
    public Vector2 Position;//行，列
    public int Index;
    public string Transfer;
}
