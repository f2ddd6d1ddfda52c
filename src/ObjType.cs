/// <summary>
/// Board object layers: candy, barrier, top layer and ice, with NONE as zero.
/// </summary>
public enum ObjType
{
    NONE,
    CANDY,   //宝石
    BARRIER, //障碍物
    TOP,    //上层物体
    ICE,
}
