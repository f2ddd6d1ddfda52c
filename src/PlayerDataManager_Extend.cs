/*
 * Serializable containers pairing each level name with an MD5 string, used as level check data.
 */
using UnityEngine;

/// <summary>
/// 关卡校验数据
/// </summary>
[System.Serializable]
public class LevelMD5
{
    public LevelMD5Entry[] level;
}

[System.Serializable]
public class LevelMD5Entry
{
    public string LevelName;
    public string MD5;
}
