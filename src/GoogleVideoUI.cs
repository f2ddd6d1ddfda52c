/*
 * Popup offering a video: its close handler sets DataManager's bBuyLivesUI flag before closing.
 * GOVideo closes the popup and asks PayManager to show a video, but on the Windows editor and
 * player it calls PayManager's video callback straight away.
 */
using UnityEngine;

public class GoogleVideoUI : BaseUI {

    public static GoogleVideoUI action;
    public GameObject EnterBtn;
    public GameObject CloseBtn;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.GoogleVideoUI;
    }

    public void _Close(){

        Singleton<DataManager>.Instance.bBuyLivesUI = true;
        CloseUI();
    }

    void Update () {
	}

    public override void OnStart()
    {
        action = this;
        BaseUIAnimation.action.CreateButton(EnterBtn.gameObject, true);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }

    public void GOVideo() {

        CloseUI();
        // The popup is closed first in both branches, so it is already gone before the video or
        // its callback runs.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack();
        }
        else {
            PayManager.pay.showVideo();
         }
    }
}
