/*
 * Rewarded-video panel; on the Windows editor or player the video callback runs at once instead of
 * a video. Closing sets DataManager.bBuyLivesUI before the panel closes.
 */
using UnityEngine;

public class GoogleVideoPanel : GoogleVideoPanelBase
{
    public static GoogleVideoPanel panel;
    // Use this for initialization
    public override void InitUI()
    {
        panel = this;
    }


    //点击免费领取金币
    public override void OnRetryt_Button()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor ||
           Application.platform == RuntimePlatform.WindowsPlayer
            )
        {
            PayManager.pay.VideoCallBack();
            return;
        }
        PayManager.pay.showVideo();
    }
    public override void OnS_CloseButton()
    {
        Singleton<DataManager>.Instance.bBuyLivesUI = true;
        UI.Instance.ClosePanel(true, false);
    }

}
