/*
 * Facebook invite popup: on start it builds one selectable LLive row per friend ID in
 * FaceBookApi's friend list, polling once a second while that list is empty, and grows the row
 * container to fit. SelectAll toggles every row's selection. After the button animation, the send
 * button sends one app request to the selected friends' IDs and closes the popup when the request
 * returns. The close button closes the popup after the same animation delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class InviteUI : BaseUI {

    public GameObject CloseBtn;
    public GameObject SendBtn;
    public GameObject LLive;
    public GameObject LiveParent;
    public static InviteUI action;
    public GameObject SelectImg;

    private List<GameObject> LiveListObj;
    private int iNowCount = 0;
    private bool bSelect = true;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.InviteUI;
    }

    // Use this for initialization
    void Start () {
        Debug.Log("InviteUI  Start  ");
        action = this;
        BaseUIAnimation.action.CreateButton(SendBtn.gameObject, true);
        LoadFriends();
    }
     
    
   
    void LoadFriends()
    {
        // The row list is recreated here, and the loop below runs only once: from Start when
        // friends are already known, otherwise from IELoadFirends when they arrive.
        LiveListObj = new List<GameObject>();
        int iCount = FaceBookApi.Action.LFacebookFriend.Count;
        if (iCount <= 0)
        {
            StartCoroutine(IELoadFirends());
            return;
        }

        for (int i = 0; i < iCount; i++)
        {
            LoadFriend(FaceBookApi.Action.dFacebookName[FaceBookApi.Action.LFacebookFriend[i]],
                FaceBookApi.Action.LFacebookFriend[i]);
        }
        // Up to four rows need no resizing. Beyond that, each row past three adds 140 units of
        // height, and the container moves down by half the growth; for example, 6 friends give
        // MaxMag 3, height +420 and a 210 shift.
        if (iCount > 4)
        {
            int iAddHeigth = 140;
            int MaxMag = iCount - 3;
            RectTransform tmp = LiveParent.transform.GetComponent<RectTransform>();
            tmp.localPosition = new Vector3(tmp.localPosition.x, tmp.localPosition.y - (iAddHeigth * MaxMag / 2), tmp.localPosition.z);
            tmp.sizeDelta = new Vector2(tmp.sizeDelta.x, tmp.sizeDelta.y + (iAddHeigth * MaxMag));
        }
        iNowCount = iCount;
    }

    IEnumerator IELoadFirends()
    {
        // Waits 0.1 s, then checks the friend list once a second until it has entries; the loop
        // keeps running for as long as it stays empty.
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            int iCount = FaceBookApi.Action.LFacebookFriend.Count;
            if (iCount > 0)
            {
                LoadFriends();
                break;
            }
            yield return new WaitForSeconds(1.0f);
    
        }
    }

    public void ClickInviteUI()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(SendBtn.gameObject);
        StartCoroutine(Call_ClickInviteUI(DataManager.btnAnimationTime));
    }
    IEnumerator Call_ClickInviteUI(float time)
    {
        yield return new WaitForSeconds(time);
        // Nothing is sent when no rows exist, and the later check also stops the send when no row
        // is selected.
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
            if (!liveScript.getSelect())
            {
                continue;
            }
            // Selected IDs go into LSendFriendList and also into requestTo joined by commas, for
            // example "id1,id2".
            if(iCount == 0)
            {
                requestTo += liveScript.getFriendID();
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
        // The request uses FacebookSendLiftString as both message and title, and this callback
        // closes the popup whatever the result, whereas AppRequestCallBack closes only when Error
        // is null and logs the raw result.
        FB.AppRequest(FaceBookApi.FacebookSendLiftString, LSendFriendList, null, null, null, null, FaceBookApi.FacebookSendLiftString,
        delegate (IAppRequestResult result)
        {
            CloseUI();
            return;
        });
    }

    public void AppRequestCallBack(IAppRequestResult result)
    {
        if (result.Error == null)
        {
            CloseUI();
        }
        Debug.Log(result.RawResult);
    }

    public void SelectAll()
    {
        for (int i = 0; i < LiveListObj.Count; i++)
        {
            GameObject tmpObj = LiveListObj[i];
            LLives liveScript = tmpObj.GetComponent<LLives>();
            // bSelect starts true, so the first call deselects every row and hides SelectImg, and
            // the next call selects them all again.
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

    public void LoadFriend(string name,string id)
    {
        GameObject LifeObj = Instantiate(LLive);
        // Passing false keeps the row prefab's local layout under LiveParent instead of preserving
        // its world position; each row receives only the friend ID through SetPeopleImage.
        LifeObj.transform.SetParent(LiveParent.transform, false);
        LifeObj.SetActive(true);
        LiveListObj.Add(LifeObj);

        LLives lives = LifeObj.GetComponent<LLives>();
        lives.SetPeopleImage(id);
    }

    public void CloseInviteUI()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
        // Closing waits DataManager.btnAnimationTime so the close button's click animation plays
        // first, and while DataManager.bClick is false the click is ignored.
        StartCoroutine(Call_InviteUI(DataManager.btnAnimationTime));
    }
    IEnumerator Call_InviteUI(float time)
    {
        yield return new WaitForSeconds(time);
        CloseUI();
    }

    void Update() {

    }
}
