/*
 * Shows the Facebook players who have asked for a life and lets the user send lives back to the
 * selected ones. InitUI sets bFacebookSend and the fonts, then fires a Graph request for the
 * user's app requests. Its callback builds one row per sender, deletes duplicate asks and resizes
 * the list. Sending waits for the button animation and skips friends already sent to today. On a
 * successful response it records per-friend send dates in the DataManager store and closes the
 * panel. LiveListObj is shared by the loader, the send coroutine and the select-all toggle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.Unity;
using System;
using LitJson;

public class LivesPanel : LivesPanelBase
{
	public static LivesPanel panel;
	public Text LivesTitle;
	public Text LivesTitleS;
	public Text LivesSelect;
	public Text LivesBtn;
    public GameObject Sendbtn;
    public GameObject Closebtn;
	public GameObject LLive;
	public GameObject LiveParent;
	List<GameObject> LiveListObj;
    public GameObject SelectImg;
    bool bSelect = true;
    List<FaceBookMessage> FaceBookAskList;
    
	public void InitLanguageFont()
	{
		Singleton<DataManager>.Instance.SetLanguageFont(LivesSelect,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0f,"LivesSelect","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(LivesBtn,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0f,"LivesSendBtn","Public");
	}
	int iNowCount = 0;
	#region 初始话界面
	public override void InitUI()
	{
		panel = this;	
		Singleton<DataManager>.Instance.bFacebookSend = true;
		InitLanguageFont();
		InitFaceBookSent ();
        
	}
	public void InitFaceBookSent()
	{
        Debug.Log("InitFaceBookSent>2");
		LiveListObj = new List<GameObject>();
		int iCount = 0;
		List<string> lFaceListID= new List<string>();
		
		FaceBookAskList = new List<FaceBookMessage>();
		// The callback runs after the Graph call returns, so rows appear later. On an error it
		// returns early and the list stays empty, which makes the send button do nothing. iCount
		// and lFaceListID are locals captured by the callback.
		FB.API ("/me/apprequests",HttpMethod.GET,delegate (IGraphResult result)
			{
                if (!string.IsNullOrEmpty(result.Error)) return;
                JsonData dJsonData = JsonMapper.ToObject(result.RawResult);
                Debug.Log("InitFaceBookSent> dJsonData 3" + dJsonData);
                for (int i = 0; i < dJsonData["data"].Count; i++)
                {
                    // FaceBookMessage is assigned field by field without construction, which C#
                    // allows only for a struct.
                    FaceBookMessage temp;
                    temp.id = dJsonData["data"][i]["id"].ToString();
                    temp.from_id = dJsonData["data"][i]["from"]["id"].ToString();
                    temp.from_name =dJsonData["data"][i]["from"]["name"].ToString();
                    temp.message = dJsonData["data"][i]["message"].ToString();
                    temp.created_time = dJsonData["data"][i]["created_time"].ToString();
                    Debug.Log("Live FaceBookMessage.message=" + temp.message);
                    // Only requests whose message equals FacebookAskString count. Other requests
                    // are left untouched.
                    if (temp.message == DataManager.FacebookAskString)
                    {
                        Debug.Log("Live1 FaceBookMessage.message=" + temp.message);
                        // The first ask from a sender gets a row, and each later ask from the same
                        // sender is deleted from Facebook by its request id, so each sender
                        // appears once. For example, three asks from A and one from B give two
                        // rows and two deletes.
                        if (!lFaceListID.Contains(temp.from_id))
                        {
                            Debug.Log("Live 2FaceBookMessage.message=" + temp.message);
                            lFaceListID.Add(temp.from_id);
                            FaceBookAskList.Add(temp);
                            iCount++;
                            GameObject obj = GameObject.Instantiate(LLive);
                            obj.transform.SetParent(LiveParent.transform, false);
                            LLives script = obj.GetComponent<LLives>();
                            script.SetFaceBookID(temp.from_id);
                            LiveListObj.Add(obj);
                        }
                        else
                        {
                            FB.API(temp.id, HttpMethod.DELETE, delegate (IGraphResult _result)
                            {
                                Debug.Log("DELETE Result:" + _result.RawResult.ToString());
                            });
                        }
                    }
                }
				// Grows the list by 140 for each row beyond four. 7 rows give allcount 3, which
				// adds 420 to the height and moves the rect down 210, half the growth.
				if (iCount > 4)
				{
					int height = 140;
					int allcount = iCount - 4;
					RectTransform o = LiveParent.transform.GetComponent<RectTransform>();
					o.localPosition = new Vector3(o.localPosition.x, o.localPosition.y - height * allcount / 2, o.localPosition.z);
					o.sizeDelta = new Vector2(o.sizeDelta.x, o.sizeDelta.y +height * allcount);
				}

				iNowCount = iCount;
			});
	}
	








	#region 点击生命的按钮
	public override void OnLive_Button()
	{
        // Ignored while DataManager.bClick is false. Otherwise the button animates and sending
        // starts after btnAnimationTime.
        if (!DataManager.bClick) return;
        BaseUIAnimation.action.ClickButton(Sendbtn.gameObject);
        StartCoroutine(Call_SentLife(DataManager.btnAnimationTime));
           
	}

    IEnumerator Call_SentLife(float time)
    {
        yield return new WaitForSeconds(time);
        // The date string acts as the per-day marker. A friend whose SEND_ key already holds
        // today's date is skipped, so each friend gets at most one life per local calendar day
        // from this panel.
        string NowTime = DateTime.Now.ToString("yyyy-MM-dd");
        if (LiveListObj == null)
        {
            yield break;
        }
        if (LiveListObj.Count <= 0)
        {
            yield break;
        }
        List<string> LSendFriendList = new List<string>();
        int iCount = 0;
        for (int i = 0; i < LiveListObj.Count; i++)
        {
            GameObject tmpObj = LiveListObj[i];
            LLives liveScript = tmpObj.GetComponent<LLives>();
            if (!liveScript.getSelect()) { continue; }
            string fID = liveScript.getFriendID();
            string SendTime = Singleton<DataManager>.Instance.GetDBKey("SEND_" + fID, string.Empty);
            if (NowTime == SendTime)
            {
                continue;
            }
            LSendFriendList.Add(fID);
            iCount++;
           
        }
        // If nothing is selected, or every selected friend was already sent to today, no request
        // is made and the panel stays open.
        if (iCount <= 0)
        {
            yield break;
        }


        FB.AppRequest(
            FaceBookApi.FacebookSendLiftString,
            LSendFriendList,
            null,
            null,
            null,
            null,
            "Send Loves Title",
            result =>
            {
                    // A cancelled or failed request saves nothing, so those friends can still be
                    // sent to today.
                    if (result.Cancelled || !string.IsNullOrEmpty(result.Error)) return;
                    JsonData dJsonData = JsonMapper.ToObject(result.RawResult.ToString());
                    string reID = string.Empty;
                    // When the text form of "to" is exactly 15 characters it is used whole.
                    // Otherwise it is walked as an array, with each entry appended after a comma,
                    // giving ",a,b".
                    if (dJsonData["to"].ToString().Length == 15)
                    {
                        reID = dJsonData["to"].ToString();
                    }
                    else
                    {
                        for (int i = 0; i < dJsonData["to"].Count; i++)
                        {
                            reID = reID + "," + dJsonData["to"][i].ToString();
                        }
                    }
                    // Quote characters from the JSON text form are stripped before the ids are
                    // used.
                    reID = reID.Replace("\"", string.Empty);
                    // Results shorter than three characters are ignored and the panel stays open.
                    if (reID.Length >= 3)
                    {
                        // For a joined list, each comma-separated piece is passed to DeleteMsg and
                        // has its SEND_ key set to today. A single id takes the else branch
                        // instead.
                        if (reID.LastIndexOf(",") >= 0)
                        {
                            for (int i = 0; i < reID.Split(',').Length; i++)
                            {
                                FaceBookApi.Action.DeleteMsg(reID.Split(',')[i]);
                                Singleton<DataManager>.Instance.SaveDBKey("SEND_" + reID.Split(',')[i], NowTime);
                            }
                        }
                        else
                        {    
                            FaceBookApi.Action.DeleteMsg(reID);
                            Singleton<DataManager>.Instance.SaveDBKey("SEND_" + reID, NowTime);
                        }
                        // Marks today in DB_iDaySendLives with 1 before closing.
                        Singleton<DataManager>.Instance.SaveDBKey("DB_iDaySendLives" + Util.GetNowTime_Day(), 1);
                        UI.Instance.ClosePanel(true);
                    }
                }
        );
    }
	#endregion

	#region 全部点击选择的按钮
	public override void OnSelectAll_Button()
	{
		// Toggles every row against the panel-wide bSelect flag, which starts true. The first
		// press deselects all rows and hides SelectImg.
		for (int i = 0; i < LiveListObj.Count; i++) {
			GameObject tmpObj = LiveListObj[i];
			LLives liveScript = tmpObj.GetComponent<LLives> ();
			if (bSelect) {
				liveScript.OffSelect ();
			} else {
				liveScript.OnSelect ();
			}
		}
		if (bSelect) {
            bSelect = false;
            SelectImg.SetActive(false);
		} else {
            bSelect = true;
            SelectImg.SetActive(true);
		}
	}


	#endregion

	#endregion
}
