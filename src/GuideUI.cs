/*
 * Drives the tutorial overlay: it shows a hint bubble with localized text, marks the board cells
 * the guide flags with value 2, and loops a hand icon between two such cells. A next button, or
 * any left click while bClickBtn is armed, plays the button animation and then, after
 * DataManager.btnAnimationTime, starts Guide's NextGuide coroutine. Inithide hides the bubble,
 * buttons, mask and hand between steps. The static action field points to the most recently
 * started instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;


public class GuideUI : MonoBehaviour {
	public GameObject BtnObj;
	public GameObject BtnObjF;
	public GameObject GuideObj;
	public Text GuideText;
    public static GuideUI action;
    public Sprite[] lguide_img;
    public GameObject guide_icon_hand;
    private GameObject _guide_icon_hand;

    public GameObject bgMask;

    public bool bClickBtn = false;
    // Use this for initialization
    void Start () {
        action = this;
        // The canvas renders in camera space on GameLogic's main camera, and action is assigned
        // only in Start, so other code reaches this instance only after Start has run.
        Canvas can = transform.GetComponent<Canvas>();
        can.renderMode = RenderMode.ScreenSpaceCamera;
        can.worldCamera = GameLogic.action.mainCameraS.GetComponent<Camera>();
        BaseUIAnimation.action.CreateButton(BtnObj.gameObject, true);
    }

    public void HideBgMask()
    {
        if (bgMask)
        {
            bgMask.gameObject.SetActive(false);
        }
    }

    public void ShowBgMask()
    {
        if (bgMask)
        {
            bgMask.gameObject.SetActive(true);
        }
    }

    public void moveCandyLoop()
    {
        List<Vector3> pos = new List<Vector3>();
        // Rows are scanned from the highest index down to 0 and columns left to right, so pos[0]
        // is the first flagged cell in that order; cells flagged 2 are expected to hold a candy.
        for (int i = Singleton<LevelManager>.Instance.GribVisibleSize.height - 1; i >= 0; i--)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
            {
                if (int.Parse(Guide.action.GuideObj[i, j]) == 2)
                {
                    pos.Add(CandySpawner.spawn.CandyObjArray[i, j].transform.localPosition );
                    CandySpawner.spawn.CandyObjArray[i, j].ShowTips(0.0f);
                }
                else
                {
                    if(CandySpawner.spawn.CandyObjArray[i, j] != null)
                    CandySpawner.spawn.CandyObjArray[i, j].HideTips();
                }
            }
        }

        // The hand appears only when exactly two cells are flagged; it starts on the first and
        // tweens to the second over 1.5 s, looping without end because the loop count is -1.
        if (pos.Count == 2)
        {
            Vector3 tmppos = pos[0];
            _guide_icon_hand = Instantiate(guide_icon_hand);
            _guide_icon_hand.transform.localScale = new Vector3(0.01f, 0.01f, 0.07f);
            _guide_icon_hand.transform.SetParent(CandySpawner.spawn.GuideParent.transform);
            // Scale is set again after SetParent because the one-argument overload keeps the world
            // transform, which rewrites the local scale relative to the parent.
            _guide_icon_hand.transform.localScale = new Vector3(0.01f, 0.01f, 0.07f);
            _guide_icon_hand.transform.localPosition = tmppos;
            _guide_icon_hand.transform.DOLocalMove(pos[1], 1.5f, false).SetEase(Ease.OutSine).SetLoops(-1);
        }
    }

    public void Inithide()
    {
        BtnObj.SetActive(false);
        bClickBtn = false;
        BtnObjF.SetActive(false);
        Destroy(_guide_icon_hand );
        GuideObj.SetActive(false);
        HideBgMask();
    }

    public void ShowBtn()
    {
    }

    public void SetGuideTextLocalPost(Vector3 pos) {
        GuideObj.transform.localPosition = pos;
    }

    public void ShowGuideObjText(string str, bool OneEnter = false,bool bBtn=true)
    {
        GuideObj.SetActive(true);
        Singleton<DataManager>.Instance.SetLanguageFont(GuideText,
                Singleton<DataManager>.Instance.LanguageColor[8],
                Singleton<DataManager>.Instance.LanguageColor[8],
                0.0f, str, "Public");
        // Sprite 0 is used when bBtn is true and sprite 1 otherwise, so lguide_img needs two
        // entries for the false case.
        if (bBtn)
        {
            GuideObj.GetComponent<Image>().sprite = lguide_img[0];
        }
        else
        {
            GuideObj.GetComponent<Image>().sprite = lguide_img[1];
        }
    }

    public void ShowGuideBtnText(string str, bool OneEnter = false)
    {
        // Switching both buttons off before on makes Unity rerun their OnEnable handlers even when
        // they were already active.
        BtnObj.SetActive(false);
        BtnObjF.SetActive(false);
        bClickBtn = true;
        BtnObj.SetActive(true);
        BtnObjF.SetActive(true);
    }

    public IEnumerator IEShowBtn()
    {
        // After half a second the button shows and bClickBtn is armed, so the next left click
        // anywhere advances the guide.
        yield return new WaitForSeconds(0.5f);
        BtnObj.SetActive(true);
        BtnObjF.SetActive(true);
        bClickBtn = true;
    }

    void Update() {
        if(Input.GetMouseButtonDown(0))
        {
            // Any left mouse press counts, not only one on the button; clearing bClickBtn first
            // means one press advances only one step.
            if (bClickBtn && DataManager.bClick)
            {
                bClickBtn = false;
                ClickNext();
            }
        }
    }

    public void ClickNext() {
        if (!DataManager.bClick) {
            return;
        }
        BaseUIAnimation.action.ClickButton(BtnObj.gameObject);
        // The wait lets the button animation finish before the guide moves on; both coroutines run
        // on this component.
        StartCoroutine(Call_ClickNext(DataManager.btnAnimationTime));
    }

    IEnumerator Call_ClickNext(float time) {
        yield return new WaitForSeconds(time);
        StartCoroutine(Guide.action.NextGuide());
    }
}
