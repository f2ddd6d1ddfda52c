/*
 * Supported display languages; Simplified_Chinese is pinned at 0 and the rest follow in order.
 */
using UnityEngine;

public enum LanguageType
{
    Simplified_Chinese = 0, //简体
    SimplifiedChinese = Simplified_Chinese,
    English,                //英文
    Traditional_Chinese,    //繁体
    Korean,                 //韩语
    Russian,                //俄语
    Japanese,               //日语
    abl,                    //泰语
}
