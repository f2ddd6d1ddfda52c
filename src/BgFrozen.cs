/*
 * Sets the frozen tile's caption once in Start to the localized PANDASKILLREMARK text, using
 * LanguageColor[0] and the Public text group.
 */
using UnityEngine;
using UnityEngine.UI;
public class BgFrozen : MonoBehaviour 
{
	public Text PANDASKILLREMARK;

	// Use this for initialization
	void Start () 
	{
		Singleton<DataManager>.Instance.SetLanguageFont(PANDASKILLREMARK,Singleton<DataManager>.Instance.LanguageColor[0],Singleton<DataManager>.Instance.LanguageColor[0],0.0f,"PANDASKILLREMARK","Public");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
