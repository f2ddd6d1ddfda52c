/*
 * Plain data for one candy on the board: its key, row and column, colour, state object, skill and
 * many per-move flags. It has no behaviour of its own; the board logic reads and sets these
 * fields.
 */
using UnityEngine;
public class Candy
{
    public string Key;
    public Vector2 Position;//行，列
    public string Effect;
    public bool bshuffle;
    public int CandyType;//代表了colour， 0: red, 1:green, 2:blue ...
    public CandyState State;//Candy的状态，有Remove,Drop,Normal，是接口ICandyState的状态模式类型
    public SkillType skillType;
    public bool isCheck;
    public bool isProtect;

    /// <summary>
    /// These three start true, so a new candy can play its end animation, be moved by touch and use
    /// its skill until code clears them.
    /// </summary>
    public bool PlayMoveEndAnim = true;
    public bool isCanTouchMove = true;
    public bool isUseSkill = true;
    public int index;
    public bool isShake;//用于stats级联表现，移动动画时，添加一抖动效果
    public float RemoveIndex;

    public bool isRemoveMove = false;
    public bool bCandyOrientation;

    public SkillType nowSkillType;
    public bool isSelect;


    public bool isSkillRemove = false;
    public bool isSkillRemoveC = false;

    public bool bmergeScore;
    public int imergeScore;
    public bool isPostMergeCandy;
    public float Destroy_Drop_Time;
    public int iDropCount;
    public bool binclinedDrop;

    public bool isChangeC;
    public bool isSelectC;
    public bool isChangToSkillByC;
    public bool islaying;
}
