/*
 * Runs a reward pop-up in a fixed timed chain. IEBuyStart swaps the static images for the animated
 * icons, waits 2.5 s, then bounces and drops them one after another: Img1's drop calls fly2,
 * Img2's drop calls fly3, and Img3's return calls ZhuanStart. ZhuanStart starts a highlight that
 * cycles through ShowFx1, ShowFx2 and ShowFx3, and it starts Stop, which after 3 s writes the
 * shared bStop and iStop fields. The cycle halts on the chosen icon and calls Reward, and Stop
 * closes the pop-up 2 s later. bClose decides whether the close button works.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class SuperSaleUI : BaseUI
{
    public GameObject CloseBtn;
    public GameObject PayBtn;

    /// <summary>
    /// Assigned in OnStart, so it refers to the most recently started instance.
    /// </summary>
    public static SuperSaleUI action;

    
    public GameObject Back;

    public GameObject Img1;
    public GameObject Img2;
    public GameObject Img3;

    /// <summary>
    /// Written only by Stop and read by the ShowFx coroutines at every 0.1 s step. The highlight
    /// keeps cycling until bStop is true and iStop equals the index of the icon just lit.
    /// </summary>
    bool bStop;
    int iStop;

    /// <summary>
    /// Set to true by Stop at the same moment the highlight is told to halt.
    /// </summary>
    public bool bOkClose = false;

    /// <summary>
    /// While false, CloseSaleUI ignores clicks. DownStart and ZhuanStart clear it, and Reward sets
    /// it again.
    /// </summary>
    public bool bClose = true;

    

    public override EnumUIType GetUIType()
    {
        return EnumUIType.SuperSaleUI;
    }

    public override void OnStart()
    {
        action = this;

        BaseUIAnimation.action.CreateButton(PayBtn.gameObject, true);
    }

    public void BuyStart()
    {
        StartCoroutine(IEBuyStart());
    }

    public void DownStart()
    {
        bClose = false;

        StartCoroutine(IEDownStart());
    }

    IEnumerator IEDownStart()
    {
        yield return new WaitForSeconds(2.5f);
        CloseUI(false);
    }
    
    IEnumerator IEBuyStart()
    {
        Img1.SetActive(true);
        Img2.SetActive(true);
        Img3.SetActive(true);

        // Hides the children Image1 to Image3 found by path. Transform.Find returns null for a
        // missing path, which would throw here.
        GameObject img1 = this.transform.Find("Panel/bg/Image1").gameObject;
        img1.SetActive(false);
        GameObject img2 = this.transform.Find("Panel/bg/Image2").gameObject;
        img2.SetActive(false);
        GameObject img3 = this.transform.Find("Panel/bg/Image3").gameObject;
        img3.SetActive(false);

        yield return new WaitForSeconds(2.5f);
        // These three tweens start at 0, 0.1 and 0.2 s, giving a 0.3 s bounce from 1.2 to 0.9 and
        // then to 1.0.
        Img1.transform.DOScale(1.2f, 0.1f);
        Img1.transform.DOScale(0.9f, 0.1f).SetDelay(0.1f);
        Img1.transform.DOScale(1.0f, 0.1f).SetDelay(0.2f);

        Img2.transform.DOScale(1.2f, 0.1f);
        Img2.transform.DOScale(0.9f, 0.1f).SetDelay(0.1f);
        Img2.transform.DOScale(1.0f, 0.1f).SetDelay(0.2f);

        Img3.transform.DOScale(1.2f, 0.1f);
        Img3.transform.DOScale(0.9f, 0.1f).SetDelay(0.1f);
        Img3.transform.DOScale(1.0f, 0.1f).SetDelay(0.2f);

        // After 0.2 s the icon drops to local y -390 in 0.1 s. Its OnComplete starts fly2 while
        // Img1 rises back to y 60 over 0.6 s.
        Sequence ts = DOTween.Sequence();
        ts.Append(Img1.transform.DOLocalMoveY(-390, 0.1f).SetEase(Ease.OutSine)
                        .SetDelay(0.2f).OnComplete(fly2)
                        )
          .Append(Img1.transform.DOLocalMoveY(60, 0.6f).SetEase(Ease.OutSine)
                        );


    }

    void fly2()
    {

        Sequence ts = DOTween.Sequence();
        ts.Append(Img2.transform.DOLocalMoveY(-390, 0.1f).SetEase(Ease.OutSine)
                        .OnComplete(fly3)
                        )
          .Append(Img2.transform.DOLocalMoveY(60, 0.6f).SetEase(Ease.OutSine)
                        );
    }

    void fly3()
    {

        Sequence ts = DOTween.Sequence();
        // Only Img3's rise carries a callback, so ZhuanStart runs once, 0.7 s after fly3 starts.
        ts.Append(Img3.transform.DOLocalMoveY(-390, 0.1f).SetEase(Ease.OutSine)
                        )
          .Append(Img3.transform.DOLocalMoveY(60, 0.6f).SetEase(Ease.OutSine)
                        .OnComplete(ZhuanStart)
                        );
    }

    void ZhuanStart()
    {
        bClose = false;

        // Each highlight copy is created hidden and centred on its icon. ShowFx1 to ShowFx3 then
        // toggle which copy is visible.
        GameObject FxBack1 = GameObject.Instantiate(Back);
        FxBack1.transform.SetParent(Img1.transform);
        FxBack1.transform.localPosition = new Vector3(0, 0, 0);
        FxBack1.SetActive(false);

        GameObject FxBack2 = GameObject.Instantiate(Back);
        FxBack2.transform.SetParent(Img2.transform);
        FxBack2.transform.localPosition = new Vector3(0, 0, 0);
        FxBack2.SetActive(false);

        GameObject FxBack3 = GameObject.Instantiate(Back);
        FxBack3.transform.SetParent(Img3.transform);
        FxBack3.transform.localPosition = new Vector3(0, 0, 0);
        FxBack3.SetActive(false);

        StartCoroutine(ShowFx1(FxBack1, FxBack2, FxBack3));

        // The int overload excludes the upper bound, so the result is 1, 2 or 3. For example, 2
        // leads to Reward(2) and grants skill_dropper.
        int iStopRand = Random.Range(1, 4);
        StartCoroutine(Stop(iStopRand));
    }

    /// <summary>
    /// Hides the icons and the mask, then maps 1, 2 and 3 to skill icons 3, 4 and 5 and to brush,
    /// dropper and cream. Any other value grants nothing but still re-enables closing.
    /// </summary>
    public void Reward(int iStopRand)
    {
        Img1.SetActive(false);
        Img2.SetActive(false);
        Img3.SetActive(false);

        Image Frame = this.gameObject.transform.Find("mask").GetComponent<Image>();

        Frame.gameObject.SetActive(false);

        List<int> ReturnList1 = new List<int>();
        List<int> ReturnList2 = new List<int>();

        if (iStopRand == 1)
        {
            MapController.controller.ShowSkillIconForSuperSaleUI(3);

            Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_brush);
        }

        if (iStopRand == 2)
        {
            MapController.controller.ShowSkillIconForSuperSaleUI(4);
            Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_dropper);
        }

        if (iStopRand == 3)
        {
            MapController.controller.ShowSkillIconForSuperSaleUI(5);

            Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_cream);
        }

        bClose = true;
    }

    /// <summary>
    /// After the flag is set, the highlight reaches the chosen icon within 0.3 s and waits 0.5 s
    /// for the sound. Reward therefore runs at most about 0.8 s after the flag, before CloseUI runs
    /// at 2 s.
    /// </summary>
    IEnumerator Stop(int _iStop)
    {
        yield return new WaitForSeconds(3.0f);
        bStop = true;
        bOkClose = true;
        iStop = _iStop;

        yield return new WaitForSeconds(2.0f);
        CloseUI(false);
    }

    /// <summary>
    /// Each step waits 0.1 s, lights only its own highlight, and either grants the reward or starts
    /// the next step. ShowFx3 wraps back to ShowFx1, so one full cycle takes 0.3 s.
    /// </summary>
    IEnumerator ShowFx1(GameObject _FxBack1, GameObject _FxBack2, GameObject _FxBack3)
    {
        yield return new WaitForSeconds(0.1f);
        _FxBack1.SetActive(true);
        _FxBack2.SetActive(false);
        _FxBack3.SetActive(false);



        if (bStop && iStop == 1)
        {
            SoundController.Sound.playNow("reward");
            yield return new WaitForSeconds(0.5f);
            Reward(1);
        }
        else
        {
            StartCoroutine(ShowFx2(_FxBack1, _FxBack2, _FxBack3));
        }
    }

    IEnumerator ShowFx2(GameObject _FxBack1, GameObject _FxBack2, GameObject _FxBack3)
    {
        yield return new WaitForSeconds(0.1f);
        _FxBack1.SetActive(false);
        _FxBack2.SetActive(true);
        _FxBack3.SetActive(false);

        if (bStop && iStop == 2)
        {
            SoundController.Sound.playNow("reward");
            yield return new WaitForSeconds(0.5f);
            Reward(2);
        }
        else
        {
            StartCoroutine(ShowFx3(_FxBack1, _FxBack2, _FxBack3));
        }
    }

    IEnumerator ShowFx3(GameObject _FxBack1, GameObject _FxBack2, GameObject _FxBack3)
    {
        yield return new WaitForSeconds(0.1f);
        _FxBack1.SetActive(false);
        _FxBack2.SetActive(false);
        _FxBack3.SetActive(true);

        if (bStop && iStop == 3)
        {
            SoundController.Sound.playNow("reward");
            yield return new WaitForSeconds(0.5f);
            Reward(3);
        }
        else
        {
            StartCoroutine(ShowFx1(_FxBack1, _FxBack2, _FxBack3));
        }
    }

    /// <summary>
    /// Does nothing while bClose is false or DataManager.bClick is false. Otherwise it closes after
    /// the button animation time.
    /// </summary>
    public void CloseSaleUI()
    {
        if(bClose)
        {
            if (!DataManager.bClick)
                return;
            BaseUIAnimation.action.ClickButton(CloseBtn.gameObject); 
            StartCoroutine(Call_CloseLoveSaleUI(DataManager.btnAnimationTime));

        }
    }

    public void Pay()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(PayBtn.gameObject);

        StartCoroutine(Call_Pay(DataManager.btnAnimationTime));


        
    }

    /// <summary>
    /// Waits for the button animation, then requests the fixed product id.
    /// </summary>
    IEnumerator Call_Pay(float time)
    {
        yield return new WaitForSeconds(time);

        PayManager.pay.Pay("CandyDay_499_022");
    }

    IEnumerator Call_CloseLoveSaleUI(float time)
    {
        yield return new WaitForSeconds(time);
        CloseUI(false);
    }

    void Update ()
    {
	    
	}

    
}
