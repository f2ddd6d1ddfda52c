/// <summary>
/// 1 横向4消
/// 2 竖向4消
/// 3 爆炸魔术
/// </summary>
public enum CreateSkillType
{
    /// <summary>
    /// NONE is -1, below every skill number; no member takes 5 or 6.
    /// </summary>
    NONE = -1,
    H_SKILL = 1,    // 横向4消  爆炸
    V_SKILL = 2,    // 竖向4消  爆炸
    L_SKILL = 3,    // L型5消   魔术
    T_SKILL = 4,    // T型5消   魔术

    C_SKILL = 7,    //5消中连线 爆炸卡牌
}
