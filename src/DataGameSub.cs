/*
 * Loads the GameSub table from the text asset Data/GameSub into a dictionary keyed by GameSubKey
 * and then GameSubType. Any getter triggers the load on first use. Each key's integer value
 * selects a line, and each type's integer value selects a comma-separated field on that line.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Data game sub.
/// </summary>
public class DataGameSub : Singleton<DataGameSub> {

    public const string loadPath = "Data/";

    /// <summary>
    /// 获取数据.
    /// </summary>
	public Dictionary<GameSubKey , Dictionary<GameSubType,string>> dDataObj;
    /// <summary>
    /// 获取表格内对应的值.
    /// </summary>
    /// <returns>The content.</returns>
    /// <param name="_key">Key.</param>
    public Dictionary<GameSubType, string> GetContentByKey(GameSubKey _key)
    {
        if (dDataObj == null) InitDate();
        return dDataObj[_key];
    }

    public string GetContentByKeyAndType(GameSubKey _key,GameSubType _type)
    {
        if (dDataObj == null)
            InitDate();
        return dDataObj[_key][_type];
    }

    public string[] GetContentArr(GameSubKey _key, GameSubType _type, char str)
    {
        if (dDataObj == null)
            InitDate();
        // Splits a single cell, e.g. "1|2|3" split on '|' gives three entries.
        return dDataObj[_key][_type].Split(str);
    }

	/// <summary>
	/// Initializes the date.
	/// </summary>
	public void InitDate()
	{
		// Builds a new dictionary, so calling this again discards the earlier data.
		dDataObj = new Dictionary<GameSubKey, Dictionary<GameSubType, string>>();
		string txt_Str = string.Empty;
        TextAsset ta = (TextAsset)Resources.Load(loadPath + "GameSub", typeof(TextAsset));
        txt_Str = ta.ToString(); 

        // Lines are split on '\n' only, so any '\r' stays on the last field of its row.
        string[] sTemp = txt_Str.Split('\n');
		string sTempLv;
        Dictionary<GameSubType, string> dData = null;
		foreach (GameSubKey _type in Enum.GetValues(typeof(GameSubKey)))
		{
			// The offset skips the first two lines, so key value 0 reads line index 2. A missing
			// line throws IndexOutOfRangeException.
			sTempLv = sTemp[((int)_type) + 2];
			int temp = sTempLv.Split(',').Length;
            dData = new Dictionary<GameSubType, string >();
			foreach (GameSubType i in Enum.GetValues(typeof(GameSubType)))
			{
                // The row needs at least one field more than the largest GameSubType value.
                dData.Add(i, sTempLv.Split(',')[((int)i)]);
			}

            dDataObj.Add(_type, dData);
		}
    }
}
