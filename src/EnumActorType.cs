/*
 * Actor kinds for roles, monsters and NPCs, with None as the zero default.
 */
using UnityEngine;

public enum EnumActorType
{
    None,
    /// <summary>主角类型</summary>
    Role,
    /// <summary>怪物类型</summary>
    Monster,
    /// <summary>NPC类型</summary>
    NPC,
}
