/*
 * Builds a panel that lists friends' life requests fetched from the Facebook Graph
 * "/me/apprequests" endpoint. It creates one row per distinct sender and deletes repeat requests
 * from the same sender. Start registers the static instance, resets the count label, applies fonts
 * and loads the messages. The panel grows by 140 units for each row beyond five, and iNowCount
 * keeps the row count for later shrinking. A tap outside the panel closes it, and button handlers
 * wait for the button animation before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using LitJson;

public class MessageUI : BaseUI {

	public GameObject lMsg;
	public GameObject MsgParent;

	public Text MessageTitle;
	public Text MessageTitle_S;
	public Text MessAgeText;
	public Text ConnectRemark;
	public Text Setting_Connect;

	public static MessageUI action;

	public GameObject NoFaceBookLogin;


	public GameObject ConFace_book_btn;
	public GameObject Close_btn;

	/// <summary>
	/// Rows currently shown. It is set once loading finishes, and each UpdatePosition call lowers
	/// it by one.
	/// </summary>
	private int iNowCount;

	public override EnumUIType GetUIType()
	{
		return EnumUIType.MessageUI; 
	}

	public void InitLanguageFont()
	{
		DataManager.Instance.SetLanguageFont(Setting_Connect,DataManager.Instance.LanguageColor[0],DataManager.Instance.LanguageColor[1],0f,"Setting_Connect","Public");
		DataManager.Instance.SetLanguageFont(MessAgeText,DataManager.Instance.LanguageColor[3],DataManager.Instance.LanguageColor[3],0f,"MessageText","Public");
		DataManager.Instance.SetLanguageFont(MessAgeText,DataManager.Instance.LanguageColor[3],DataManager.Instance.LanguageColor[3],0f,"MessageText","Public");
		DataManager.Instance.SetLanguageFont(ConnectRemark,DataManager.Instance.LanguageColor[0],DataManager.Instance.LanguageColor[3],0f,"ConnectRemark","Public");

	}

	void Start()
	{
		action = this;
		// Shows a count of 0 until the asynchronous Graph request returns.
		UpdateMesCount(0);
		InitLanguageFont();
		LoadFacebookMessage();

		BaseUIAnimation.action.CreateButton(ConFace_book_btn.gameObject, true);
	}
	
	void Update()
	{	
		//按一次Update只判斷一次 
		if ( Input.GetMouseButtonDown ( 0 ) )
		{
			GameObject MouseObject = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
			
			if (MouseObject == null)
			{
				CloseUI(false);
			}
			else
			{
				// LastIndexOf returns -1 when the name lacks "MessageUI", so a touch on any other
				// object, or on nothing, closes the panel.
				if ( MouseObject.name.LastIndexOf ("MessageUI") < 0)
				{
					CloseUI(false);
				}
			}
		}
	}




	IEnumerator Call_FacebookLogin(float time)
	{ 
		// The wait lets the click animation finish before the login starts or the notice is
		// hidden.
		yield return new WaitForSeconds( time );
		if (FB.IsLoggedIn)
		{
			NoFaceBookLogin.SetActive(false);
		}
		else
		{
			FaceBookApi.Action.FackBookLogin();
		}

	}



	public void FacebookLogin()
	{
		// Ignores the click while DataManager.bClick is false.
		if(!DataManager.bClick){ return;}

		BaseUIAnimation.action.ClickButton(ConFace_book_btn.gameObject);
		StartCoroutine( Call_FacebookLogin(DataManager.btnAnimationTime));



	}



	public void  LoadFacebookMessage()
	{

		if (!FB.IsLoggedIn)
		{
			// Any value above 999 hides the count label, so logged-out players see no count.
			UpdateMesCount(1000);
			return;
		}
		NoFaceBookLogin.SetActive(false);
		int iCount = 0;
		// Sender ids that already have a row. Only the first matching request from each sender is
		// listed, and later ones are deleted.
		List<string>  LMessageID = new List<string> ();
		FB.API("/me/apprequests",HttpMethod.GET,delegate(IGraphResult result) {
			if (!string.IsNullOrEmpty(result.Error)) return;
			JsonData temp = JsonMapper.ToObject(result.RawResult);


			for(int i=0;i<temp["data"].Count;i++)
			{
				FaceBookMessage objFaceBookMessage;
				objFaceBookMessage.id = temp["data"][i]["id"].ToString();
				objFaceBookMessage.from_id = temp["data"][i]["from"]["id"].ToString();
				objFaceBookMessage.from_name = temp["data"][i]["from"]["name"].ToString();
				objFaceBookMessage.message = temp["data"][i]["message"].ToString();
				objFaceBookMessage.created_time = temp["data"][i]["created_time"].ToString();


				// Only requests whose message equals the life-sending text are counted or deleted.
				if(objFaceBookMessage.message==DataManager.FacebookSendLiftString)
				{
					if (!LMessageID.Contains(objFaceBookMessage.from_id))
					{

						LMessageID.Add(objFaceBookMessage.from_id);



						GameObject rUI = (GameObject) Instantiate(lMsg);
						rUI.transform.SetParent(MsgParent.transform,false);
						LMsg tempLMsg =  rUI.GetComponent<LMsg>();
						tempLMsg.SetMsg(objFaceBookMessage);


						iCount++;
					}
					else
					{
						// DELETE on the request id removes the repeat request from Facebook. The
						// result is only logged.
						FB.API(objFaceBookMessage.id, HttpMethod.DELETE, _result =>
						       {
							Debug.Log("DELETE Result:" + _result.RawResult.ToString());
						}, null);	

					}
				}
			}
			
			int iAddHeight = 140; 
			// With 8 rows, MsgCount is 3, so the panel grows by 420 units and moves down by 210,
			// half the growth.
			int MsgCount = iCount-5;
			if (iCount>5)
			{
				RectTransform RectTransformMessagePanel = MsgParent.transform.GetComponent<RectTransform>();
				RectTransformMessagePanel.localPosition = new Vector3(RectTransformMessagePanel.localPosition.x,RectTransformMessagePanel.localPosition.y-(iAddHeight*MsgCount/2),RectTransformMessagePanel.localPosition.z);
				RectTransformMessagePanel.sizeDelta = new Vector2(RectTransformMessagePanel.sizeDelta.x, RectTransformMessagePanel.sizeDelta.y + (iAddHeight*MsgCount) );
			}
			
			this.iNowCount = iCount;
			UpdateMesCount(iCount);
			
			
		}, null);	
		
	}
	
	public void UpdatePosition()
	{
		
		int iAddHeight = 140;
		// The panel shrinks only while at least five rows remain. Going from 7 to 6 or from 6 to 5
		// shrinks it by 140 and moves it back up by 70.
		this.iNowCount--;
		UpdateMesCount(iNowCount);
		
		if (iNowCount>=5)
		{
			RectTransform RectTransformMessagePanel = MsgParent.transform.GetComponent<RectTransform>();
			RectTransformMessagePanel.localPosition = new Vector3(RectTransformMessagePanel.localPosition.x,RectTransformMessagePanel.localPosition.y+(iAddHeight/2),RectTransformMessagePanel.localPosition.z);
			RectTransformMessagePanel.sizeDelta = new Vector2(RectTransformMessagePanel.sizeDelta.x, RectTransformMessagePanel.sizeDelta.y - iAddHeight );
		}
		
	}

	public void UpdateMesCount(int iCount)
	{

		if (iCount>999)
		{
			MessAgeText.enabled = false;
			return;
		}
		MessAgeText.enabled = true;
		string MessageText =  DataManager.Instance.dDataLanguage["MessageText"][DataManager.Language];
		// For example, a count of 3 shows "3 / " followed by the localized MessageText.
		MessAgeText.text = iCount+ " / "+MessageText;
	}

	public void CloseUIForMsg()
	{
		if(!DataManager.bClick){ return;}
		
		BaseUIAnimation.action.ClickButton(Close_btn.gameObject);
		StartCoroutine( Call_CloseUIForMsg(DataManager.btnAnimationTime));
	}

		IEnumerator Call_CloseUIForMsg(float time)
		{ 
			yield return new WaitForSeconds( time );
			CloseUI(false);
		}



}
