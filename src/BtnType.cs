/// <summary>
/// Button kinds; NONE is zero, so unset fields default to it.
/// </summary>
public enum BtnType
{
    NONE,
    STATIC,
}
