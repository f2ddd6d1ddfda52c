/*
 * Runs a sale panel with two paths. The pay button waits for the button animation and then calls
 * the store purchase. The second path, `IEBuyStart`, drops in three images and then starts a
 * highlight that circles over them. Three chained coroutines, `ShowFx1` → `ShowFx2` → `ShowFx3` →
 * `ShowFx1`, move the highlight every 0.1 s. A separate `Stop` coroutine, after 3 s, sets `bStop`
 * and a random `iStop`. The step whose number matches `iStop` ends the loop and grants one of
 * three skill rewards, and `Stop` closes the panel 2 s later. `bClose` is false while the close
 * wait or the spin runs, and `Reward` sets it back to true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class SuperSalePanel : SuperSalePanelBase
{

    /// <summary>
    /// Set in `InitUI`, so other code can reach the panel that is open.
    /// </summary>
    public static SuperSalePanel panel;


    /// <summary>
    /// Template that `ZhuanStart` clones once under each of `Img1`–`Img3`, making the highlight for
    /// each image.
    /// </summary>
    public GameObject Back;
    public GameObject Img1;
    public GameObject Img2;
    public GameObject Img3;

    /// <summary>
    /// Both fields stay unset until `Stop` has waited 3 s. After that, `iStop` (1–3) names the
    /// `ShowFx` step that hands out the reward.
    /// </summary>
    bool bStop;
    int iStop;

    //外部控制 UI是否关闭
	public bool bOkClose;
    /// <summary>
    /// Set to false by `DownStart` and `ZhuanStart`, and set back to true only at the end of
    /// `Reward`.
    /// </summary>
    public bool bClose = true;

	public override void InitUI(){
        panel = this;
    }

    public override void OnPayButton(){//IAP购买按钮
        // The delay lets the button animation finish before the purchase starts.
        StartCoroutine(Call_Pay(DataManager.btnAnimationTime));        
    }
    IEnumerator Call_Pay(float time)
    {        
        yield return new WaitForSeconds(time);     
        PayManager.pay.Pay("CandyDay_499_022");     //IAP购买       
		// Writes the key as 1 right after `Pay` is called.
		Singleton<DataManager> .Instance.SaveDBKey ("PayKeyLogCandyDay_499_02",1);
    }

    public void BuyStart(){
    }

    public void DownStart()//IAP购买完成时候，延时关闭UI
    {
        // `bClose` stays false during the 2.5 s wait before `ClosePanel`.
        bClose = false;
        StartCoroutine(IEDownStart());
    }
    IEnumerator IEDownStart()
    {
        yield return new WaitForSeconds(2.5f);
        UI.Instance.ClosePanel();
    }

    /// <summary>
    /// Shows `Img1`–`Img3` and hides the children named "Image1"–"Image3". If a child is missing,
    /// `Find` returns null and `.gameObject` throws. After 2.5 s, each image pops 1.2 → 0.9 → 1
    /// over 0.3 s and then starts the drop chain.
    /// </summary>
    IEnumerator IEBuyStart(){ 
        Img1.SetActive(true);
        Img2.SetActive(true);
        Img3.SetActive(true);

        GameObject _img1 = transform.Find ("Image1").gameObject;
        _img1.SetActive (false);
        GameObject _img2 = transform.Find ("Image2").gameObject;
        _img2.SetActive (false);
        GameObject _img3 = transform.Find ("Image3").gameObject;
        _img3.SetActive (false);

        yield return new WaitForSeconds (2.5f);
        Img1.transform.DOScale (1.2f, 0.1f);
        Img1.transform.DOScale (0.9f, 0.1f).SetDelay(0.1f);
        Img1.transform.DOScale (1, 0.1f).SetDelay(0.2f);

        Img2.transform.DOScale (1.2f, 0.1f);
        Img2.transform.DOScale (0.9f, 0.1f).SetDelay(0.1f);
        Img2.transform.DOScale (1, 0.1f).SetDelay(0.2f);

        Img3.transform.DOScale (1.2f, 0.1f);
        Img3.transform.DOScale (0.9f, 0.1f).SetDelay(0.1f);
        Img3.transform.DOScale (1, 0.1f).SetDelay(0.2f);

        Sequence ts = DOTween.Sequence ();
        // `Img1` drops to local Y −390 in 0.1 s and then rises to 60 over 0.6 s. `fly2` runs when
        // the drop ends, so each image starts while the one before it is still rising.
        ts.Append (Img1.transform.DOLocalMoveY (-390, 0.1f).SetEase (Ease.OutSine).SetDelay(0.2f).OnComplete (fly2));
            ts.Append(Img1.transform.DOLocalMoveY (60, 0.6f).SetEase (Ease.OutSine));
        
    }
    void fly2(){
        Sequence ts = DOTween.Sequence ();
        ts.Append (Img2.transform.DOLocalMoveY (-390, 0.1f).SetEase (Ease.OutSine).OnComplete(fly3));
        ts.Append(Img2.transform.DOLocalMoveY (60, 0.6f).SetEase (Ease.OutSine));

    }
    void fly3(){
        Sequence ts = DOTween.Sequence ();
        ts.Append (Img3.transform.DOLocalMoveY (-390, 0.1f).SetEase (Ease.OutSine));
        // The spin starts only when `Img3`'s rise completes, which is the last tween of the chain.
        ts.Append(Img3.transform.DOLocalMoveY (60, 0.6f).SetEase (Ease.OutSine).OnComplete(ZhuanStart));
    }


    void ZhuanStart()
    {
        bClose = false;
        // Each clone starts hidden at its image's local origin, and the `ShowFx` steps switch
        // exactly one of them on at a time.
        GameObject _FxBack1 = GameObject.Instantiate (Back);
        _FxBack1.transform.SetParent (Img1.transform);
        _FxBack1.transform.localPosition = new Vector3 (0,0,0);
        _FxBack1.SetActive (false);

        GameObject _FxBack2 = GameObject.Instantiate (Back);
        _FxBack2.transform.SetParent (Img2.transform);
        _FxBack2.transform.localPosition = new Vector3 (0,0,0);
        _FxBack2.SetActive (false);

        GameObject _FxBack3 = GameObject.Instantiate (Back);
        _FxBack3.transform.SetParent (Img3.transform);
        _FxBack3.transform.localPosition = new Vector3 (0,0,0);
        _FxBack3.SetActive (false);

        StartCoroutine (ShowFx1 (_FxBack1,_FxBack2,_FxBack3));
        // The integer `Random.Range` excludes its upper bound, so this yields 1, 2 or 3.
        int iStopRand = UnityEngine.Random.Range (1, 4);
        StartCoroutine(Stop(iStopRand));
    }
    /// <summary>
    /// Each step waits 0.1 s, so one full lap takes 0.3 s. Every step starts a new coroutine for
    /// the next one, and the loop stops only when a step grants the reward.
    /// </summary>
    IEnumerator ShowFx1(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
       
        yield return new WaitForSeconds (0.1f);
        _FxBack1.SetActive (true);
        _FxBack2.SetActive (false);
        _FxBack3.SetActive (false);

        // The check runs after this step's highlight is shown. For example, if `iStop` is 2 and
        // `bStop` turns true during this wait, this step passes on and `ShowFx2` grants the
        // reward. The reward therefore always lands on the image that is lit, within one lap of
        // the stop.
        if (bStop && iStop == 1) {
            SoundController.Sound.playNow ("reward");
			yield return new WaitForSeconds (0.5f);
			Reward (1);
		} else {
            StartCoroutine (ShowFx2 (_FxBack1,_FxBack2,_FxBack3));
		}
	}
    /// <summary>
    /// The reward comes at about 3.5–3.8 s: the stop at 3 s, up to 0.3 s of spin, then a 0.5 s
    /// sound wait. The panel closes at 5 s, after the reward.
    /// </summary>
    IEnumerator Stop(int _iStop){

        yield return new WaitForSeconds (3f);
        bStop = true;
		bOkClose = true;
        iStop = _iStop;


        yield return new WaitForSeconds (2);
        UI.Instance.ClosePanel();
	}

    /// <summary>
    /// Hides the images and the child named "mask". Value 1 shows skill icon 3 and grants brush, 2
    /// shows icon 4 and grants dropper, and 3 shows icon 5 and grants cream. Any other value grants
    /// nothing but still sets `bClose`.
    /// </summary>
    public void Reward(int iStopRand){
        Img1.SetActive (false);
        Img2.SetActive (false);
        Img3.SetActive (false);

		Image Mask = gameObject.transform.Find("mask").GetComponent<Image>();
		Mask.gameObject.SetActive (false);



        List<int> rLevel = new List<int>();
        List<int> rRiffle = new List<int>();
        if (iStopRand == 1) {
            MapController.controller.ShowSkillIconForSuperSaleUI(3);
            Singleton<UserManager>.Instance.SendRewardSkill (0, 2, Put_SkillType.skill_brush);
        }

        if (iStopRand == 2) {
            MapController.controller.ShowSkillIconForSuperSaleUI(4);
            Singleton<UserManager>.Instance.SendRewardSkill (0, 2, Put_SkillType.skill_dropper);
        }

        if (iStopRand == 3) {
            MapController.controller.ShowSkillIconForSuperSaleUI(5);
            Singleton<UserManager>.Instance.SendRewardSkill (0, 2, Put_SkillType.skill_cream);
        }

        bClose = true;
    }

    IEnumerator ShowFx2(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
        
        yield return new WaitForSeconds (0.1f);
        _FxBack1.SetActive (false);
        _FxBack2.SetActive (true);
        _FxBack3.SetActive (false);

        if (bStop && iStop == 2) {
            SoundController.Sound.playNow ("reward");
			yield return new WaitForSeconds (0.5f);
			Reward (2);
		} else {
            StartCoroutine (ShowFx3 (_FxBack1,_FxBack2,_FxBack3));
			
		}
	}
    IEnumerator ShowFx3(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
       
        yield return new WaitForSeconds (0.1f);
        _FxBack1.SetActive (false);
        _FxBack2.SetActive (false);
        _FxBack3.SetActive (true);

        if (bStop && iStop == 3) {
            SoundController.Sound.playNow ("reward");
			yield return new WaitForSeconds (0.5f);
			Reward (3);

		} else {
            StartCoroutine (ShowFx1 (_FxBack1,_FxBack2,_FxBack3));
			
		}
	}

	
}
