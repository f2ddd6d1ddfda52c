/// <summary>
/// 宝石状态
/// </summary>
public enum CandyState
{
    /// <summary>
    /// NONE is zero, the value any unset candy state field holds.
    /// </summary>
    NONE,//空
    MOVE,//移动
    MOVING,//移动中
    MOVEEND,//移动结束
    DROP,//下落
    CHANGE,
    REMOVE,//删除
    REMOVING,
    REMOVEEND,
    WAIT,//待替换
    WAITREMOVE,//待删除
    NORMAL = NONE,
}
