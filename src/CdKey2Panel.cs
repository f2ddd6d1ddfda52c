/*
 * Takes the code typed into CdKeyText and, when allowed, runs it as a command that can delete
 * saved prefs, add gold, change lives or unlock levels. On the Google Android build the code is
 * also passed to the activity; it then runs at once in the Windows editor, or elsewhere only after
 * a remote page answers "open".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CdKey2Panel : CdKey2PanelBase 
{
	public static CdKey2Panel panel;
	// Use this for initialization
	public override void InitUI () 
	{
		panel = this;
	}

	//关闭
	public GameObject Close_Btn;
	public override void OnS_CdKeyButton()
	{
        UnityEngine.Debug.Log("111111111111111111");
        // A non-empty code equal to the last submitted one is ignored, so the same code cannot run
        // twice in a row.
        if (oldstr != string.Empty && oldstr == CdKeyText.text.ToString())
            return;
        oldstr = CdKeyText.text.ToString();

        TestFunc(oldstr);
	}

	public Text CdKeyText;
    private string oldstr = string.Empty;

    private void TestFunc(string code)
    {
        // Android Google builds also hand the code to the activity's CheckCdKey method; GM is
        // called in every case.
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("CheckCdKey", code);
        }

        GM(code);
    }

    public void GM(string code)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            GMRun(code);
            return;
        }
        StartCoroutine(IEGMDebug(code));
    }

    IEnumerator IEGMDebug(string code)
    {
        Debug.Log("yc wait www 1");
        // Outside the Windows editor the command runs only if the fetched page body is exactly
        // "open".
        using (WWW www = new WWW("https://gm-switch.example/cdeky.html"))
        {
            yield return www;
            if (www.text.Equals("open"))
            {
                GMRun(code);
            }
        }

        Debug.Log("yc wait www 2");
    }
    public  void GMRun(string code)
    {
        Debug.Log("code= " + code);
          
        // "clear" must match exactly while the other commands only need to contain their word, so
        // a code holding several words runs each matching branch in order; a failed argument parse
        // returns and skips the rest.
        if (code == "clear")//删存档
        {
            PlayerPrefs.DeleteAll();
        }
        if (code.LastIndexOf("pay")>=0)
        {
            int gold;
            if (!CdKey2UI.TryGetArg(code, out gold))
                return;
            Singleton<UserManager>.Instance.addGold(gold);
            

            LevelSceneUI.action.RefreshUI();
        }
        if (code.LastIndexOf("love") >= 0)
        {
            int love;
            if (!CdKey2UI.TryGetArg(code, out love))
                return;

            // 99 grants infinite lives through AddLoveInfinite(2); any other count calls
            // delPower(1) that many times and reloads MainScene.
            if (love == 99)//增加无限时间
            {
                Singleton<UserManager>.Instance.AddLoveInfinite(2);
                return;
            }
            else
            {
                for (int i = 0; i < love; i++)
                {
                    Singleton<UserManager>.Instance.delPower(1);
                }
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
            }
        }
        if (code.LastIndexOf("open")>=0)
        {
            int lv;
            if (!CdKey2UI.TryGetArg(code, out lv))
                return;

            // Levels 1 to lv get 3 stars and score 88888, and the saved highest passed level is
            // raised to lv if lower; for example "open" with 5 fills levels 1 to 5.
            for (int i = 1; i <= lv; i++)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_LevelStar_" + i, int.Parse("3"));
                Singleton<DataManager>.Instance.SaveDBKey("DB_LevelScore_" + i, int.Parse("88888"));
                int OpenMaxLv = Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0);
                if (lv > OpenMaxLv)
                {
                    Singleton<DataManager>.Instance.SaveDBKey("DB_iNowPassLevelID", lv);
                    Singleton<UserManager>.Instance.iNowPassLevelID=lv;
                }

            }
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
        }
    }
}
