/*
 * Lists gift requests that friends sent through Facebook. When the player is not logged in, the
 * no-login prompt stays visible and the count label is hidden. Otherwise a Graph GET on
 * /me/apprequests keeps only the requests whose message matches
 * DataManager.FacebookSendLiftString, shows one row per sender and deletes further requests from
 * that sender. The row container grows when there are more than five rows, and the count label
 * updates once the response has been processed.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class MessagePanel : MessagePanelBase
{
    public static MessagePanel panel;
    public GameObject lMsg;
    public GameObject MsgParent;
    public Text MessageTitle;

    public Text MessageTitle_S;
    public Text MessAgeText;
    public Text ConnectRemark;
    public Text Setting_Connect;

    public static MessageUI action;
    public GameObject NoFaceBookLogin;  //没有登陆Faceboo的时候
    public GameObject ConFace_book_btn;
    public GameObject Close_btn;
    /// <summary>
    /// The number of rows shown after the last load.
    /// </summary>
    private int iNowCount;

    public override void InitUI()
    {
        panel = this;
        // Shows "0 /" until the asynchronous request finishes.
        UpdateMesCount(0);
        InitLanguageFont();
        LoadFacebookMessage();
    }

    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0.0f, "Setting_Connect", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(MessAgeText, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f, "MessageText", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(MessAgeText, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f, "MessageText", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(ConnectRemark, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f, "ConnectRemark", "Public");
    }

    #region 接受礼物信息
    /// <summary>
    /// Any count above 999 hides the label, and LoadFacebookMessage passes 1000 for this when the
    /// player is not logged in. Otherwise the label reads the count, a slash and the localized
    /// text, for example "3 / " followed by that text.
    /// </summary>
    public void UpdateMesCount(int iCount)
    {
        if (iCount > 999)
        {
            MessAgeText.enabled = false;
        }
        else
        {
            MessAgeText.enabled = true;
            string value = Singleton<DataManager>.Instance.dDataLanguage["MessageText"][DataManager.Language];
            MessAgeText.text = iCount + " / " + value;
        }
    }

    public void LoadFacebookMessage()
    {
        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            UpdateMesCount(1000);
            return;
        }
        NoFaceBookLogin.SetActive(false);
        int iCount = 0;
        List<string> LMessageID = new List<string>();
        // The callback runs when the response arrives. On an error it returns early, so the label
        // keeps showing 0.
        Facebook.Unity.FB.API("/me/apprequests", Facebook.Unity.HttpMethod.GET, delegate (Facebook.Unity.IGraphResult result)
        {
            if (!string.IsNullOrEmpty(result.Error)) return;
            LitJson.JsonData robj = LitJson.JsonMapper.ToObject(result.RawResult);
            for (int i = 0; i < robj["data"].Count; i++)
            {
                FaceBookMessage m_msg = new FaceBookMessage();
                m_msg.id = robj["data"][i]["id"].ToString();
                m_msg.from_id = robj["data"][i]["from"]["id"].ToString();
                m_msg.from_name = robj["data"][i]["from"]["name"].ToString();
                m_msg.message = robj["data"][i]["message"].ToString();
                m_msg.created_time = robj["data"][i]["created_time"].ToString();

                if (m_msg.message == DataManager.FacebookSendLiftString)
                {
                    // LMessageID stores sender ids, not request ids, so only the first matching
                    // request from each sender gets a row.
                    if (LMessageID.Contains(m_msg.from_id) == false)
                    {
                        LMessageID.Add(m_msg.from_id);
                        GameObject M_Msg = Instantiate(lMsg);
                        M_Msg.transform.SetParent(MsgParent.transform,false);
                        LMsg M_LMsg = M_Msg.GetComponent<LMsg>();
                        M_LMsg.SetMsg(m_msg);
                        iCount++;
                    }
                    else
                    {
                        // Deletes the repeated request by its own id; the result is only logged.
                        Facebook.Unity.FB.API(m_msg.id, Facebook.Unity.HttpMethod.DELETE, delegate (Facebook.Unity.IGraphResult _result)
                        {
                            Debug.Log("DELETE Result:" + _result.RawResult.ToString());
                        });
                    }
                }
            }
            // Each row past five adds 140 units. The container grows by the full extra height and
            // moves down by half of it. Example: 8 rows give 3 extra, so it grows by 420 and moves
            // down by 210.
            int iYstemp = 140;
            int iCountTemp = iCount - 5;
            if (iCount > 5)
            {
                RectTransform iMsgTransFrom = (MsgParent.transform as RectTransform);
                iMsgTransFrom.localPosition = new Vector3(iMsgTransFrom.localPosition.x, iMsgTransFrom.localPosition.y - iYstemp * iCountTemp / 2, iMsgTransFrom.localPosition.z);
                iMsgTransFrom.sizeDelta = new Vector2(iMsgTransFrom.sizeDelta.x, iMsgTransFrom.sizeDelta.y + iYstemp * iCountTemp);
            }
            iNowCount = iCount;
            UpdateMesCount(iCount);
        });
    }

    /// <summary>
    /// When the player is not logged in, it starts the login through FaceBookApi; this method does
    /// not reload the list.
    /// </summary>
    public override void OnFacebookLogin_Button()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            NoFaceBookLogin.SetActive(false);
        }
        else
        {
            FaceBookApi.Action.FackBookLogin();
        }
    }

    #endregion
}
