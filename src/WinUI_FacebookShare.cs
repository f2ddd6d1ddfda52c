/*
 * Builds the friends' score-ranking strip on the victory screen. Start hides the object, stores
 * the instance in action and, when FireBase.Action exists and the player is logged in to Facebook,
 * starts a score search over the friend list. OnlineFacebook takes a map from user id to score,
 * adds one ranked icon per entry, centres the strip on the player's own entry and shows the object
 * again. DictionarySort orders such a map by score, and IEMoveRank slides an icon before revealing
 * the player's own icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;
using DG.Tweening;

public class WinUI_FacebookShare : MonoBehaviour
{
    public GameObject FacebookRankIconObj;
    public GameObject FacebookRankIconFatherObj;
    public static WinUI_FacebookShare action;
    public GameObject FacebookRankIconMeObj;
    public FaceBookLevelIcon HideMyIconScript;
    void Start()
    {
        action = this;
        this.gameObject.SetActive(false);
        CheckOnline();
        if (FireBase.Action)
        {
            FireBase.Action.bSearchNoShow = false;
            if (FaceBookApi.Action.bLoginState())
            {
                FireBase.Action.UnitySearchRankScore(FaceBookApi.Action.LFacebookFriend, false);
            }
        }
    }
    /// <summary>
    /// Waits 2 s, then slides the object to local x -174 over 3 s with pixel snapping, activating
    /// it as the slide starts; when the slide ends, the object is hidden and the player's icon is
    /// shown.
    /// </summary>
    IEnumerator IEMoveRank(GameObject obj)
    {
        yield return new WaitForSeconds(2);
        obj.transform.DOLocalMoveX(-174, 3, true).SetEase(Ease.OutSine)
        .OnComplete(() =>
        {
            ShowFaceBookIcon(obj);
        });
        obj.SetActive(true);
    }
    public void ShowFaceBookIcon(GameObject obj)
    {
        HideMyIconScript.SetShow();
        obj.SetActive(false);
    }

    public void FaceBookLogin()
    {
        FaceBookApi.Action.FackBookLogin();
    }
    public void CheckOnline()
    {
    }
    void Offline()
    {

    }

    /// <summary>
    /// Copies the entries to a list, sorts them by score from high to low and clears the caller's
    /// dictionary. It then fills a new map in that order with only the scores above 0, so {a:5,
    /// b:0, c:9} yields c, then a.
    /// </summary>
    public Dictionary<string, int> DictionarySort(Dictionary<string, int> dic)
    {
        Dictionary<string, int> M_Dic = new Dictionary<string, int>();
        List<KeyValuePair<string, int>> LstKeyValuePair = new List<KeyValuePair<string, int>>(dic);
        LstKeyValuePair.Sort(delegate (KeyValuePair<string, int> s1, KeyValuePair<string, int> s2)
        {
            return s2.Value.CompareTo(s1.Value);
        }
        );
        dic.Clear();
        for (int i = 0; i < LstKeyValuePair.Count; i++)
        {
            KeyValuePair<string, int> M_DicItem = LstKeyValuePair[i];
            if (M_DicItem.Value > 0)
            {
                M_Dic[M_DicItem.Key] = M_DicItem.Value;
            }
        }
        return M_Dic;
    }
    /// <summary>
    /// 取得個人l朋友資料.
    /// </summary>
    public void OnlineFacebook(Dictionary<string, int> _FriendListRank)
    {
        int iPaiMing = 0;
        float fSetPaiMing = 0;
        int iCount = 0;
        FaceBookLevelIcon aaa = null;
        foreach (var item in _FriendListRank.Keys)
        {
            string _Name = string.Empty;
            try
            {
                // The player's own entry uses MyFaceBookName and friends come from dFacebookName;
                // any exception during the lookup is swallowed, leaving the name empty.
                if (item == FaceBookApi.Action.UserId)
                {
                    if (FaceBookApi.Action.MyFaceBookName != null)
                    {
                        _Name = FaceBookApi.Action.MyFaceBookName;
                        
                    }
                    // Records the player's 1-based position in iteration order.
                    fSetPaiMing = iPaiMing+1;
                }
                else
                {
                    _Name = FaceBookApi.Action.dFacebookName[item];
                }
            }
            catch (System.Exception)
            {

            }
            // Names longer than 5 characters are cut to 5 plus "...", so Alexander becomes
            // Alexa...
            if (_Name.Length > 5)
            {
                _Name = _Name.Substring(0, 5)+"...";
            }
            GameObject itemObj = GameObject.Instantiate(FacebookRankIconObj);
            itemObj.SetActive(true);
            aaa = itemObj.GetComponent<FaceBookLevelIcon>();
            // Rank numbers follow the map's iteration order, so the map must already be sorted;
            // the first entry also gets SetNoOne.
            aaa.SetRankNb(iCount + 1);
            if (iCount == 0)
            {
                aaa.SetNoOne();
            }
            aaa.SetName(_Name);
            aaa.SetScore(_FriendListRank[item]);
            aaa.SetHaedIcon(item);
            itemObj.transform.SetParent(FacebookRankIconFatherObj.transform, false);
            itemObj.transform.localPosition = new Vector3(0, 0, 0);
            iPaiMing++;
            iCount++;
        }
        
        if (aaa != null && (iPaiMing > 0||iPaiMing!=1))
        {
            aaa.HideLine();
        }
        // With more than 3 entries, the strip is widened by 140 per entry and shifted so the
        // player's entry sits near the centre. With 6 entries and the player at position 2, FF is
        // 3 and _Cha is 70, so 2 <= 3 gives x = 70 + (3 - 2) * 140 = 210, and the width is 700 +
        // 140 * 2 = 980.
        float FF = iPaiMing / 2;
        int _Cha = 70;
        if (iPaiMing % 2 == 1)
        {
            _Cha = 0;
            fSetPaiMing -= 1;
        }
        if (iPaiMing > 3)
        {
            int widthInt = 140;
            int iShao = iPaiMing - 4;
            RectTransform fatherRect = FacebookRankIconFatherObj.transform.GetComponent<RectTransform>();
            if(iPaiMing==5)
            {
                fatherRect.sizeDelta = new Vector2(800, fatherRect.sizeDelta.y);
            }else
            {   
                fatherRect.sizeDelta = new Vector2(700 + widthInt * iShao, fatherRect.sizeDelta.y);
            }
            if (fSetPaiMing <= FF)
            {
                fSetPaiMing = _Cha + (FF - fSetPaiMing) * widthInt;
            }
            else
            {
                fSetPaiMing = (fSetPaiMing - FF) * widthInt - _Cha;
                fSetPaiMing *= -1;
            }
            fatherRect.localPosition = new Vector3(fSetPaiMing, fatherRect.localPosition.y,fatherRect.localPosition.z);
        }



        // Shown only once the strip is built, undoing the hide in Start.
        this.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
