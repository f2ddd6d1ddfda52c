/// <summary>
/// 游戏物体的类型
/// </summary>
public enum GameSubType {
    /// <summary>
    /// Each member names one property of a game object; key is value zero and the default.
    /// </summary>
    key,//代表的宝石类型
    name,
    resType,
    iseffect,//点击是否有特效
    nextlevel,//关卡信息
    isnull,//关卡空地类型('n'为空值 p为凹陷 w为水渠)
    ismovedown,//是否移动到凹陷处
    function,//障碍功能类型
    specialtype,//需要加随机数的宝石附带特效
    special,//特效集合
    specialfly,//加随机数的宝石
}
