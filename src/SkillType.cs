/// <summary>
/// Special skill kinds a match can produce, from row and column clears to L, T and five-link
/// shapes; NONE is zero.
/// </summary>
public enum SkillType
{
    NONE,
    F_SKILL,        //超级刷新
    H_SKILL,        //横向4消
    V_SKILL,        //竖向4消
    CROSS_SKILL,    //OxO结构成4消
    RANDOM_C_H_V_SKILL, //鸟三角
    METER_SKILL,    //游戏室肉块
    H3_SKILL,   //横向3消爆炸 b大爷2
    V3_SKILL,   //竖向3消爆炸
    L_SKILL,    //L型5消
    T_SKILL,    //T型5消
    CROSS_H3_SKILL, //横+对角连线
    T_C_SKILL,      //T型5穿5连线
    L_C_SKILL,      //工程5消 L型5穿5连线 

    X_5_SKILL,      //直线5消

    C_5_SKILL,      //5连线
    C_C_SKILL,      //5穿5连线
    C_SKILL,    //4+3消
    NO_SKILL = NONE,
}
