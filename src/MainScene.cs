/*
 * Drives the main menu. Awake initializes the Facebook SDK, and Start localizes the labels and
 * lays out the buttons. Outside China builds, the Connect button follows the login state through a
 * poll that runs every second. The buttons stay hidden until Showbtn reveals them with an
 * animation, and Start and Connect clicks wait DataManager.btnAnimationTime for their click
 * animation before acting. Other handlers switch scenes, force a language or level for testing,
 * open panels, call native iOS functions, and read or delete Facebook app requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using LitJson;

public class MainScene : MonoBehaviour {

    public Text Common_Start_S;
    public Text Setting_Connect_S;
    public TMPro.TextMeshProUGUI PushList;
    public GameObject StartBtn;
    public GameObject SettingBtn;
    public GameObject ConnectBtn;
    public GameObject RankingBtn;
    public GameObject ShareBtn;
    public GameObject PraiseBtn;
    public GameObject TextImgae;
    /// <summary>
    /// Static handle to the most recently started menu, set in Start.
    /// </summary>
    public static MainScene action;
    public string AppLinkURL { get; set; }
    public GameObject LogText;
    /// <summary>
    /// Selects the request type in GetSelectedOGActionType and is printed in AppRequestCallBack's
    /// log text.
    /// </summary>
    private int icount_ = 0;
    private List<string> lFaceListID;
    private List<string> lFaceListDelID;
    void Start () {

        action = this;
        InitLanguageFont();
        // China builds have no Connect button, so the Start button moves up to y -339 (-400 + 61)
        // to take its place.
        if (InitGame.isChina == true)
        {
            StartBtn.transform.localPosition = new Vector3(StartBtn.transform.localPosition.x, -400 + 61f, StartBtn.transform.localPosition.z);
            ConnectBtn.SetActive(false);

        }
        else
        {
            SwitchFacebookConnBtn();
            // SwitchFacebookConnBtn runs once now and then again every second from the coroutine.
            StartCoroutine(IESwitchFacebookConnBtn());
        }
        iosHideBtn();

        // All three buttons start hidden until Showbtn runs. The polling coroutine can still
        // reactivate Connect on its first pass if the user is not logged in.
        StartBtn.gameObject.SetActive(false);
        SettingBtn.gameObject.SetActive(false);
        ConnectBtn.gameObject.SetActive(false);
    }
    public void Showbtn()
    {
        StartBtn.gameObject.SetActive(true);
        SettingBtn.gameObject.SetActive(true);
        if (InitGame.isChina == false)
        {
            ConnectBtn.gameObject.SetActive(true);
        }

        BaseUIAnimation.action.CreateButton(StartBtn.gameObject, true);
        BaseUIAnimation.action.CreateButton(SettingBtn.gameObject, false);
        // ConnectBtn is animated even on China builds, where it stays inactive.
        BaseUIAnimation.action.CreateButton(ConnectBtn.gameObject, false);
    }
    void iosHideBtn()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RankingBtn.SetActive(false);
            ShareBtn.SetActive(false);
            PraiseBtn.SetActive(false);
        }
    }
    IEnumerator IESwitchFacebookConnBtn()
    {
        // The first check after Start comes two seconds in (one wait here and one inside the
        // loop). After that it runs once a second for as long as this component is active.
        yield return new WaitForSeconds(1f);
        while(true){
            yield return new WaitForSeconds(1f);
            SwitchFacebookConnBtn();
        }
    }
    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(Common_Start_S, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Common_Start", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect_S, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0f, "Setting_Connect", "Public");
    }
    // Update is called once per frame
    void Update () {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, the back key only exits on China builds, through the activity's Java
            // doExit method; on other builds it does nothing here.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if(InitGame.isChina==true){
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("doExit");//退出
               }
            }
        }
	}

    /// <summary>
    /// Returns a new dictionary filled from the highest value down, keeping only positive values;
    /// the input is emptied as a side effect. For example, {a:3, b:0, c:5} gives c:5 then a:3 and
    /// leaves the input empty. Ties can come out in any order because List.Sort is not stable.
    /// </summary>
    Dictionary<string, int> DictionarySort(Dictionary<string, int> dic)
    {
        Dictionary<string, int> newDic = new Dictionary<string, int>();
        List<KeyValuePair<string, int>> newKeyValuePair = new List<KeyValuePair<string, int>>(dic);
        newKeyValuePair.Sort(delegate (KeyValuePair<string, int> s1, KeyValuePair<string, int> s2)
            {
                return s2.Value.CompareTo(s1.Value);
            });
        // Clearing the input here works because its pairs were already copied into the list.
        dic.Clear();
        for (int i = 0; i < newKeyValuePair.Count; i++)
        {
            var pair = newKeyValuePair[i];
            if (pair.Value > 0)
            {
                newDic[pair.Key] = pair.Value;
            }
        }
        return newDic;
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void PlayGame()
    {
        // DataManager.bClick gates clicks; while it is false, taps are ignored.
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(StartBtn.gameObject);
        // Waits for the click animation to finish before the scene changes.
        StartCoroutine(Call_PlayGame(DataManager.btnAnimationTime));
    }

    public void ShareCallback(IShareResult result)
    {
        // Cancelled and failed shares are logged the same way. A successful share is logged by its
        // post id when one is returned.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            Debug.Log(result.PostId);
        }
        else
        {
            // Share succeeded without postID
            Debug.Log("ShareLink success!");
        }
    }

    IEnumerator Call_PlayGame(float time) {
        yield return new WaitForSeconds(time);
        // The very first play goes straight into the game scene and sets iDB_FirstLogin to 1;
        // every later play opens the level list.
        if(InitGame.Action.iDB_FirstLogin==0){
            InitGame.Action.iDB_FirstLogin = 1;
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }else{
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
       }
    }
    public void OpenSetting()
    {
        SoundController.Sound.playNow("button");
        UI.Instance.OpenPanel(UIPanelType.Setting, null);
    }
    #region testlanaguwifont
    /// <summary>
    /// Test buttons that force a language. Each one sets LanguageTp and Language, loads the font at
    /// the enum's numeric value from lLanguage, then jumps straight into the game scene.
    /// </summary>
    public void PlayEngLishGame()
    {
        DataManager.LanguageTp = LanguageType.English;
        DataManager.Language = LanguageType.English.ToString();
        // The enum's value is used as the list index, so lLanguage must be ordered like
        // LanguageType.
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    public void PlayFantiGame()
    {
        DataManager.LanguageTp = LanguageType.Traditional_Chinese;
        DataManager.Language = "Simplified_Chinese";
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    protected  void HandleResult(IResult result)
    {
        // Checks run in the order null, error, cancelled, raw result, empty, so a cancelled result
        // that also carries an error is logged as an error.
        if (result == null)
        {
            Debug.Log("Null Response:\n");
            return;
        }

        // Some platforms return the empty string instead of null.
        if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response:\n" + result.RawResult);
        }
        else
        {
            Debug.Log("Empty Response");
        }
    }
    public void PlayablGame()
    {
        DataManager.LanguageTp = LanguageType.abl;
        DataManager.Language = LanguageType.abl.ToString();
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    public void PlayJapaneseGame()
    {
        DataManager.LanguageTp = LanguageType.Japanese;
        DataManager.Language = LanguageType.Japanese.ToString();
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    public void PlayKoreanGame()
    {
        DataManager.LanguageTp = LanguageType.Korean;
        DataManager.Language = LanguageType.Korean.ToString();
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    public void PlayRussianGame()
    {
        DataManager.LanguageTp = LanguageType.Russian;
        DataManager.Language = LanguageType.Russian.ToString();
        int iindex = (int)DataManager.LanguageTp;
        TMPro.TMP_FontAsset fontAsset_ = GameControllerStart.Instance.lLanguage[iindex];
        Singleton<DataManager>.Instance.LoadLanguage(fontAsset_);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    #endregion
    public void PlayGame25()
    {
        // Bypasses the level list by setting DataManager.iSelectNowLv before switching scenes.
        DataManager.iSelectNowLv = 25;
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    public void PlayGamewolf26()
    {
        DataManager.iSelectNowLv = 26;
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
    /// <summary>
    /// 关卡编辑器
    /// </summary>
    public void PlayLevelEditor()
    {
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelEditor);
    }

    #region FB

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        // Awake runs before Start, so SDK initialization is already under way when Start first
        // calls SwitchFacebookConnBtn.
        if (!Facebook.Unity.FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            try
            {
                // InitCallback runs once initialization finishes, and OnHideUnity runs when
                // Facebook UI hides or shows the game. Exceptions thrown by Init are only logged.
                FB.Init(InitCallback, OnHideUnity);
            }
            catch (Exception error)
            {
                Debug.LogError("facebook init error :" + error);
            }

        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
            // If the SDK was already initialized, for example on a return to this menu, the player
            // is logged out here, so the next poll can show the Connect button again.
            FB.LogOut();
        }
    }
   public void LogOut_Facebook(){
        Facebook.Unity.FB.LogOut();
    }
     #region  Android 回调
        private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        // Setting Time.timeScale to 0 freezes scaled time for the whole game, including
        // WaitForSeconds in coroutines, until Facebook gives focus back.
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }
    #endregion

    public void FacebookConnect()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        if (!DataManager.bClick)
        {
            return;
        }
        // Plays the click animation, then runs FacebookLogin after btnAnimationTime.
        BaseUIAnimation.action.ClickButton(ConnectBtn.gameObject);
        StartCoroutine(Call_FacebookConnect(DataManager.btnAnimationTime));
    }
    IEnumerator Call_FacebookConnect(float time)
    {
        yield return new WaitForSeconds(time);
        FacebookLogin();
    }
    public void SwitchFacebookConnBtn()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            ConnectBtn.SetActive(false);
            // Logged-in players get the same layout as China builds: Connect is hidden and Start
            // moves to y -339.
            StartBtn.transform.localPosition = new Vector3(StartBtn.transform.localPosition.x, -400 + 61f, StartBtn.transform.localPosition.z);
            // This runs on every poll while the player is logged in, so LoginSuccess is called
            // about once a second.
            FaceBookApi.Action.LoginSuccess();
        }
        else
        {
            ConnectBtn.SetActive(true);
        }
    }
    // Log in button event.
    public void FacebookLogin()
    {
        FaceBookApi.Action.FackBookLogin();
    }

    #region gat set


    private OGActionType? GetSelectedOGActionType()
    {
        // An icount_ of 1 maps to SEND, 2 maps to ASKFOR, and any other value, including its
        // starting 0, maps to TURN.
        if (icount_ == 1)
        {
            return OGActionType.SEND;
        }
        else if (icount_ == 2)
        {
            return OGActionType.ASKFOR;
        }
        else
        {
            return OGActionType.TURN;
        }
    }
    public void FacebookGet()
    {
    }

    public void AppRequestCallBack(IAppRequestResult result)
    {
        Debug.Log(result.RawResult);
        // Shows the current icount_ and the raw response in LogText, which must carry a Text
        // component.
        LogText.GetComponent<Text>().text = "icount_=" + icount_ + "-" + result.RawResult;
    }

    private void ScoresCallback(IGraphResult result)
    {
        Debug.Log("Scores callback:" + ((object)result));
    }


    /// <summary>
    /// These bind to native functions linked into the iOS app. On other platforms, calling them
    /// fails at run time because no such entry point exists.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _TestIOS1();

    [DllImport("__Internal")]
    private static extern void _TestIOS2(string str);
    public void TestIOS1()
    {
        _TestIOS1();
    }

    public void TestIOS2()
    {
        _TestIOS2("hello tester");
    }
    public void iostoUnity(string message)
    {
        // A message of exactly "1" opens the BuyGold panel; any other message, including an empty
        // one, opens Settings.
        Debug.Log("ios param :" + message);
        if (message == "1")
        {
            UI.Instance.OpenPanel(UIPanelType.BuyGold, null);
        }
        else
        {
            UI.Instance.OpenPanel(UIPanelType.Setting, null);
        }
    }
    public void DelAPPQuest(string ID)
    {
        Debug.Log("DelAPPQuest:" + ID);
        // Deletes the Graph object with this ID and logs the raw reply.
        FB.API(ID, HttpMethod.DELETE
        , delegate (IGraphResult result)
        {
            Debug.Log("DELETE Result:" + result.RawResult.ToString());
        });
    }

    public void ClearPush()
    {
        // Wipes every PlayerPrefs key, not only the push data, before clearing the push store.
        PlayerPrefs.DeleteAll();
        GamePush.GPUSH.TestClearDB();
    }
    public void ShowPush()
    {
    }
    #region Get all friend use fake data

    public void FacebookName()
    {
        // Reads the player's pending app requests and logs the sender ID and message of each one.
        FB.API("/me/apprequests", HttpMethod.GET
                , delegate (IGraphResult result) {
                    Debug.Log("apprequests: " + result.RawResult);
                    if (!string.IsNullOrEmpty(result.Error)) return;
                    JsonData dJsonData = LitJson.JsonMapper.ToObject(result.RawResult);
                    Debug.Log("dJsonData[data] : " + dJsonData["data"].ToString());
                    for (int i = 0; i < dJsonData["data"].Count; i++)
                    {
                        string fromID;
                        string message;
                        // Entries whose from field is null, or whose lookup throws, are skipped.
                        try
                        {
                            if (dJsonData["data"][i]["from"] == null)
                                continue;

                        }
                        catch (Exception e)
                        {
                            continue;
                        }
                        fromID = dJsonData["data"][i]["from"]["id"].ToString();
                        message = dJsonData["data"][i]["message"].ToString();
                        Debug.Log("fromID:" + fromID);
                        Debug.Log("message:" + message);
                    }
                });

    }
    #endregion
    #endregion
    #endregion
}
