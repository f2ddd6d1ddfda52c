/// <summary>
/// Keys for game sub-objects; X is zero, the default value.
/// </summary>
public enum GameSubKey {
    X,
    W,
    E,
    N,  //Next 表示与父节点同一个位置
    K   //kai 表示 开启
}
