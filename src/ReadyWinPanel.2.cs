/*
 * Plays a short win celebration and then hands control back to PassLevel. It fades the mask to
 * half opacity and adds two mirrored ribbon copies under Panel. It plays a Spine animation, "add2"
 * in China and "add" elsewhere, and fades the mask back out. After 1.5 s it notifies PassLevel and
 * closes the panel.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReadyWinPanel : ReadyWinPanelBase
{
    public static ReadyWinPanel panel;

    public Text CELEBRATION;

    public GameObject caidai1;

    public GameObject caidai2;

    public GameObject celebration;

    private float iCloseTime = 1.5f;

    public override void InitUI()
    {
        panel = this;
        Singleton<DataManager>.Instance.SetLanguageFont(this.CELEBRATION, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "CELEBRATION", "Public");
        GameObject gameObject = base.transform.FindChild("mask").gameObject;
        // Fades the mask image to 0.5 alpha over 0.5 s. The fade back to 0 below is delayed 1.5 s,
        // so it starts after this one ends.
        ShortcutExtensions46.DOFade(gameObject.transform.GetComponent<Image>(), 0.5f, 0.5f);
        GameObject gameObject2 = base.transform.FindChild("Panel").gameObject;
        // Each copy is parented with worldPositionStays false, so the localPosition set next is
        // measured in Panel's space. The two ribbons sit at x = 246 and x = -246, mirrored about
        // Panel's centre.
        GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(this.caidai1);
        gameObject3.transform.SetParent(gameObject2.transform, false);
        gameObject3.transform.localPosition = new Vector3(246f, 136f, 0f);
        GameObject gameObject4 = (GameObject)UnityEngine.Object.Instantiate(this.caidai2);
        gameObject4.transform.SetParent(gameObject2.transform, false);
        gameObject4.transform.localPosition = new Vector3(-246f, 136f, 0f);
        ShortcutExtensions46.DOFade(gameObject.transform.GetComponent<Image>(), 0f, 0.5f).SetDelay(1.5f);
        // Unity's object check skips the animation when celebration is unassigned or has been
        // destroyed.
        if (this.celebration)
        {
            SkeletonAnimation component = this.celebration.GetComponent<SkeletonAnimation>();
            if (InitGame.isChina)
            {
                component.state.SetAnimation(0, "add2", false);
            }
            else
            {
                component.state.SetAnimation(0, "add", false);
            }
        }
        base.StartCoroutine(this.IEClose());
    }

    /// <summary>
    /// Calls PassLevel.action.SetbReadyWinUI before closing, so PassLevel is notified while the
    /// panel is still open.
    /// </summary>
    public IEnumerator IEClose()
    {
        yield return new WaitForSeconds(this.iCloseTime);
        PassLevel.action.SetbReadyWinUI();
        UI.Instance.ClosePanel(true, false);
        yield break;
    }
}
