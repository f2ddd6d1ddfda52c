/// <summary>
/// Board states; WAITREMOVE marks the match check after a swap.
/// </summary>
public enum GameState
{
    NONE,
    WAITREMOVE,    //调换宝石后删除计算
    GS_NORAMAL = NONE,
}
