/*
 * Drives the OK button of a notice panel whose behaviour depends on
 * DataManager.Instance.ADNotificationNumber. With value 1 the button asks PayManager for an ad.
 * With value 2 the panel shows a loading remark and the button only closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADNotificationPanel : ADNotificationPanelBase{

    public static ADNotificationPanel panel;

    public Text Remark;

    public override void InitUI()
    {
        // Static handle to the instance initialised last.
        panel = this;
        if(DataManager.Instance.ADNotificationNumber == 2)
        {
            Remark.text = "广告正在加载";
        }
    }


    public override void OnOkButton()
    {
        if (DataManager.Instance.ADNotificationNumber == 1)
        {
            // On a Windows editor or player no ad is shown; the video callback runs at once with
            // "free".
            if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                PayManager.pay.VideoCallBack("free");
            }
            else if(InitGame.isChina)
            {
                // In the level scene the tag passed is "gift", elsewhere "free"; outside China and
                // Windows, value 1 does nothing here.
                if(DataManager.Instance.ChangeSceneType == EnumSceneType.LevelScene)
                {
                    PayManager.pay.ShowChinaAwardAd("gift");
                }
                else
                {
                    PayManager.pay.ShowChinaAwardAd("free");
                }
            }
        }
        else if(DataManager.Instance.ADNotificationNumber == 2)
        {
            UI.Instance.ClosePanel(true, false, false);
        }
    }
}
