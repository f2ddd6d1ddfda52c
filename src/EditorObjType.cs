/*
 * Level editor selection modes and the board layer each edited object occupies.
 */
using UnityEngine;

public enum EditorLevelTypeObjType
{
    NONE,
    SELECT,

}
public enum EditorObjType
{
    NONE,
    SUB,
    ICE,
    TRANSFER,
    TRANSFER2,//手雷
    OBJ,   //宝石 障碍 物
    TOP,   //上层物体
    BARRIER, //障碍物
    SKILL,   //技能卡
    OBJDROP,
}
