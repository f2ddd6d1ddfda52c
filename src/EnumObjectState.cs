/// <summary>
/// 状态.
/// </summary>
public enum EnumObjectState
{
    /// <summary>
    /// None is zero; the others run in order from Initial through Ready to Closing.
    /// </summary>
    None,
    Initial,
    Loading,
    Ready,
    Disabled,
    Closing,
}
