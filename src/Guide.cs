/*
 * Runs a level's tutorial as numbered steps read from a JSON resource named after the level index.
 * StartGuide creates the guide UI and starts NextGuide, which ActionNext also calls. Each
 * NextGuide call undoes the previous step's highlights, loads the current step with InitData and
 * waits for drops and removals to finish. It then shows the speech text, button, highlighted
 * candies and any special UI. When InitData runs past the last step it sets the step to 100, and
 * NextGuide then closes the guide.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class Guide : MonoBehaviour {
	
	public  static Guide action;
	
	//--引導UIObj
	public GameObject GuideUIObj;
	GameObject _GuideUI;
	//--引導互動OBJ
	public GameObject GuideParent;

	//引導顏色區分
	public int isguideCandyContr;
	//按鈕文字
	private string BtnText;
	//說話文字
	private string sText;
	//說話文字座標X
	private int sTextX;
	//說話文字座標Y
	private int sTextY;



	private string SpecialUI;

	public bool ClickPanda;


	public GuideUI GuideUIScript;

	//--是否開啟引領
	public bool isOpenGuide ;



	public string[,] GuideObj;

	/// <summary>
	/// Current step number: it is 1 when the first step loads and goes up after each load.
	/// </summary>
	int iSetp;

	private bool _PANDASKILL;
	public bool GET_PANDASKILL()
	{
		return _PANDASKILL;
	}
	public void SET_PANDASKILL()
	{
		_PANDASKILL = true;
	}
	void Start () {
		isOpenGuide = false;
		action = this;
	}

	public void InitData()
	{
		string data = string.Empty;
		string sFileName = "lv" + Singleton<LevelManager>.Instance.iLevelIndex;
		TextAsset ta = (TextAsset)Resources.Load("Data/guide/"+sFileName, typeof(TextAsset));
		data = ta.ToString();

		JsonData doc = JsonMapper.ToObject(data);

		string setp = string.Empty;

		int count = int.Parse( doc["guideListCount"].ToString());


		// Past the last step, 100 marks the end. With guideListCount 3, step 4 becomes 100, and
		// NextGuide raises it to 101 and calls CloseGuide.
		if (iSetp > count) {

			this.iSetp = 100;
			return ;
 		}


		setp = "Setp"+this.iSetp;
		BtnText =  doc["guideList"][setp]["BtnText"].ToString();
		sText = doc["guideList"][setp]["sText"].ToString();
		sTextX = int.Parse( doc["guideList"][setp]["sTextPosX"].ToString());
		sTextY = int.Parse(doc["guideList"][setp]["sTextPosY"].ToString());
		SpecialUI = doc["guideList"][setp]["SpecialUI"].ToString();
		isguideCandyContr = int.Parse( doc["guideList"][setp]["isguideCandyContr"].ToString());
		GuideObj =null;
		// GuideObj stays null when the step highlights no candies.
		if (doc["guideList"][setp]["guideCandy"]!=null && doc["guideList"][setp]["guideCandy"].Count >=1)
		{

			GuideObj = new string[Singleton<LevelManager>.Instance.GribVisibleSize.height, Singleton<LevelManager>.Instance.GribVisibleSize.width];
			for (int i=0; i<Singleton<LevelManager>.Instance.GribVisibleSize.height; i++) {
 
				for (int t = 0; t < Singleton<LevelManager>.Instance.GribVisibleSize.width; t++) {
		
					// JSON rows are stored in reverse: with a visible height of 9, JSON row 0 goes
					// to index 8 and row 8 goes to index 0.
					GuideObj[Singleton<LevelManager>.Instance.GribVisibleSize.height-i-1,t] = doc["guideList"][setp]["guideCandy"][i][t].ToString();

				}
			}
		}



	}
	public void StartGuide()
	{

		isOpenGuide = true;
		// Reminders stay off while the guide is open; CloseGuide switches them back on.
		Singleton<DataManager>.Instance.bRemindSwitch = false;

		_GuideUI = Instantiate (GuideUIObj);
		_GuideUI.transform.SetParent (transform,false);

		// NextGuide yields before anything else, so setting the step to 1 after starting it still
		// makes the first load read Setp1.
		StartCoroutine (NextGuide ());
		

		this.iSetp = 1;
	}

	public void ActionNext(){
		StartCoroutine (this.NextGuide ());
	}

	public IEnumerator NextGuide(){

		 yield return new WaitForSeconds(0.000001f);


		 GuideUI.action.bClickBtn = true;

		 GuideParent.SetActive (false);
		CandySpawner.spawn.GuideRestoreSprite ();
	
		 bool isLoadOk =true;
		 int ibCount=0;
		 // Waits until the guide UI object exists, then caches its GuideUI script and hides its
		 // parts.
		 while (isLoadOk)
		 {
		 yield return new WaitForSeconds(0.000001f);
			if (_GuideUI) {
				GuideUIScript = _GuideUI.GetComponent<GuideUI> ();
				GuideUIScript.Inithide ();
				isLoadOk = false;
			}
			if (ibCount > 10) 
			{
				isLoadOk = false;
			}
		 }


			if (SpecialUI != string.Empty) {
				if (SpecialUI == "TASK")  
				{ 
					// The restore is wrapped in a try block so that a level without this element
					// does not stop the coroutine.
					try 
					{
						PassLevel.action.lSprite_cow[0].BubbleScript.GuideRestoreSprite();
					} 
					catch (System.Exception) 
					{
					}
				}
				if (SpecialUI == "TASKCOUNT") {GamePanelUI.action.GuideRestoreSprite();}
				if (SpecialUI == "PANDASKILL") {GamePanelUI.action.GuideRestoreSpritePanda();}
				if (SpecialUI == "WOLFUI") {WolfUI.action.GuideRestoreSprite(); }
			}

			this.InitData ();

		Singleton<DataManager>.Instance.GAEvent("Tutorial:Tutorial_"+DataManager.iSelectNowLv+":Setp_"+this.iSetp);
		this.iSetp++;
		

		if (this.iSetp >= 100) {
				this.CloseGuide ();
		} else {

		   bool bWhileBreak = true;
		   int ibWhileBreakCount = 0;
		   // Lets drops, spawns and removals run every 0.1 s until PassLevel reports that skills
		   // can be used. If this takes more than five passes, an extra 0.5 s is waited.
		   while (bWhileBreak) {
			DropController.Controlle._DropAndSpawn();

			RemoveControlle.Controlle._CheckRemove ();

			bool isuseskill = PassLevel.action.isCanUseSkill (true);
				if (isuseskill) {
					yield return new WaitForSeconds (0.1f);
					break;
				}
			
		   	yield return new WaitForSeconds(0.1f);
			ibWhileBreakCount++;
			}
			if (ibWhileBreakCount > 5) {
				yield return new WaitForSeconds(0.5f);
			}
			GuideUIScript.ShowBgMask ();
		    
			//--秀出
		
			//常態性
			bool bBtn = false;
			if (BtnText != string.Empty) {
				bBtn = true;
			}
			if (sText != string.Empty) {
				//設置背景
				
				GuideUIScript.ShowGuideObjText (sText,false, bBtn);

				//設置座標
				GuideUIScript.SetGuideTextLocalPost(new Vector3(sTextX+100.0f, sTextY, 0.0f));
			}

			if (isguideCandyContr == 1) {
				
				GuideParent.SetActive(true);
				GuideUIScript.moveCandyLoop();
			}

			if (BtnText != string.Empty) {
				GuideUIScript.ShowGuideBtnText(BtnText , false);
			}

			if (GuideObj != null && isguideCandyContr == 1) {
				
				
				CandySpawner.spawn.GuideEnhanceSprite();
			} 

			// Candies are highlighted at once when the step has the player move them, and
			// otherwise only after this 0.5 s pause.
			yield return new WaitForSeconds (0.5f);
			if (GuideObj != null && isguideCandyContr != 1) {

				
				CandySpawner.spawn.GuideEnhanceSprite();
			} 


			//特殊
			if (SpecialUI != string.Empty) {
				if (SpecialUI == "TASK") {
					if (PassLevel.action.lSprite_cow.Count > 0) {
						if (PassLevel.action.lSprite_cow != null)
							PassLevel.action.lSprite_cow [0].BubbleScript.GuideEnhanceSprite ();
					} else if (PassLevel.action.Sprite_boss != null) {
						PassLevel.action.Sprite_boss.BubbleScript.GuideEnhanceSprite ();
					}

				} else if (SpecialUI == "TASKCOUNT") {
					GamePanelUI.action.GuideEnhanceSprite ();
				}else if (SpecialUI == "PANDASKILL") {
					// Readies the panda skill at full charge and sets the flag that GET_PANDASKILL
					// reports.
					ClickPanda = true;
					pandaSkill.action.skillReady = true;
					pandaSkill.action.UpdateFillAmout(1);
					pandaSkill.action.ShowPanda();
					pandaSkill.action.skillReady = true;

					_PANDASKILL = true;
					GamePanelUI.action.GuideEnhanceSpritePanda ();
				}else if(SpecialUI == "WOLFUI"){
					WolfUI.action.GuideEnhanceSprite();
				}
			}
			
	}
		
		
	}

	public void CloseGuide()
	{
		isOpenGuide = false;
		Singleton<DataManager>.Instance.bRemindSwitch = true;
		Destroy (_GuideUI);

		if (_PANDASKILL) {
			
			_PANDASKILL = false;
		}

	}

	void Update () {
		
	}

}
