/// <summary>
/// Elimination animation styles; None is zero, so it is the default for unset fields.
/// </summary>
public enum AnimationStyle
{
    None,
    CandyCrash,//糖果消除
    CookieJam,//饼干消除
    JuiceJam,//单独可以加分
}
