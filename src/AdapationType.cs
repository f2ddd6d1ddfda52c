/// <summary>
/// Board column adaptation modes: columns are either added or fixed in count, and anchored left or
/// centre.
/// </summary>
public enum AdapationType
{
    ModifyColumns,//按列添加 左边列
    ModifyColumnsCenter,//按列添加 中间列
    FixedColumns,//固定列数 左边列
    FixedColumnsCenter,//固定列数 中间列	
}
