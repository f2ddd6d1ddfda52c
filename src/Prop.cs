/// <summary>
/// Reward ids shown by BaseUIAnimation.ShowProp for the China sale packs.
/// </summary>
public enum Prop
{
    spoon = 1,          //铲子
    color = 8,          //斧头
    accelerator = 13,   //菜刀
    gold = 15,          //金币
}
