/*
 * Fills an invite list with one row per Facebook friend held in FaceBookApi.Action, then sends a
 * Facebook app request to the rows that are selected. InitUI stores the static instance and calls
 * LoadFriends. If the friend list is still empty, a coroutine polls until the list fills and then
 * runs LoadFriends again. LiveListObj is the shared row list that the send and select-all handlers
 * read, so those handlers do nothing useful until rows exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using Facebook.Unity;

public class InvitePanel : InvitePanelBase
{
	public static InvitePanel panel;
    public GameObject LiveParent;
    public GameObject LLive;
    int iNowCount = 0;



    public GameObject SelectImg;
    List<GameObject> LiveListObj;
    bool bSelect = true;
    #region 初始话界面
    public override void InitUI()
    {
		panel = this;
        Debug.Log("InviteUI  Start  ");
        LoadFriends();
    }

    void LoadFriends()
    {
        LiveListObj = new List<GameObject>();
		int iCount = FaceBookApi.Action.LFacebookFriend.Count;
        // Friends may not have arrived yet. The retry coroutine calls back into this method once
        // the list is non-empty, and LiveListObj has already been recreated above.
        if (iCount <= 0)
        {
            StartCoroutine(IELoadFirends());
            return;
        }

		for (int i = 0; i < iCount; i++)
		{
			LoadFriend( FaceBookApi.Action.dFacebookName[FaceBookApi.Action.LFacebookFriend[i]] ,FaceBookApi.Action.LFacebookFriend[i] );
            
        }

        // Grows the scroll content by 140 for each row beyond three. For 6 friends allcount is 3,
        // so the height gains 420 and the rect moves down 210, which is half the growth.
        if (iCount > 4)
        {
            int height = 140;
            int allcount = iCount - 3;
            RectTransform o = LiveParent.transform.GetComponent<RectTransform>();
            o.localPosition = new Vector3(o.localPosition.x, o.localPosition.y - height * allcount / 2, o.localPosition.z);
            o.sizeDelta = new Vector2(o.sizeDelta.x, o.sizeDelta.y +height * allcount);
        }
		
		

        iNowCount = iCount;
    }
    IEnumerator IELoadFirends()
    {
        // Waits 0.1 s before the first check, then checks again once a second. The loop keeps
        // running while the list stays empty and the coroutine is alive.
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            int iCount = FaceBookApi.Action.LFacebookFriend.Count;
            if (iCount > 0)
            {
                LoadFriends();
                yield break;
            }
            yield return new WaitForSeconds(1f);
        }
    }
    public void LoadFriend(string name, string id)
    {
        // Each row is cloned from the LLive template and parented without keeping its world
        // position, so it takes LiveParent's layout. The row script receives the friend id for its
        // picture.
        GameObject obj =  GameObject.Instantiate(LLive);
        obj.transform.SetParent(LiveParent.transform, false);
        obj.SetActive(true);
        LiveListObj.Add(obj);
        LLives script = obj.GetComponent<LLives>();
        script.SetPeopleImage(id);
    }

    #endregion

    #region 按钮监听事件
    public override void OnContinue_Button()
	{
       StartCoroutine(Call_ClickInviteUI(DataManager.btnAnimationTime));
	}

    IEnumerator Call_ClickInviteUI(float time)
    {
        // Waits for the button animation to finish before acting. With no rows, or with no
        // selected row, the coroutine ends without sending anything.
        yield return new WaitForSeconds(time);
        if (LiveListObj == null)    
        { 
            yield break; 
		}
        if (LiveListObj.Count <= 0) 
        {
            yield break;  
        }
        string requestTo = string.Empty;

        List<string> LSendFriendList = new List<string>();
        int iCount = 0;

        for (int i = 0; i < LiveListObj.Count; i++)
        {
            GameObject tmpObj = LiveListObj[i];
            LLives liveScript = tmpObj.GetComponent<LLives>();
            // Only rows whose getSelect is true contribute an id to LSendFriendList.
            if (!liveScript.getSelect()) { continue; }
            if (iCount == 0)
            {
                requestTo = requestTo + liveScript.getFriendID();
                LSendFriendList.Add(liveScript.getFriendID());
            }
            else
            {
                LSendFriendList.Add(liveScript.getFriendID());
                requestTo = requestTo + "," + liveScript.getFriendID();
            }
            iCount++;
            
        }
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
                FaceBookApi.FacebookSendLiftString,
                result =>
                {
                    // Any callback from FB.AppRequest closes the panel, whether the request was
                    // sent, cancelled or failed.
                    UI.Instance.ClosePanel(true);
                }
            );
    }
	public void AppRequestCallBack (IAppRequestResult result)
	{
		// Only an error-free result closes the panel. The raw result is logged either way.
		if (result.Error == null) {
            UI.Instance.ClosePanel(true);
		}


		Debug.Log (result.RawResult);
	}
    #region 全选按钮事件
    /// <summary>
    /// bSelect starts true, so the first press clears every row and hides SelectImg, and the next
    /// press selects them all again. The flag applies to the whole panel, so rows toggled one by
    /// one are all forced to the same state.
    /// </summary>
    public override void OnSelectAllBtn()
    {
        for (int i = 0; i < LiveListObj.Count; i++)
        {
            GameObject tmpObj = LiveListObj[i];
            LLives liveScript = tmpObj.GetComponent<LLives>();
            if (bSelect)
            {
                liveScript.OffSelect();
            }
            else
            {
                liveScript.OnSelect();
            }
        }
        if (bSelect)
        {
            bSelect = false;
            SelectImg.SetActive(false);
        }
        else
        {
            bSelect = true;
            SelectImg.SetActive(true);
        }
    }
    #endregion
    #endregion
}
