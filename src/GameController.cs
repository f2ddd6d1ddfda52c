/*
 * Holds shared sprite, prefab and font references for the game and offers helpers for touch
 * lookup, toast messages and the payment-loading overlay. Awake keeps the first instance alive
 * across scene loads as the static Instance and destroys any later copy.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GameController : MonoBehaviour {
	public static GameController Instance = null;

	public Sprite[] CandySprite;
	public Sprite[] CellSprite;
	public Sprite[] TopSprite;

	public Sprite[] BarrierSprite;

	public GameObject CandyMachine;

	//冰
	public Sprite[] IceSprite;

	//技能符文 Horizontal
	public Sprite[] Skill_H;
	//技能符文 Vertical
	public Sprite[] Skill_V;
	//技能符文 LL
	public Sprite[] Skill_L;
	//技能符文 T
	public Sprite[] Skill_T;
	//技能符文 SuperLL
	public Sprite[] Skill_SL;
	//技能符文 SuperT
	public Sprite[] Skill_ST;


	//種子技能分階段
	public Sprite[] IceSpriteSkill2;
	public Dictionary<string, Dictionary<string, string>>  dDataBuyGold;
	public bool IsEditor= false;
	public Sprite[] lNumber;
	//主要遊戲畫面
	public GameObject PlayUI;
//暫停畫面
	public GameObject PauseUI;
	public GameObject WinUI;

	//字體
	public GameObject[] lFontObj;

	//果凍
	public GameObject jellyObj;
	public	GameObject jellyMachineObj;
	//輪盤
	public GameObject wheellObj;

	public GameObject par_door_in;
	public GameObject par_door_out;

	//蛋糕陰影遮罩
	public Sprite Cake_Shadow;

	public Sprite[] MapBtnType1;
	public Sprite[] MapBtnType2;

	public Font[] LanguageFonts;
	void Awake(){

		if(Instance == null)
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
		else if(Instance != this)
		{
			Destroy(gameObject);
		}
	
	}
	void Start(){
		
	}

	/// <summary>
	/// Returns the game object of the 2D collider under the point, or null when there is none.
	/// </summary>
	public GameObject TouchChecker(Vector3 mouseposition){
		if (Physics2D.OverlapPoint (mouseposition)) {
			return Physics2D		.OverlapPoint (mouseposition).gameObject ;
		}
		return null;

	}
	public GameObject ShortMessageCanvasObj;
	public GameObject PayLoadingCanvasObj;
	public void ShowToast(string message) {
		GameObject msgObj = Instantiate (ShortMessageCanvasObj);

		ShortMessage msg = (ShortMessage) msgObj.GetComponent ("ShortMessage");
		// The message is padded with four spaces on each side.
		msg.SetText ("    "+message+"    ");


	}

	public void ShowPayLoading(){
		// The overlay object is not kept here; only the DataManager flag records that it is
		// showing.
		GameObject msgObj = Instantiate (PayLoadingCanvasObj);
		DataManager.payLoadingShow = true;
	}
	public void DestroyObj(BasePanel panel){
		DestroyObject (panel.gameObject);
	}


		
	

}
