/*
 * Shows the level goal on a banner, then closes it and marks the level as started. Two coroutines
 * run: one counts iCountTime down from 2 once a second, and one closes the panel after 3 s. A
 * click closes it sooner, but only after the countdown reaches 0. bClose makes sure only the first
 * of these two ways closes the panel. Every opening also raises InToCount, which PlayPanel reads.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReadyGoPanel : ReadyGoPanelBase
{
    public static ReadyGoPanel panel;

    public Text TextRemark;

    public Sprite diban1;

    public Sprite diban2;

    public Image bg1;

    public Image bg2;

    /// <summary>
    /// Static, so it keeps its value between banners. InitUI resets it to 2, and clicks are ignored
    /// until CountTime brings it to 0.
    /// </summary>
    private static int iCountTime = 2;

    /// <summary>
    /// Set by whichever close path runs first. It stops OnUpdate from polling clicks and stops
    /// IEClose from closing a second time.
    /// </summary>
    private bool bClose;

    private float iCloseTime = 3f;

    public override void InitUI()
    {
        panel = this;
        // Counts banner openings for PlayPanel, which resets the count when it reaches 3.
        Singleton<DataManager>.Instance.InToCount++;
        SoundController.Sound.playNow("ui_infoboard_in");
        this.InitLanguageFont();
        int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
        if (num == 8)
        {
            this.bg1.sprite = this.diban1;
            this.bg2.sprite = this.diban2;
            this.TextRemark.color = new UnityEngine.Color(0.9254902f, 0.11764706f, 0.5529412f, 1f);
        }
        // Must be reset before the coroutines start. The static still holds 0 from the previous
        // banner, which would let the first click close this one at once.
        ReadyGoPanel.iCountTime = 2;
        base.StartCoroutine(this.IEClose());
        base.StartCoroutine(this.CountTime());
    }

    public IEnumerator CountTime()
    {
        while (ReadyGoPanel.iCountTime > 0)
        {
            yield return new WaitForSeconds(1f);
            ReadyGoPanel.iCountTime--;
        }
        yield break;
    }

    public IEnumerator IEClose()
    {
        yield return new WaitForSeconds(this.iCloseTime);
        if (!this.bClose)
        {
            this.bClose = true;
            PassLevel.isLevelStart = true;
            SoundController.Sound.playNow("ui_infoboard_out");
            UI.Instance.ClosePanel(true, false);
            if (Singleton<LevelManager>.Instance.isOpenGuide)
            {
                Guide.action.StartGuide();
            }
        }
        yield break;
    }

    public override void OnUpdate()
    {
        // Polls for clicks every update until the panel has been closed.
        if (!this.bClose)
        {
            this.CandySelecter();
        }
    }

    private void CandySelecter()
    {
        // Opened at time 0, the countdown reaches 1 at 1 s and 0 at 2 s. A click from then on
        // closes the banner without the "out" sound. Without a click, IEClose closes it at 3 s and
        // plays that sound.
        if (Input.GetMouseButtonDown(0) && ReadyGoPanel.iCountTime <= 0)
        {
            this.bClose = true;
            PassLevel.isLevelStart = true;
            UI.Instance.ClosePanel(true, false);
            if (Singleton<LevelManager>.Instance.isOpenGuide)
            {
                Guide.action.StartGuide();
            }
        }
    }

    /// <summary>
    /// Uses the level type's goal text and replaces "%s" with iNumber only for types up to 4, 7 and
    /// 9, then turns each "BR" into a line break.
    /// </summary>
    public void InitLanguageFont()
    {
        int index = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
        Singleton<DataManager>.Instance.SetLanguageFont(this.TextRemark, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "Level_Type_" + index, "Public");
        string text = Singleton<DataManager>.Instance.dDataLanguage["Level_Type_" + index][DataManager.Language];
        if (index <= 4 || index == 7 || index == 9)
        {
            int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
            text = text.Replace("%s", num + string.Empty);
        }
        text = text.Replace("BR", "\n");
        this.TextRemark.text = text;
    }
}
