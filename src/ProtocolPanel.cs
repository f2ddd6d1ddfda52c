/*
 * Shows two agreement toggles and lets OK close the panel only when both are on, swapping the OK
 * button sprite to match. DetectionToggle recomputes that state and first runs in InitUI.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProtocolPanel : ProtocolPanelBase
{
    public static ProtocolPanel panel;

    public Toggle select1toggle;
    public Toggle select2toggle;
    public Image OkButtonImage;
    public Sprite[] BtnSprite;

    /// <summary>
    /// true是可以点击，false不可以点击；sprite[0]对应true，sprite[1]对应false
    /// </summary>
    private bool isClick;

    public override void InitUI()
    {
        panel = this;
        DetectionToggle();
    }

    /// <summary>
    /// 检测两个协议是否都已勾选
    /// </summary>
    public void DetectionToggle()
    {
        if (select1toggle.isOn && select2toggle.isOn)
        {
            isClick = true;
            OkButtonImage.sprite = BtnSprite[0];
        }
        else
        {
            isClick = false;
            OkButtonImage.sprite = BtnSprite[1];
        }
    }

    public override void OnOKButton()
    { 
        // Accepting closes the panel and then saves DB_Anewuser as 1; while either toggle is off,
        // the press does nothing.
        if (isClick)
        {
            UI.Instance.ClosePanel();
            Singleton<DataManager>.Instance.SaveDBKey("DB_Anewuser", 1);        
        }
    }

    public void candy2()
    {

    }


}
