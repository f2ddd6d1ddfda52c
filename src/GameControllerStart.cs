/*
 * Runs one-time startup setup when the first instance wakes: frame rate, static data, object pool,
 * scene and user info, power time and the language font. A later instance returns from Awake
 * without doing setup and without being destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using TMPro;
public class GameControllerStart : MonoBehaviour {
	public TMP_FontAsset[] lLanguage; 

	public static GameControllerStart Instance = null;
	void Awake(){

		if(Instance)
		{
			return ;
		}
		else 
		{
			Instance = this;
		}

		Application.targetFrameRate = 60;

		Singleton<DataManager>.Instance.LocalStaticLoadData ();
		//物件池
		this.InitObjPool ();
		//場景資訊
		Singleton<SceneManager>.Instance.InitSceneInfo ();

		//使用者資訊初始化
		Singleton<UserManager>.Instance.InitUserBasicInfo();

		Singleton<DataManager>.Instance.LoadPowerTime ();

		int id =(int)DataManager.LanguageTp;
		// The current language value is used as an index into lLanguage, so the array order must
		// follow that enum.
		TMP_FontAsset font = lLanguage[id];
		Singleton<DataManager>.Instance.LoadLanguage(font);


	}

	IEnumerator ChangeIE(){
		yield return new WaitForSeconds (0.01f);

	}

	public void WLog(string str){
		StartCoroutine (WLog_ (str));
	}
	/// <summary>
	/// After an initial second, checks once a second until the loading-scene UI exists, then passes
	/// it the text.
	/// </summary>
	IEnumerator WLog_(string str){

		yield return new WaitForSeconds(1);
		while (true) {
			yield return new WaitForSeconds(1);
			if(LoadingSceneUI.action){
				LoadingSceneUI.action.Wlog(str);
				break;
			}
		}
		
	}
	public void InitObjPool()
	{
		Hashtable ht = new Hashtable();
		ht.Add ("time", 0.1f);
		ht.Add ("islocal", true);
		ht.Add ("position", new Vector3(0,0,0));
		ht.Add ("oncomplete", "AnimationEnd");
		ht.Add ("EaseType", "linear");
		// Moves this object to its local origin over 0.1 s and then calls AnimationEnd on it.
		iTween.MoveTo (gameObject, ht);

		

	}
	void Start(){

	}

	public GameObject TouchChecker(Vector3 mouseposition){
		if (Physics2D.OverlapPoint (mouseposition)) {
			return Physics2D		.OverlapPoint (mouseposition).gameObject ;
		}
		return null;

	}


}
