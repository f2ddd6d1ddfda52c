/// <summary>
/// Corner variant, side (0 Left to 3 Bot), and cell position relative to empty neighbours.
/// </summary>
public enum CornerABType
{
    A ,
    B ,
}
public enum CornerDirectionType
{
    Left,//左0
    Top, //上1
    Right,//右2
    Bot, //下3
}
public enum CornerType
{
    Interior,        //内部 0  上下左右都有数据的格子
    Line,            //线格 1  上左右或下左右临界格子
    OutSide,        //外格 2  上下左右都为空的格子
}
