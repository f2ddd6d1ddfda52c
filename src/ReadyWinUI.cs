/*
 * Shows a timed celebration overlay. OnStart sets the translated label, draws the canvas through
 * the main camera, fades a mask in and out, places two ribbon copies mirrored about the centre and
 * plays a one-shot character animation. It then starts IEClose, which waits iCloseTime before
 * telling PassLevel and closing itself. The static action field points at the most recently
 * started popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class ReadyWinUI : BaseUI
{
    /// <summary>
    /// Set in OnStart, so it always refers to the latest started instance.
    /// </summary>
    public static ReadyWinUI action;
    public Text CELEBRATION;

    public GameObject caidai1;
    public GameObject caidai2;
    public GameObject celebration;

    private bool bClose = false;
    /// <summary>
    /// Seconds before IEClose closes the popup; the mask fade-out also ends at 1.5 + 0.5 = 2 s.
    /// </summary>
    private float iCloseTime = 2.0f;

    public override EnumUIType GetUIType()
    {
        //手动返回EnumUIType枚举类型
        return EnumUIType.ReadyWinUI;
    }

    public override void OnStart()
    {
        action = this;
        Singleton<DataManager>.Instance.SetLanguageFont(CELEBRATION, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "CELEBRATION", "Public");

        //----------设置Canvas渲染模式Event Camera----------
        var canvas = transform.GetComponent<Canvas>();
        // Draws the canvas through the game's main camera, so GameLogic.action must already exist
        // when this popup starts.
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = GameLogic.action.mainCameraS.GetComponent<Camera>();

        //----------创建彩带----------
        GameObject objMask = transform.FindChild("mask").gameObject;
        // Fades the mask to half opacity over 0.5 s.
        objMask.transform.GetComponent<Image>().DOFade(0.5f, 0.5f);

        GameObject objPanel = transform.FindChild("Panel").gameObject;
        GameObject obj1 = GameObject.Instantiate(caidai1) as GameObject;
        // Passing false keeps the prefab's local transform, so the positions below are relative to
        // Panel.
        obj1.transform.SetParent(objPanel.transform, false);
        obj1.transform.localPosition = new Vector3(246, 136, 0);

        GameObject obj2 = GameObject.Instantiate(caidai2) as GameObject;
        obj2.transform.SetParent(objPanel.transform, false);
        obj2.transform.localPosition = new Vector3(-246, 136, 0);

        // The 1.5 s delay lets the fade-in (0 to 0.5 s) finish first; the fade-out then runs from
        // 1.5 s to 2.0 s.
        objMask.transform.GetComponent<Image>().DOFade(0, 0.5f).SetDelay(1.5f);

        //----------创建度娘----------
        if (celebration)
        {
            SkeletonAnimation sa = celebration.GetComponent<SkeletonAnimation>();

            // InitGame.isChina picks "add2" over "add"; either plays once on track 0.
            if (InitGame.isChina)
            {
                sa.state.SetAnimation(0, "add2", false);
            }
            else
            {
                sa.state.SetAnimation(0, "add", false);
            }
        }


        StartCoroutine(IEClose());
    }

    /// <summary>
    /// 关闭Tip
    /// </summary>
    public IEnumerator IEClose()
    {
        yield return new WaitForSeconds(iCloseTime);
        // PassLevel is told before CloseUI runs.
        PassLevel.action.SetbReadyWinUI();
        CloseUI(false);
    }

    public void Update()
    {

    }

    //砖石选择函数
    private void CandySelecter()
    {
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }
}
