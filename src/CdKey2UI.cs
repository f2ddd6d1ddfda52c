/*
 * Reads a typed code from a panel and runs it as a debug command. ClickCdKeyBtn ignores a
 * resubmission of the last code. Otherwise it calls TestFunc, which forwards the code to the
 * Android activity's CheckCdKey when on Android with b_isGoolge set, and then always passes it to
 * GM. GM runs GMRun at once in the Windows editor. Elsewhere IEGMDebug first downloads a page and
 * runs GMRun only if the body is exactly "open". Quit plays the close-button animation and closes
 * the panel after DataManager.btnAnimationTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CdKey2UI : BaseUI
{

    public GameObject Close_Btn;
    /// <summary>
    /// Assigned in OnStart, so it refers to the most recently started panel.
    /// </summary>
    public static CdKey2UI action = null;
	public Text CdKeyText;
	/// <summary>
	/// Last submitted text; empty means nothing has been submitted yet.
	/// </summary>
	string oldstr = string.Empty;
	public override EnumUIType GetUIType()
	{
		return EnumUIType.CdKey2UI;
	}

	public override void OnStart()
	{
		action=this;
	}
	protected override void OnAwake()
	{
		base.OnAwake();
	}
	
	protected override void OnRelease()
    {
	}
    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);
        SoundController.Sound.playNow("button");
        CloseUI(false);
    }

    public void Quit()
	{
        // Clicks are ignored while DataManager.bClick is false.
        if (DataManager.bClick == false)
		{
			return;
		}

        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
	}

    public void ClickCdKeyBtn()
	{

		// Only an immediate repeat is skipped: "pay 100" twice in a row applies once, but "pay
		// 100", "pay 101", "pay 100" applies three times.
		if(oldstr!=string.Empty&&oldstr==CdKeyText.text.ToString()){
			return;
		}
		oldstr=CdKeyText.text.ToString();

		TestFunc(oldstr);
        
		SoundController.Sound.playNow("button");
	}

	void TestFunc(string code)
	{
		if (Application.platform == RuntimePlatform.Android&&Singleton<DataManager>.Instance.b_isGoolge==true)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("CheckCdKey",code);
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
        var url = "https://cdkey-switch.example/cdeky.html";
        using (WWW www = new WWW(url))
        {
            // The body is read only after the download completes; any body other than "open"
            // leaves the code unrun.
            yield return www;
            if (www.text.Equals("open"))
            {
                GMRun(code);
            }
        }
    }
    
    
        public void GMRun(string code){
        Debug.Log("code= " + code);
        if (code == "clear")
		{
			PlayerPrefs.DeleteAll();
		}
        // Keywords are substring checks and are not exclusive: "openpay 5" matches both "pay" and
        // "open", so both branches run with 5. A failed argument parse returns from the whole
        // method, so later keywords are skipped.
        if (code.LastIndexOf("pay") >= 0)
        {
            int a;
            if (!TryGetArg(code, out a)) return;
            Singleton<UserManager>.Instance.addGold(a);
            LevelSceneUI.action.RefreshUI();
        }
        if (code.LastIndexOf("love") >= 0)
        {
            int a;
            if (!TryGetArg(code, out a)) return;
            // The value 99 calls AddLoveInfinite(2.0f) instead of looping; any other value calls
            // delPower(1) that many times and then reloads the main scene.
            if (a == 99)
            {
                Singleton<UserManager>.Instance.AddLoveInfinite(2.0f);
                return;
            }
            for (int i = 0; i < a; i++)
            {
                Singleton<UserManager>.Instance.delPower(1);
            }
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
        }
        if (code.LastIndexOf("open") >= 0)
        {
            int a;
            if (!TryGetArg(code, out a)) return;
            // Each level from 1 to a gets 3 stars and score 88888. DB_iNowPassLevelID is reread on
            // every pass. For "open 5" with a stored value of 2, it is raised to 5 on the first
            // pass and left alone afterwards.
            for (int i = 1; i <= a; i++)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_LevelStar_" + i, int.Parse("3"));
                Singleton<DataManager>.Instance.SaveDBKey("DB_LevelScore_" + i, int.Parse("88888"));
                var DB_iNowPassLevelID = Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0);
                if (a > DB_iNowPassLevelID)
                {
                    Singleton<DataManager>.Instance.SaveDBKey("DB_iNowPassLevelID", a);
                    Singleton<UserManager>.Instance.iNowPassLevelID = a;
                }
            }
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
        }
    }

    /// <summary>
    /// Splits on single spaces and parses the second token. "pay 100" gives 100 and true; "pay",
    /// "pay abc" and "pay  100" (two spaces, so the token is empty) give false with a = 0.
    /// </summary>
    public static bool TryGetArg(string code, out int a)
    {
        a = 0;
        string[] parts = code.Split(' ');
        return parts.Length > 1 && int.TryParse(parts[1], out a);
    }
    

}
