/// <summary>
/// 移动方向
/// </summary>
public enum MoveType
{
    /// <summary>
    /// NONE is zero, so an unset move has no direction.
    /// </summary>
    NONE,
    UP,
    DOWN,
    lEFT,
    RIGHT,
}
