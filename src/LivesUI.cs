/*
 * Builds the send-lives panel from the player's incoming app requests and sends lives to the
 * friends the player ticks. Start publishes the instance through action and calls
 * InitFaceBookSent, which fetches the requests asynchronously. It keeps one row per sender that
 * asked for a life and records each row and request in LiveListObj and FaceBookAskList. Sending
 * reads those lists, skips friends already sent to today, and calls FB.AppRequest. Its callback
 * deletes the handled requests and stamps each friend's send date. UpdatePosition and DelAPPQuest
 * need the lists filled first, so the Graph reply must have arrived before they run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Facebook.Unity;
using LitJson;


public class LivesUI : BaseUI {


	public Text LivesTitle;
	public Text LivesTitleS;
	public Text LivesSelect;
	public Text LivesBtn;
	public GameObject Sendbtn;
	public GameObject Closebtn;

	public GameObject LLive;
	public GameObject LiveParent;

	/// <summary>
	/// One row per distinct sender, in the order they arrived; read when sending and by SelectAll.
	/// </summary>
	private List<GameObject> LiveListObj;
	/// <summary>
	/// Tracks the state SelectAll last applied; it starts true, so the first call unticks every
	/// row.
	/// </summary>
	private bool bSelect=true;

	public GameObject SelectImg;

	public static LivesUI action;

	/// <summary>
	/// Parallel to LiveListObj: the first request kept for each sender, used to map a friend id
	/// back to its request id.
	/// </summary>
	private List<FaceBookMessage> FaceBookAskList;
	
	/// <summary>
	/// Rows currently shown; drives how much the scroll content shrinks as rows are removed.
	/// </summary>
	private int iNowCount=0;


	public override EnumUIType GetUIType() 
	{
		return EnumUIType.LivesUI;
	}
	


	public void InitLanguageFont()
	{

		Singleton<DataManager>.Instance.SetLanguageFont (LivesSelect, Singleton<DataManager>.Instance.LanguageColor [3], Singleton<DataManager>.Instance.LanguageColor [3], 0f ,"LivesSelect","Public");
		Singleton<DataManager>.Instance.SetLanguageFont (LivesBtn, Singleton<DataManager>.Instance.LanguageColor [3], Singleton<DataManager>.Instance.LanguageColor [3], 0f ,"LivesSendBtn","Public");
	}

	
	private IEnumerator Call_CloseLivesUI(float time)
	{
		//動畫執行完再碰觸
		yield return new WaitForSeconds (time);
		CloseUI(false);
	}



	public void CloseLivesUI()
	{
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton (Closebtn.gameObject);
		StartCoroutine (Call_CloseLivesUI (DataManager.btnAnimationTime));
	}


	// Use this for initialization
	void Start () {
		Debug.Log(" OnStart InitFaceBookSent>1");	
		action = this;
		Singleton<DataManager>.Instance.bFacebookSend=true;
				InitLanguageFont ();	
		InitFaceBookSent();
	}





	public void InitFaceBookSent()
	{ 

		Debug.Log("InitFaceBookSent>2");	
		// The lists are replaced before the request is made, so rows from an earlier call are no
		// longer tracked.
		LiveListObj = new List<GameObject> ();
		int iCount = 0;	
		List<string> lFaceListID = new List<string> ();
		FaceBookAskList = new List<FaceBookMessage>();
		FB.API("/me/apprequests", HttpMethod.GET, delegate (IGraphResult result) {


			if(result==null || !string.IsNullOrEmpty(result.Error) || string.IsNullOrEmpty(result.RawResult))
				return;
			JsonData dJsonData=JsonMapper.ToObject(result.RawResult);
			Debug.Log("InitFaceBookSent> dJsonData 3"+dJsonData);				
			for(int i=0;i<dJsonData["data"].Count;i++)
			{

				FaceBookMessage tempData;
				tempData.id=dJsonData["data"][i]["id"].ToString();	
				tempData.from_id=dJsonData["data"][i]["from"]["id"].ToString();				
				tempData.from_name=dJsonData["data"][i]["from"]["name"].ToString();	
				tempData.message=dJsonData["data"][i]["message"].ToString();	
				tempData.created_time=dJsonData["data"][i]["created_time"].ToString();		
			
				Debug.Log("Live FaceBookMessage.message="+tempData.message);												
					//檢查內容是要求生命
				if(tempData.message==DataManager.FacebookAskString)
				{			
					Debug.Log("Live1 FaceBookMessage.message="+tempData.message);	
					//檢查是否重複發送
					if(!lFaceListID.Contains(tempData.from_id))
					{	
						Debug.Log("Live 2FaceBookMessage.message="+tempData.message);	
						lFaceListID.Add(tempData.from_id);
						FaceBookAskList.Add(tempData);
						iCount++;
						 GameObject Lobj=  (GameObject)GameObject.Instantiate(LLive);
						Lobj.transform.SetParent (LiveParent.transform, false);		
						LLives liveScript=Lobj.GetComponent<LLives>();
						liveScript.SetFaceBookID(tempData.from_id);
						
						//存入Obj
						LiveListObj.Add(Lobj);

					}
					else
					{
						//  刪除與其他的 API 請求
						FB.API(tempData.id, HttpMethod.DELETE, delegate (IGraphResult _result) {
							
							Debug.Log ("DELETE Result:" + _result.RawResult.ToString());	
						}, null);							
					}	
				}				
			}


			// Room for four rows is assumed; each extra row adds 140 units of height, and the
			// content moves down by half the added height. Six rows give iLiveSpace 2, a 140 shift
			// and 280 more height.
			if(iCount>4)
			{
				int iLiveHight=140;
				int iLiveSpace=iCount-4;								
				RectTransform rect = LiveParent.transform.GetComponent<RectTransform>();
				rect.localPosition =new Vector3(rect.localPosition.x,rect.localPosition.y-(iLiveHight*iLiveSpace/2),rect.localPosition.z);	
		rect.sizeDelta = new Vector2(rect.sizeDelta.x,rect.sizeDelta.y+iLiveHight*iLiveSpace);
			}
			
			
				iNowCount=iCount;


		}, null);	



	}



	/// <summary>
	/// Deletes the friend's request, shrinks the content by one row height while at least four
	/// rows remain, and drops the first matching entry from LiveListObj.
	/// </summary>
	public void UpdatePosition(string FriendID)
	{
		//刪除好友申請
		DelAPPQuest (FriendID);

		int iLiveHight=140;
		iNowCount--;
		if(iNowCount>=4)
		{	
			RectTransform rect = LiveParent.transform.GetComponent<RectTransform>();			
			rect.sizeDelta = new Vector2(rect.sizeDelta.x,rect.sizeDelta.y-iLiveHight);
		}


		for(int i=0;i<LiveListObj.Count;i++)
		{
			GameObject templiveObj=LiveListObj[i];
			LLives liveScript=templiveObj.GetComponent<LLives>();
			if(liveScript.getFriendID()==FriendID)
			{
				LiveListObj.RemoveAt(i);
				break;
			}
		}
		


	}

	

	
	// Update is called once per frame
	void Update () {



		// A press that hits nothing, or hits a node whose name lacks LivesUI, closes the panel.
		if (Input.GetMouseButtonDown(0))
		{
			
			GameObject ButtonNode = GameControllerStart.Instance.TouchChecker (Input.mousePosition) as GameObject;
			
			if(ButtonNode == null)
			{
				
				CloseUI(false);
				return;
			}
			

			
			if (ButtonNode.name.LastIndexOf("LivesUI") < 0)
			{
			
				CloseUI(false);
				return;
			}
			
			
		}
	


		
	}



	private IEnumerator Call_SentLife(float time)
	{
		//動畫執行完再碰觸
		yield return new WaitForSeconds (time);
		

		// The day stamp has the form 2024-05-01, and the same form is stored under SEND_ keys, so
		// plain string equality tests for same day.
		string NowTime = System.DateTime.Now.ToString ("yyyy-MM-dd");

		if (LiveListObj == null)
			yield break;
		if (LiveListObj.Count <= 0)
						yield break;
		 
		List<string> LSendFriendList=new List<string>();
		int iCount = 0;

		for (int i=0; i<LiveListObj.Count; i++) {
			GameObject tmpObj=LiveListObj[i];
			LLives liveScript=tmpObj.GetComponent<LLives>();	
			//檢查是否有被勾選
			if(!liveScript.getSelect())
			{						
				continue;
			}

			string fID=liveScript.getFriendID();
						
			//檢查是否重複發送
			string SendTime=Singleton<DataManager>.Instance.GetDBKey("SEND_"+fID,string.Empty);
			// The friend was already sent a life today, so they are skipped even though ticked.
			if(NowTime==SendTime)
			{
				continue;
			}
			LSendFriendList.Add(fID);
			
			iCount++;
		}
		
		//一個都沒勾勾
		if(iCount<=0)
		{			
			yield break;
		}
		


		// The callback parses the to field of the raw result. A 15-character value is taken as one
		// id; otherwise every element is appended after a comma. For example, ids A and B build
		// ",A,B", and the comma sends it down the per-id branch.
		FB.AppRequest(FaceBookApi.FacebookSendLiftString,LSendFriendList,null,null,null,null,"Send Loves Title", (IAppRequestResult result) => {



			if(result==null || result.Cancelled || !string.IsNullOrEmpty(result.Error) || string.IsNullOrEmpty(result.RawResult))
				return;
			JsonData dJsonData=JsonMapper.ToObject(result.RawResult.ToString());
			string tToSend =string.Empty;
			//複數個送出				
			if(dJsonData["to"].ToString().Length==15)
			{
				tToSend=dJsonData["to"].ToString();
			}
			else
			{
				for (int i = 0 ;i<dJsonData["to"].Count;i++)
				{
					tToSend=tToSend+","+dJsonData["to"][i].ToString();
				}
			}


			tToSend= tToSend.Replace("\"",string.Empty);
			// The length check stops deletions and stamps when the built id string is shorter than
			// three characters.
			if(tToSend.Length>=3)
			{
				if (tToSend.LastIndexOf(",") >= 0) {
					
					for (int i=0; i<tToSend.Split (',').Length; i++) {
						//刪除好友申請
						FaceBookApi.Action.DeleteMsg(tToSend.Split(',')[i]);
						
						//寫入audiance
						Singleton<DataManager>.Instance.SaveDBKey("SEND_"+tToSend.Split(',')[i],NowTime);
						
						
					}
					
				} 
				else 
				{
				//	刪除好友申請
					FaceBookApi.Action.DeleteMsg(tToSend);
					Singleton<DataManager>.Instance.SaveDBKey("SEND_"+tToSend,NowTime);
				}
				// Sets a per-day flag using the day from Util.GetNowTime_Day, separate from the
				// per-friend SEND_ stamps.
				Singleton<DataManager>.Instance.SaveDBKey("DB_iDaySendLives"+Util.GetNowTime_Day(),1);
				
		
				CloseUI(false);
			}
			}
			         );



	}



	public void SentLife()
	{
		if (!DataManager.bClick)
						return;
		
		
		BaseUIAnimation.action.ClickButton (Sendbtn.gameObject);
		StartCoroutine (Call_SentLife (DataManager.btnAnimationTime));
	}



	/// <summary>
	/// Handles a successful request result by stamping today's date per recipient only when several
	/// ids are comma-separated. It deletes each recipient's request and then closes the panel; on
	/// error nothing happens.
	/// </summary>
	public void AppRequestCallBack(IAppRequestResult result)
	{
		if (result.Error == null) 
		{
			JsonData dJsonData=JsonMapper.ToObject(result.RawResult.ToString());
			//複數個送出
			string tToSend=dJsonData["to"].ToString();
			if (tToSend.LastIndexOf(",") >= 0) {
				
				for(int i=0;i<tToSend.Split(',').Length;i++)
				{
					tToSend.Split(',')[i].ToString();
					
					
					//寫入audiance
					string SendTime=System.DateTime.Now.ToString ("yyyy-MM-dd");
					Singleton<DataManager>.Instance.SaveDBKey("SEND_"+tToSend.Split(',')[i].ToString(),SendTime);	
					
					//刪除好友申請
					DelAPPQuest (tToSend.Split(',')[i].ToString());
					
					
				}
				
			} 
			else 
			{
								//刪除好友申請
				DelAPPQuest (tToSend);


			}

			CloseUI(false);
		}		
		
	}



	/// <summary>
	/// Accepts either a friend id or a request id. A friend id found in FaceBookAskList is swapped
	/// for that sender's request id, and any other value is deleted as given. Null, empty or ids
	/// under three characters are ignored.
	/// </summary>
	public void DelAPPQuest(string ID)
	{
		if (ID == null) 
						return;
		if (ID == string.Empty)
						return;
		if (ID.Length < 3)
						return;
		for (int i = 0; i < FaceBookAskList.Count; i++) {
						if(ID==FaceBookAskList[i].from_id)
						{
				
							ID=FaceBookAskList[i].id;
							break;
						}
				}

		FB.API(ID, HttpMethod.DELETE, delegate (IGraphResult result) {
			
		}, null);	



	}






	/// <summary>
	/// Sets every row to the opposite of the last applied state and shows or hides SelectImg to
	/// match.
	/// </summary>
	public void SelectAll()
	{			
		for(int i=0;i<LiveListObj.Count;i++)
		{
			GameObject templiveObj=LiveListObj[i];
			LLives liveScript=templiveObj.GetComponent<LLives>();
			if(bSelect)
			{
				liveScript.OffSelect();
			}
			else
			{
				liveScript.OnSelect();
			}	
		}


		if (bSelect) {
			bSelect=false;
			SelectImg.SetActive(false);
		} else {
			bSelect=true;
			SelectImg.SetActive(true);
		}


	}
}
