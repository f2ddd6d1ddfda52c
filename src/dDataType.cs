/// <summary>
/// dDataGameObj 宝石
/// dDataGameBarrier 障碍
/// dDataIce 坚冰
/// dDataGameTop 顶层
/// </summary>
public enum dDataType
{
    /// <summary>
    /// Values run from 0 to 3, from gem to top-layer object.
    /// </summary>
    dDataGameObj,       //宝石
    dDataGameBarrier,   //障碍物
    dDataIce,           //坚冰
    dDataGameTop,        //顶层物体
}
