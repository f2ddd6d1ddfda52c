/*
 * Shows one day of a sign-in grid. SetDay labels the cell, swaps in the day-7 sprite and spawns
 * one ChinaSign1 reward icon per entry of that day's dDataSignchina row. SetState and mingtian
 * switch between the right1 and right2 markers, either at once or with DOTween scale animations.
 * The animated SetState path chains a pop-in of OkNumber, a particle burst and, after a delay, the
 * swap to right2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ChinaSign : MonoBehaviour
{
    public Sprite SevImg;
    public Text NumText;
    public Text okNumText;
    public GameObject OkNumber;
    public GameObject right1;
    public GameObject right2;
    public GameObject RewardObj;
    public GameObject RewardObjF;
    public GameObject Parsign;

    int iDay = 1;

    #region 初始化
    void Start()
    {
        
    }

    public void SetDay(int index)
    {
        iDay = index;
        NumText.text = index + string.Empty;
        okNumText.text = index + string.Empty;
        if (index == 7)
        {
            GetComponent<Image>().sprite = SevImg;
        }
        // icon and inumber1 are parallel '|' lists of item IDs and counts. '2|7' with '1|3'
        // creates two icons: item 2 x1 and item 7 x3.
        string stemp1 = Singleton<DataManager>.Instance.dDataSignchina[index.ToString()]["icon"];
        string stemp2 = Singleton<DataManager>.Instance.dDataSignchina[index.ToString()]["inumber1"];
        for (int i = 0; i < stemp1.Split('|').Length; i++)
        {
            GameObject obj = Instantiate(RewardObj);
            obj.transform.SetParent(RewardObjF.transform, false);
            obj.SetActive(true);
            ChinaSign1 script = obj.GetComponent<ChinaSign1>();
            script.SetSig(int.Parse(stemp1.Split('|')[i]), int.Parse(stemp2.Split('|')[i]));
        }
        // With two entries, the grid is moved right by 50 and its spacing narrowed. The move is
        // added to the current position, so each further call shifts it again.
        if (stemp1.Split('|').Length == 2)
        {
            RewardObjF.transform.localPosition += new Vector3(50, 0, 0);
            RewardObjF.GetComponent<GridLayoutGroup>().spacing = new Vector2(-130f, 0f);
        }
    }

    public void SetState(bool b,bool ban = false)
    {
        if (ban)
        {
            // Animated path: OkNumber grows from 0 to 1.2, then settles to 0.9 and 1.0, 0.4 s in
            // total, before parshow runs.
            OkNumber.transform.localScale = new Vector3(0f, 0f, 1f);
            OkNumber.SetActive(true);
            Sequence s = DOTween.Sequence();
            s.Append(OkNumber.transform.DOScale(1.2f, 0.2f)).Append(OkNumber.transform.DOScale(0.9f, 0.1f)).Append(OkNumber.transform.DOScale(1.0f, 0.1f)).OnComplete(parshow);
        }
        else
        {
            // Instant path: OkNumber's visibility follows b, and right2 is only turned on when b
            // is true, never off.
            if (b)
            {
                right2.SetActive(true);
            }
            OkNumber.SetActive(b);
        }
    }

    private void parshow()
    {
        GameObject obj = Instantiate(Parsign);
        obj.transform.SetParent(transform, false);
        obj.transform.GetComponent<ParticleSystem>().Play();
        Debug.Log("1111223" + obj.transform.localScale);
        // The particle clone is removed after 1 s, and the marker swap follows 1.5 s after the
        // burst starts.
        Destroy(obj, 1f);
        StartCoroutine(finesShow());
    }

    IEnumerator finesShow()
    {
        yield return new WaitForSeconds(1.5f);
        right1.SetActive(false);
        right2.SetActive(true);
        // right2 starts enlarged at 1.5, bounces to 0.8 and 1.1 and rests at 1.0, while its image
        // fades to full alpha over 0.5 s.
        right2.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        Sequence s = DOTween.Sequence();
        s.Append(right2.transform.DOScale(0.8f, 0.2f)).Append(right2.transform.DOScale(1.1f, 0.1f)).Append(right2.transform.DOScale(1.0f, 0.1f));
        right2.transform.GetComponent<Image>().DOFade(1f, 0.5f);
    }
    #endregion

    public void mingtian(bool ban = false)
    {
        if (ban)
        {
            // The animated path waits 2.5 s, then shows right1 with the same bounce; the instant
            // path swaps at once.
            StartCoroutine(mingtianShow());
        }
        else
        {
            right1.SetActive(true);
            right2.SetActive(false);
        }
    }

    IEnumerator mingtianShow()
    {
        yield return new WaitForSeconds(2.5f);
        right1.SetActive(true);
        right2.SetActive(false);
        right1.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        Sequence s = DOTween.Sequence();
        s.Append(right1.transform.DOScale(0.8f, 0.2f)).Append(right1.transform.DOScale(1.1f, 0.1f)).Append(right1.transform.DOScale(1.0f, 0.1f));
        right1.transform.GetComponent<Image>().DOFade(1f, 0.5f);
    }

    #region 回调

    void Update()
    {

    }
    #endregion
}
