/*
 * Fills one reward icon: SetSig sets the count label and loads the booster sprite for the given
 * ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChinaSign1 : MonoBehaviour
{
    public Text NumberText;
    #region 初始化
    void Start()
    {

    }

    public void SetSig(int index, int icount)
    {
        // Negative counts are shown as x1; zero stays x0.
        if (icount < 0)
        {
            icount = 1;
        }
        NumberText.text = "x" + icount;
        GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + index, 284, 200);
    }

    #endregion

    #region 回调

    void Update()
    {

    }
    #endregion
}
