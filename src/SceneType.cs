/*
 * Top-level scenes in order: Main, Map, then Game, with Main as zero.
 */
using UnityEngine;

public enum SceneType
{
    Main,
    Map,
    Game,
}
