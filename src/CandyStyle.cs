/// <summary>
/// 宝石风格
/// 单机 并行
/// </summary>
public enum CandyStyle
{
    /// <summary>
    /// Hard is zero, so an unset style field reads as Hard.
    /// </summary>
    Hard,
    Soft,
    Normal = Hard,
}
