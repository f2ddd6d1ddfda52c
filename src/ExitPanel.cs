/*
 * Confirm dialog whose text and confirm action depend on the current scene: in the main scene or
 * scene 0 confirming quits the app, in the level scene it returns to the main scene, and elsewhere
 * it returns to the level scene. Opening it may also request an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPanel : ExitPanelBase 
{
	public static ExitPanel panel;
	public Image Img;
	public Sprite lose_img_3exitImg;
	public Text ExitUIRemark;
	public Text ExitUIConBtn;
	public Text ExitUISureBtn;
	public Text ExitTitle;
	// Use this for initialization
	public void InitLanguageFont() 
	{
		// Main scene, level scene and scene 0 swap the image and use "ExitUIRemark1"; any other
		// scene uses "ExitUIRemark2".
		if(Singleton<DataManager>.Instance.ChangeSceneType==EnumSceneType.MainScene || 
		   Singleton<DataManager>.Instance.ChangeSceneType==EnumSceneType.LevelScene|| 
		   Singleton<DataManager>.Instance.ChangeSceneType==0)
		{
			Img.sprite = lose_img_3exitImg;
			Singleton<DataManager>.Instance.SetLanguageFont(ExitUIRemark,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"ExitUIRemark1","Public");
		}
		else
		{
			Singleton<DataManager>.Instance.SetLanguageFont(ExitUIRemark,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"ExitUIRemark2","Public");
		}
		Singleton<DataManager>.Instance.SetLanguageFont(ExitTitle,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"ExitTitle","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(ExitUIConBtn,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"ExitUIConBtn","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(ExitUISureBtn,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"ExitUISureBtn","Public");
	}

    public Text consumeText;
	public override void InitUI () 
	{
		panel = this;
		InitLanguageFont();

        // Only the displayed cost text differs between the China build and others.
        if (InitGame.isChina)
            consumeText.text = "-5";    
        else
            consumeText.text = "-1";

        showInterstitial();
        
	}

    public void showInterstitial()//23关后每隔2次弹插页
    {
        // Only past level 23: exitCount rises on each such opening and an ad is requested on every
        // second one (2, 4, ...), unless db_ADFree is 1, and only on Android Google builds; the
        // count still rises when ads are off.
        if (DataManager.iSelectNowLv <= 23)
            return;
        Singleton<DataManager>.Instance.exitCount++;
        if (Singleton<DataManager>.Instance.exitCount % 2 != 0)
            return;
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1)
            return;
        if (Application.platform == RuntimePlatform.Android&& Singleton<DataManager>.Instance.b_isGoolge)
        {
            AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showInterstitial", "pause");
        }
        
    }
	//关闭界面
	public override void OnS_Close_Button()
	{
        UI.Instance.ClosePanel(true, false);
	}
	//继续
	public override void OnContinue_Button()
	{
        UI.Instance.ClosePanel(true, false);
	}
	//退出
	public override void OnSure_Button()
	{ 
        
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.MainScene || 
		   Singleton<DataManager>.Instance.ChangeSceneType==0)
		{
			Application.Quit();
		}
        else if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LevelScene)
		{
			Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
		}
		else
		{
            // With bOpenReplay set, the flag is cleared, the level is ended through overlevelGame,
            // and bReplay and iReplay record the current level index before the scene changes.
            if (Singleton<DataManager>.Instance.bOpenReplay)
            {
                Singleton<DataManager>.Instance.bOpenReplay = false;
                PassLevel.action.overlevelGame();
                Singleton<DataManager>.Instance.bReplay = true;
                Singleton<DataManager>.Instance.iReplay = Singleton<LevelManager>.Instance.iLevelIndex;
            }
			Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
		}
	}
}
