/*
 * Shows the win-streak reward track. InitUI hides the templates and star effects, builds the track
 * through EventSuccessionSucceedUpdateHandle and subscribes it to LOBBY_SUCCESSIONSUCCEED_UPDATE,
 * so later updates rebuild it. Without PassLevel.action the panel shows the current streak with a
 * live countdown. With it, the panel compares the previous and current streak counts, and if they
 * differ, Update animates the progress slider over 1.5 seconds. m_isClose keeps both buttons from
 * closing until PlayEffect or Update sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//连续获胜界面弹窗
public class SuccessionSucceedPanel : SuccessionSucceedPanelBase
{
    public static SuccessionSucceedPanel panel;
    private bool m_isCountDownTime;
    /// <summary>
    /// Buttons may close the panel only once m_isClose is true; m_isStartProgress turns on the
    /// slider animation in Update, timed by m_leaveTime.
    /// </summary>
    private bool m_isClose;
    private bool m_isStartProgress;
    /// <summary>
    /// Slider values for the start and end of the animation, each a streak count divided by
    /// SuccessionSucceedMax.
    /// </summary>
    private float m_progressCurrent;
    private float m_progressTarget;
    private float m_leaveTime;
    /// <summary>
    /// Row objects cloned per streak level, destroyed and rebuilt on each update.
    /// </summary>
    private List<GameObject> m_awardItems = new List<GameObject>();

    /// <summary>
    /// Star effects under the three streak icons; PlayEffect shows only the one for the current
    /// count.
    /// </summary>
    private GameObject jiesuan_star1;
    private GameObject jiesuan_star2;
    private GameObject jiesuan_star3;
    public override void InitUI()
    {
        panel = this;
        m_isClose = false;
        m_isStartProgress = false;
        jiesuan_star1 = detail.TangGuo1_Image.transform.Find("jiesuan_star1").gameObject;
        jiesuan_star2 = detail.TangGuo2_Image.transform.Find("jiesuan_star2").gameObject;
        jiesuan_star3 = detail.TangGuo3_Image.transform.Find("jiesuan_star3").gameObject;

        jiesuan_star1.gameObject.SetActive(false);
        jiesuan_star2.gameObject.SetActive(false);
        jiesuan_star3.gameObject.SetActive(false);

        detail.AwardItem_Image.gameObject.SetActive(false);
        detail.PropItem_Image.gameObject.SetActive(false);

        EventSuccessionSucceedUpdateHandle();
        // The handler stays registered until one of the buttons removes it.
        Singleton<EventRouter>.Instance.AddEventHandler("LOBBY_SUCCESSIONSUCCEED_UPDATE", EventSuccessionSucceedUpdateHandle);
    }

    #region 切片事件

    public override void OnS_BtnContine()
    {
        // The base handler runs even while closing is blocked; only the close itself waits for
        // m_isClose.
        base.OnS_BtnContine();

        if (!m_isClose)
        {
            return;
        }
        m_isCountDownTime = false;
        // Stops the countdown that DefaultOpenPanel starts by name; clearing m_isCountDownTime
        // also ends its loop.
        StopCoroutine("WaitCountDownTime");


        Singleton<EventRouter>.Instance.RemoveEventHandler("LOBBY_SUCCESSIONSUCCEED_UPDATE", EventSuccessionSucceedUpdateHandle);
        UI.Instance.ClosePanel();
    }

    public override void OnS_BtnBox()
    {
        base.OnS_BtnBox();
        // The box button acts only in the pass-level mode, and after closing it reports through
        // LOBBY_SUCCESSIONSUCCEED_COLOSE.
        if(PassLevel.action == null)
        {
            return;
        }
        if (!m_isClose)
        {
            return;
        }
        m_isCountDownTime = false;
        StopCoroutine("WaitCountDownTime");
        UI.Instance.ClosePanel();
        Singleton<EventRouter>.Instance.RemoveEventHandler("LOBBY_SUCCESSIONSUCCEED_UPDATE", EventSuccessionSucceedUpdateHandle);
        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_SUCCESSIONSUCCEED_COLOSE");
    }
    #endregion

    void Update()
    {
        if (!m_isStartProgress)
        {
            return;
        }
        m_leaveTime += Time.deltaTime;

        // Mathf.Lerp clamps t, so the slider reaches the target at 1.5 s and stays there. With
        // last 1, current 2 and max 3, it moves from 0.33 to 0.67 and shows 0.5 at 0.75 s.
        detail.Progress_Slider.value = Mathf.Lerp(m_progressCurrent, m_progressTarget, m_leaveTime / 1.5f);

        // From 1.5 s on, the icons switch from the previous count to the current one and the star
        // effect is scheduled; at 2 s closing is allowed.
        if (m_leaveTime >= 1.5f)
        {
            detail.TangGuo1Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 0) ;
            detail.TangGuo2Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 1);
            detail.TangGuo3Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 2);
            StartCoroutine(PlayEffect(0.1f));
        }
        if (m_leaveTime >= 2f)
        {
            m_isClose = true;
        }
    }

    IEnumerator WaitCountDownTime()
    {
        // Refreshes the countdown text once a second while m_isCountDownTime stays true.
        while (m_isCountDownTime)
        {
            detail.CountDown_Text.text = GetCountDownTime();
            yield return new WaitForSeconds(1);
        }
    }

    private string GetCountDownTime()
    {
        string str = null;
        DateTime now = DateTime.Now;
        // Minutes left until local midnight, ignoring seconds: at 21:35 remain is 1440 - 1260 - 35
        // = 145, giving 02:25; at 00:00 it gives 24:00.
        int remain = 24 * 60 - now.Hour * 60 - now.Minute;
        int hours = remain / 60;
        int minutes = remain % 60;

        // Values under 10 get a leading zero.
        if (hours > 9)
        {
            str += hours;
        }
        else
        {
            str += "0" + hours;
        }

        str += ":";

        if (minutes > 9)
        {
            str += minutes;
        }
        else
        {
            str += "0" + minutes;
        }
        return str;
    }

    private void EventSuccessionSucceedUpdateHandle()
    {
        // Destroying the old rows first keeps repeated updates from stacking rows; prop clones are
        // children of their row and are destroyed with it.
        foreach (GameObject item in m_awardItems)
        {
            GameObject.Destroy(item);
        }
        m_awardItems.Clear();
        // One row per streak level from 1 to SuccessionSucceedMax, each with the reward types and
        // counts PlayerDataManager gives for that level.
        for (int i = 1; i <= Singleton<PlayerDataManager>.Instance.SuccessionSucceedMax; i++)
        {
            GameObject AwardGameObject = GameObject.Instantiate(detail.AwardItem_Image.gameObject, detail.AwardItem_Image.transform.parent);
            m_awardItems.Add(AwardGameObject);
            AwardGameObject.SetActive(true);
            List<int> types = Singleton<PlayerDataManager>.Instance.GetSuccessionSucceedAwardTypes(i);
            List<int> counts = Singleton<PlayerDataManager>.Instance.GetSuccessionSucceedAwardCounts(i);
            // Each prop is made by setting up the shared PropItem_Image template (icon, size,
            // count) and then cloning it into the row's Props child, so the clone copies the
            // settings of that moment.
            for (int j = 0; j < types.Count; j++)
            {
                // The add icon shows before every prop except the first in a row.
                detail.PropAddIcon_Image.enabled = (j > 0);
                int x = 284;
                int y = 200;
                // Scale is reset each time because the template is shared; otherwise a type 50 or
                // 51 prop would pass its scale on to the next.
                detail.PropIcon_Image.transform.localScale = new Vector3(0.35f, 0.35f, 1);
                //因为糖果和金币的icon特殊，单独调试
                if (types[j] == 50)
                {
                    x = 128;
                    y = 128;
                    detail.PropIcon_Image.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                }
                if (types[j] == 51)
                {
                    x = 76;
                    y = 76;
                    detail.PropIcon_Image.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                }

                detail.PropIcon_Image.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + types[j], x, y);
                detail.PropIcon_Image.SetNativeSize();
                detail.PropCount_Text.text = "x" + counts[j];

                GameObject PropGameObject = GameObject.Instantiate(detail.PropItem_Image.gameObject, AwardGameObject.transform.Find("Props"));
                PropGameObject.SetActive(true);
            }
        }

        // A null PassLevel.action selects the plain view; otherwise the panel reports a streak
        // change after a level.
        if (PassLevel.action == null)
        {
            DefaultOpenPanel();
        }
        else
        {
            PassLevelOpenPanel();
        }
    }

    private void DefaultOpenPanel()
    {
        // Shows the current count directly, with no slider animation, and starts the countdown
        // loop; buttons open after PlayEffect, about one second later.
        detail.Continuous_Image.gameObject.SetActive(false);
        detail.ContinuousSuccess_Image.gameObject.SetActive(true);
        detail.TangGuo1Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 0);
        detail.TangGuo2Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 1);
        detail.TangGuo3Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount > 2);
        detail.S_BtnContine_Button.gameObject.SetActive(true);
        detail.CountDownTime_Image.gameObject.SetActive(false);
        detail.ContinuousSuccessInfo_Text.text = Singleton<DataManager>.Instance.dDataLanguage["Continueremark1"][DataManager.Language];
        detail.ContinueText_Text.text = Singleton<DataManager>.Instance.dDataLanguage["Continueremark5"][DataManager.Language];
        detail.Contine_Text.text = Singleton<DataManager>.Instance.dDataLanguage["ExitBtn2"][DataManager.Language];

        // With count 2 and max 3 the slider shows 0.67; the float casts avoid integer division,
        // which would give 0.
        detail.Progress_Slider.value = (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount / (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedMax;

        detail.CountDown_Text.text = GetCountDownTime();
        m_isCountDownTime = true;
        StartCoroutine("WaitCountDownTime");
        StartCoroutine(PlayEffect(0.5f));
    }

    private void PassLevelOpenPanel()
    {
        detail.Continuous_Image.gameObject.SetActive(true);
        detail.ContinuousSuccess_Image.gameObject.SetActive(false);
        detail.S_BtnContine_Button.gameObject.SetActive(false);
        detail.CountDownTime_Image.gameObject.SetActive(false);
        // The icons first show the previous count, and the prop images show one per reward of the
        // current level, up to three.
        detail.TangGuo1Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedLastCount > 0);
        detail.TangGuo2Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedLastCount > 1);
        detail.TangGuo3Icon_Image.enabled = (Singleton<PlayerDataManager>.Instance.SuccessionSucceedLastCount > 2);
        List<int> types = Singleton<PlayerDataManager>.Instance.GetSuccessionSucceedAwardTypes(Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount);
        detail.ContinuousProp1_Image.gameObject.SetActive(types.Count > 0);
        detail.ContinuousProp2_Image.gameObject.SetActive(types.Count > 1);
        detail.ContinuousProp3_Image.gameObject.SetActive(types.Count > 2);
        detail.ContinuousInfo_Text.text = Singleton<DataManager>.Instance.dDataLanguage["Continueremark3"][DataManager.Language] + "\n" + Singleton<DataManager>.Instance.dDataLanguage["Continueremark4"][DataManager.Language];

        m_progressCurrent = (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedLastCount / (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedMax;
        m_progressTarget = (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount / (float)Singleton<PlayerDataManager>.Instance.SuccessionSucceedMax;
        // With no change there is nothing to animate, so only the star effect plays; otherwise
        // Update runs the slider from the previous value to the current one.
        if (Singleton<PlayerDataManager>.Instance.SuccessionSucceedLastCount == Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount)
        {
            m_isClose = false;
            StartCoroutine(PlayEffect(0.5f));
        }
        else
        {
            m_isClose = false;
            m_isStartProgress = true;
            m_leaveTime = 0;
        }
    }
    IEnumerator PlayEffect(float time)
    {
        // After the delay, shows the star for a count of exactly 1, 2 or 3 and none for other
        // counts, then allows closing half a second later.
        yield return new WaitForSeconds(time);
        jiesuan_star1.SetActive(Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount == 1);
        jiesuan_star2.SetActive(Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount == 2);
        jiesuan_star3.SetActive(Singleton<PlayerDataManager>.Instance.SuccessionSucceedCount == 3);
        yield return new WaitForSeconds(0.5f);
        m_isClose = true;
    }
}
