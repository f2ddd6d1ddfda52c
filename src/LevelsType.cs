/*
 * Level variants: common candy, tiger, wolf and floor tile, with NONE as zero.
 */
using UnityEngine;

public enum LevelsType
{
    NONE,
    COMMON,      //普通糖果消除
    TIGER,      //老虎
    WOLF,      //狼
    DIBAN,      //地板砖
}
