/*
 * Holds the game's shared settings, counters and flags on one DataManager instance and in static
 * fields. It also loads comma-separated tables and a JSON move config from Resources, and wraps
 * PlayerPrefs storage. LocalStaticLoadData runs once at startup: it sets the run-system flags,
 * reads the config, parses each table with LoadData into maps of row key to column name to value,
 * and then indexes four of those tables in htDataCache. Later code reads the tables. SetChallenge
 * uses the challenge table, and both SetLanguageFont overloads use the language table, which needs
 * LoadLanguage to have chosen the column name and font asset first. Sound switches, power time and
 * challenge progress are kept as PlayerPrefs keys, and helper methods convert between DateTime and
 * seconds since the Unix epoch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine.UI;
using System;
using TMPro;
using System.Runtime.InteropServices;
using System.Collections;
using LitJson;


/// <summary>
/// Even the class's own methods reach instance members through
/// Singleton&lt;DataManager&gt;.Instance, while static fields are shared without any instance. Many
/// of the flags and counters declared here are never read or written by any method in this class.
/// </summary>
public class DataManager : Singleton<DataManager>
{

    /// <summary>
    /// Editor-relative folder of the table files, passed as sPath to every LoadData call in
    /// LocalStaticLoadData.
    /// </summary>
    private const string path = "Assets/Resources/Data/";
    /// <summary>
    /// Tween timings filled by LoadConfigData from the MoveToConfig object of the Config JSON.
    /// Because MoveConfig is a field of this struct type, its members are written in place.
    /// </summary>
    public struct Config
    {
        public float fdelay1;//延时开始缓动时间
        public float fdelay2;//延时开始缓第二运动动时间
        public float fspeed1;//第一运动速率
        public float fspeed2;//第二运动速率
     }

      public static int iSkillID = 1;

    /// <summary>
    /// "__Internal" binds to a native function linked into the player build itself, as done for iOS
    /// and WebGL plugins. Calling it where no such function is linked throws at the call site.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void UpdateScore(string s);
    public int BuySkillId;
    public int BuySkillIndex;
    public int BuySkillCount;
    public int BuySkillMoney;
	public bool bBuySkillType = false;
    public bool bCloseSale = false;
    public bool FacebookLoginLog = false;
    public bool badrewardadd3 = false;
    public bool OpenVipTemp = false;
    public bool bHaoPin = false;
    public int OpenSugerGiftNumber = 0;
    public float fhshipei;

    public static string umengKey = "YOUR_UMENG_APP_KEY";
    public static string ChannelId = "App Store";

    public static string IosAppLink = "https://store.example/app/id0000000000";
    public static string IosFacebookLink = "https://share.example/0000000000000000";
    public static string IosAppIcon = "https://cdn.example/app-icon.png";


    public static string MACCODE = string.Empty;
    public string BuySkillName = string.Empty;
    public string BuySkillIntro = string.Empty;


    public static string GoogleAppLink = "https://store.example/app/details?id=com.example.game";
    public static string GoogleFacebookLink = "https://share.example/0000000000000000";
    public static string GoogleAppIcon = "https://cdn.example/app-icon-large.png";
    public static bool SuperSale = false;
    public static bool bUI1 = false;
    public static bool bUI2 = false;
    public static bool isLook = false;

    /// <summary>
    /// GAEvent and GAEventLevelStatus forward to Java only while this is true and the app is
    /// running on Android.
    /// </summary>
    public bool b_isGoolge = true;
    public bool b_openGoolgeVideo = true;
    public bool b_isIOS = false;

    public static bool one = true;

    public static bool rate = false;


    public bool isBuyStep = false;
    public bool bFirstLoginMap = true; //第一次登陆地图关
	public bool bplayGameSkill = false;

    public int iLoseTipCount1 = 1;
    public string iLoseTipCount2 = "A";
    public int BuyRewardSKillID = 1;
	public bool bBuyPlaySkill = false;	
    public bool bBuyLivesUI = false;
	public bool bOpenSign = false;
    public bool bCloseFB = false;
    public int InToCount = 0;
    public bool bBuyok = false;
    public int iReplay = 1;
    public int iLoveMaxAll = 30;
    public bool bOpenChallenge = false;
    public bool bOpenChallengeOpen = false;
    public int icloseOpenID = 0;
    public bool bRemindSwitch = true;
    public int iSelectBuyChinaType = 2;

    public int iiCloseOpenLove = 0;



    public static List<string> FacebookFriendList = new List<string>();

    public bool bLevelMoveing = false;
    public bool bLevelMoveing2 = false;

    public static bool isLocalPackage = true;                        // local not use URl.     no local use URL.
    public static bool isLocalDataLeve = false;

    public static bool isrNetData = false; //加载的数据是否是从服务器加载下来
    public static int LoadingSceneImageIndex = 0;
    public static bool bClick = true; //按钮点击     
    public static bool bSkillIng = false;//技能使用
    public bool bOpenPlayUI = false;
	public bool bSelectPlaySkill1 = false;
	public bool bSelectPlaySkill2 = false;
	public bool bSelectPlaySkill3 = false;
	public bool bSelectPlaySkill4 = false;
	public bool bRetrySkill3 = false;
	public bool bRetrySkill4 = false;
	
	public bool bLoseOpenSale = false;
	public bool bLoseOpenSaleReplay = false;
	
	public static int skill_spoonGold = 25;
	public static int skill_dropperGold = 50;
	public static int skill_brushGold = 75;
	
	
	public Put_SkillType OpenBuySkillSwitchIconType = Put_SkillType.none;   //判断需要打开的技能面板
	
	public bool OpenSaleChina = false; //中国地区玩家5次终结语领取礼包
    public bool OpenSaleChinaAndPlay = false;//中国地区终终结语领取礼包 玩领取礼包后弹出 那局游戏玩家点了其他按钮的提示
    
    public static bool payLoadingShow = false;
    public bool bRateUsUIOpen = false;


    public int winCount = 0;

    public int loseCount = 0;

    public int exitCount = 0;

    public int LoseBuyStepCount; //购买步数界面，初始化步数次数
	
	public int levelLoseCount = 0; //关卡 - 输
    public int lastLoginTime = 0; //上次登录时间

	//活动次数数据
	public int HoudongCount1 = 0; //特惠，领取次数
	public int HoudongCount2 = 0; //特惠，领取次数
	public int HoudongCount3 = 0; //特惠，领取次数
	public int HoudongCount4 = 0; //特惠，领取次数
    public int HoudongCount5 = 0; //特惠，领取次数
    public int HoudongCount6 = 0; //特惠，领取次数
    
    
	public int FreeDropsID = 0;
	public int FreeDropsCount = 0;
	public bool bFreeDrops = false ;
    public bool bGameingOpenUI = false;
    public bool OpenUILive_Money = false;
    public bool bFacebookSend = false;
    public int iClickRewardBtnLVID;
    public bool bLoseTip;
    public bool bOpenExitUI;
    public bool bOpenShopUI;
    public bool bOpenReplay;


    public int iSaleKey;
    public int RewardLiveNumber;   //看视频奖励体力档位
    public int RewardCoinNumber;   //看视频奖励金币档位
    public int ADNotificationNumber = 1;   //1 看视频 2 广告加载中
    public int ChallengeIndex;
    public bool iSaleKeyOpenPlay = false;

    
    /// <summary>
    /// As a const, its value is copied into every use at compile time rather than read at run time.
    /// </summary>
    public  const int LevelPower = 1;
    /// <summary>
    /// Column name in the Language table, set by LoadLanguage and used as the second index in both
    /// SetLanguageFont overloads.
    /// </summary>
    public static string Language = string.Empty;

    public static float btnAnimationTime = 0.2f;

    /// <summary>
    /// Selects the column in LoadLanguage and the per-language branches in AutoSetFont and
    /// SetLanguageFont. The default is English.
    /// </summary>
    public static LanguageType LanguageTp = LanguageType.English;

    /// <summary>
    /// Set by LoadLanguage and assigned to every label passed to the TextMeshProUGUI overload of
    /// SetLanguageFont. It is null until LoadLanguage has run.
    /// </summary>
    public static TMPro.TMP_FontAsset MyTMP_FontAsset;

    /// <summary>
    /// Replaced by LoadLanguage with ten colors whose channels are in the 0–1 range, at indexes 0
    /// to 9.
    /// </summary>
    public Color[] LanguageColor;

    /// <summary>
    /// Once-only guard for LocalStaticLoadData. It is true until the first call clears it, so the
    /// tables load a single time.
    /// </summary>
    public bool isLoad = true;
    /// <summary>
    /// After loadSoundSetting, true means on. Both switches are rebuilt from the inverted
    /// PlayerPrefs encoding written by SaveSoundSetting.
    /// </summary>
    public bool MusicSwitch = true;
    public bool SoundSwitch = true;
    public int iAdHight = 100;
    public int iImg_buttom_y = -80;


    public static string FacebookAskString = "i'm out of lives,can you please send me one?";
    public static string FacebookSendLiftString = "help your friends by sending them lives.";

    public static string FacebookAskID = "YOUR_FACEBOOK_ASK_ID";
    public static string FacebookSendLiftID = "YOUR_FACEBOOK_SEND_LIFE_ID";


    public static Dictionary<string, Dictionary<string, string>> dDataUserLvInfo = null; // 玩家等级升级表

    #region Screen Resolution

    public static float fSpriteYResolution = 0f;
    public static float fSpriteXResolution = 0f;
    public static float fSpriteYResolution_Y = 0f;
    public static float fSpriteXResolution_X = 0f;

    public static float baseScale = 0.86f;

    public static float NowScale = 0.86f;

    public static Vector3 fResolutionScale;

    /// <summary>
    /// Adds x and y to the current local position instead of setting it, and keeps z unchanged.
    /// Calls therefore stack: shifting a label by -2.5 and then by -0.3 leaves it 2.8 lower.
    /// SetLanguageFont relies on this to nudge labels, sometimes in two steps.
    /// </summary>
    public void VerifyLocalPosition(GameObject obj, float x, float y)
    {
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x + x, obj.transform.localPosition.y + y, obj.transform.localPosition.z);
    }
    #endregion

    public bool bvip = false;
    public bool bvipcn = false;
    public bool XingHuoDong = false;

    public static bool isPlayDebug = false;                  //Debug 玩法
    /// <summary>
    /// IniRunSystemConfig sets this to 1 during startup loading, replacing the initial 0.
    /// </summary>
    public static int RunSystem = 0;
    public static string appDBPath = string.Empty;
    /// <summary>
    /// Built once, during static initialization, as a file URL of the application's data folder.
    /// </summary>
    public static string Net_Address = "file://" + Application.dataPath + string.Empty;

    /// <summary>
    /// World-space size of one grid cell, used by GetPositionByRowCol.
    /// </summary>
    public static float CandySzie = 0.76f;

    /// <summary>
    /// Sends an event name to the running Android activity by calling its Java method "GAEvent". On
    /// any other platform, or while b_isGoolge is false, nothing happens. The activity must define
    /// a method with that name that takes a string, or the call throws.
    /// </summary>
    public void GAEvent(string str)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Singleton<DataManager>.Instance.b_isGoolge)
            {
                // A fresh Java class handle is made on every call, and the current activity is
                // looked up again through UnityPlayer.currentActivity. Nothing is cached between
                // events.
                AndroidJavaClass AJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = AJC.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("GAEvent", str);
            }
        }
    }


    /// <summary>
    /// Takes the same route as GAEvent, but calls the Java method "GAEventByGameStatus" with the
    /// int index and the level string.
    /// </summary>
    public void GAEventLevelStatus(int index, string level)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Singleton<DataManager>.Instance.b_isGoolge)
            {
                AndroidJavaClass AJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = AJC.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("GAEventByGameStatus", index, level);
            }
        }
    }


    /// <summary>
    /// Maps a grid cell to world space: columns run along x and rows along y, each scaled by
    /// CandySzie, and z stays 0. Row 0, col 0 sits at the origin. Row 2, col 3 gives (3*0.76,
    /// 2*0.76, 0) = (2.28, 1.52, 0).
    /// </summary>
    public Vector3 GetPositionByRowCol(int row, int col)
    {
        return new Vector3(col * (CandySzie), row * (CandySzie), 0);
    }

    public static float _mScale = 1.0f;

    public static int iLevelMax = 670;
    public static int iMapSize = 68;


    /// <summary>
    /// Stores the font asset for TextMeshPro labels and maps LanguageTp to a column name of
    /// dDataLanguage. A language with no branch here leaves Language as it was. The method then
    /// rebuilds LanguageColor, so calling it again only repeats the same work.
    /// </summary>
    public void LoadLanguage(TMPro.TMP_FontAsset _TMP_FontAsset)
    {

        MyTMP_FontAsset = _TMP_FontAsset;

        if (LanguageTp == LanguageType.SimplifiedChinese)
        {
            Language = "Simplified_Chinese";
        }
        else if (LanguageTp == LanguageType.English)
        {
            Language = "English";
        }
        else if (LanguageTp == LanguageType.Traditional_Chinese)
        {
            // Traditional_Chinese reads the same text column as Simplified Chinese. It is still
            // handled separately later on: SetLanguageFont adds face dilation for it.
            Language = "Simplified_Chinese";
        }
        else if (LanguageTp == LanguageType.Korean)
        {
            Language = "Korean";
        }
        else if (LanguageTp == LanguageType.Russian)
        {
            Language = "Russian";
        }
        else if (LanguageTp == LanguageType.Japanese)
        {
            Language = "Japanese";
        }
        else if (LanguageTp == LanguageType.abl)
        {
            Language = "abl";
        }


        // This local list shadows the field of the same name, which is why the field is set
        // through this.LanguageColor below. Each divisor is the float literal 255f, so 5/255f is
        // about 0.0196 rather than the integer result 0. The second color is already given in 0–1
        // form.
        List<Color> LanguageColor = new List<Color>();
        LanguageColor.Add(new Color(255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(0.1647f, 0.42352f, 0.68627f, 1f));
        LanguageColor.Add(new Color(5 / 255f, 120 / 255f, 60 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(119 / 255f, 59 / 255f, 19 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(238 / 255f, 165 / 255f, 81 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(94 / 255f, 207 / 255f, 64 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(143 / 255f, 95 / 255f, 36 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(93 / 255f, 39 / 255f, 22 / 255f, 255 / 255f));
        LanguageColor.Add(new Color(147 / 255f, 70 / 255f, 19 / 255f, 255f / 255f));
        LanguageColor.Add(new Color(162 / 255f, 82 / 255f, 23 / 255f, 255f / 255f));
        // The array is replaced on every call rather than appended to.
        this.LanguageColor = LanguageColor.ToArray();

    }
    public static int iSelectNowLv = 1;
    public static bool bChange_BG_Music = false;

    public static bool isShowAD = false;
    public static bool isPanda = false;
    public static bool NowPanda = false;
    public static int iPandaCount = 0;

    #region beginning and loading scene cache data
    public int iPowerTime = 0;

    /// <summary>
    /// Reads iPowerTimeDKey with a default of 0 into iPowerTime. A result of 0 covers both a key
    /// that was never saved and a stored 0. In that case 0 is written back, so the key then exists
    /// in PlayerPrefs.
    /// </summary>
    public void LoadPowerTime()
    {

        int iTime = GetDBKey("iPowerTimeDKey", 0);
        if (iTime == 0)
        {
            iPowerTime = 0;
            SaveDBKey("iPowerTimeDKey", 0);
        }
        else
        {
            iPowerTime = iTime;
        }
    }

    #endregion

    #region public global
    //global log control
    public static void DLog(string str)
    {
        // Forwards every message to Debug.Log with no filtering.
        UnityEngine.Debug.Log(str);

    }
    #endregion



    #region  stirngToTimeStamp
    // 时间戳转为C#格式时间  
    private DateTime StampToDateTime(string timeStamp)
    {
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dateTimeStart.Add(toNow);
    }
    #endregion



    //IniRunSystemConfig设置测试环境
    public void IniRunSystemConfig()
    {

        // Run System 0:Internal Test System,1:Official Network System
        RunSystem = 1;

        isLocalPackage = false;
    }

    public bool IsLoadLevel = false;

    public bool bReplay = false;

    #region  加载本地数据
    //系统加载本地静态数据
    public void LocalStaticLoadData()
    {

        if (isLoad == true)
        {
            // The guard is cleared before anything loads. If loading throws partway, a later call
            // does not try again and leaves whichever tables were not reached as null.
            isLoad = false;

            IniRunSystemConfig();
            LoadConfigData();

            // A missing table resource makes LoadData throw at this point, and the tables after it
            // stay null.
            dDataBuyGold = LoadData(path, "BuyGold");
            dDataBuyDaojuChina = LoadData(path, "BuyDaojuChina");
            dDataBuyDaojuGoogle = LoadData(path, "BuyDaoJuGoogle");
            dDataLevelSelect = LoadData(path, "levelSelect");
            dDataLevelSelect = LoadData(path, "levelSelect");
            dDataGameSub = LoadData(path, "GameSub");
            dDataLanguage = LoadData(path, "Language");
            dDataGameObj = LoadData(path, "GameObj");
            dDataAudio = LoadData(path, "Audio");
            dDataGameTop = LoadData(path, "GameTop");
            dDataGameBarrier = LoadData(path, "GameBarrier");
            dDataGamePush = LoadData(path, "GamePush");
            dDataPayGold = LoadData(path, "PayGold");
            dDataPayGoldChina = LoadData(path, "PayGoldChina");
            dDataActivity = LoadData(path, "GameActivity");
            dDataGameTransfer = LoadData(path, "GameTransfer");
            dDataIce = LoadData(path, "Ice");
            dDataSkill = LoadData(path, "skill");
            dDataMapBtnConf = LoadData(path, "MapBtnConf");
            dDatazhuanpan = LoadData(path, "zhuanpan");
            dDataWinStartReward = LoadData(path, "WinStartReward");
            dDatazhuanpanMoney = LoadData(path, "zhuanpanMoney");
            dDataChallenge = LoadData(path, "Challenge");
            dDataChallenge2 = LoadData(path, "Challenge2");
            dDataSign = LoadData(path, "Sign");
            dDataSignchina = LoadData(path, "Signchina");
            dDataVipDay = LoadData(path, "VipDay");

            initKeyCache();




        }

    }

    /// <summary>
    /// Every table maps the first field of a data line to that line's other fields, keyed by column
    /// name. All of them stay null until LocalStaticLoadData fills them.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> dDataBuyGold = null;
    public Dictionary<string, Dictionary<string, string>> dDataBuyDaojuChina = null;
    public Dictionary<string, Dictionary<string, string>> dDataBuyDaojuGoogle = null;
    public Dictionary<string, Dictionary<string, string>> dDataGameSub = null;
    public Dictionary<string, Dictionary<string, string>> dDataGameObj = null;
    public Dictionary<string, Dictionary<string, string>> dDataGameTop = null;
    public Dictionary<string, Dictionary<string, string>> dDataGameTransfer = null;
    public Dictionary<string, Dictionary<string, string>> dDataGameBarrier = null;
    public Dictionary<string, Dictionary<string, string>> dDataIce = null;
    public Dictionary<string, Dictionary<string, string>> dDataAudio = null;
    public Dictionary<string, Dictionary<string, string>> dDataLevelSelect = null;
    public Dictionary<string, Dictionary<string, string>> dDataSkill = null;
    public Dictionary<string, Dictionary<string, string>> dDataGamePush = null;
    public Dictionary<string, Dictionary<string, string>> dDataActivity = null;
    public Dictionary<string, Dictionary<string, string>> dDataPayGold = null;
    public Dictionary<string, Dictionary<string, string>> dDataPayGoldChina = null;
    public Dictionary<string, Dictionary<string, string>> dDataMapBtnConf = null;
    public Dictionary<string, Dictionary<string, string>> dDataWinStartReward = null;
    public Dictionary<string, Dictionary<string, string>> dDatazhuanpan = null;
    public Dictionary<string, Dictionary<string, string>> dDatazhuanpanMoney = null;
    public Dictionary<string, Dictionary<string, string>> dDataChallenge = null;
    public Dictionary<string, Dictionary<string, string>> dDataChallenge2 = null;
    public Dictionary<string, Dictionary<string, string>> dDataSign = null;
    public Dictionary<string, Dictionary<string, string>> dDataSignchina = null;
    public Dictionary<string, Dictionary<string, string>> dDataVipDay = null;
    /// <summary>
    /// Rows are text keys and columns are language names. SetLanguageFont indexes it as
    /// [key][Language].
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> dDataLanguage = null;

    /// <summary>
    /// Built by initKeyCache. It maps each row key of four tables to the dDataType value that names
    /// the table holding that row, so a key can be traced back to its table.
    /// </summary>
    public Hashtable htDataCache;


    /// <summary>
    /// Creates a new htDataCache and registers the keys of dDataGameObj, dDataGameBarrier, dDataIce
    /// and dDataGameTop, in that order. A key that is already present, from any of these tables, is
    /// logged as an error and skipped, so the table registered earlier keeps it. For example, if
    /// "12" is a row key in both GameObj and Ice, it maps to dDataGameObj. An empty key, which
    /// LoadData produces for a blank line, is logged and skipped the same way.
    /// </summary>
    public void initKeyCache()
    {
        htDataCache = new Hashtable();

        //GameObj
        string[] arr_sub = dDataGameObj.Keys.ToArray();
        for (int i = 0; i < Singleton<DataManager>.Instance.dDataGameObj.Count; i++)
        {
            string key = arr_sub[i];
            // Hashtable.Add throws ArgumentException on a repeated key, so this check keeps one
            // clash from aborting the rest of the cache build.
            if (htDataCache.Contains(key) || key == string.Empty)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("ERROR   dDataGameObj key error for ");
                sb.Append(key);
                Debug.LogError(sb.ToString());
            }
            else
            {
                htDataCache.Add(key, dDataType.dDataGameObj);
            }
        }

        //GameBarrier
        for (int i = 0; i < Singleton<DataManager>.Instance.dDataGameBarrier.Keys.Count; i++)
        {
            string key = Singleton<DataManager>.Instance.dDataGameBarrier.Keys.ToArray()[i];
            if (htDataCache.Contains(key) || key == string.Empty)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("ERROR   dDataGameBarrier key error for");
                sb.Append(key);
                Debug.LogError(sb.ToString());
            }
            else
            {
                htDataCache.Add(key, dDataType.dDataGameBarrier);
            }
        }

        //ice
        for (int i = 0; i < Singleton<DataManager>.Instance.dDataIce.Keys.Count; i++)
        {
            string key = Singleton<DataManager>.Instance.dDataIce.Keys.ToArray()[i];
            if (htDataCache.Contains(key) || key == string.Empty)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("ERROR   dDataIce key error for");
                sb.Append(key);
                Debug.LogError(sb.ToString());
            }
            else
            {
                htDataCache.Add(key, dDataType.dDataIce);
            }
        }

        //GameTop
        for (int i = 0; i < Singleton<DataManager>.Instance.dDataGameTop.Keys.Count; i++)
        {
            string key = Singleton<DataManager>.Instance.dDataGameTop.Keys.ToArray()[i];
            if (htDataCache.Contains(key) || key == string.Empty)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("ERROR   dDataGameTop key error for");
                sb.Append(key);
                Debug.LogError(sb.ToString());
            }
            else
            {
                htDataCache.Add(key, dDataType.dDataGameTop);
            }
        }

    }

    public Dictionary<string, Dictionary<string, string>> LoadData(string sPath, string sName, bool bwww = false, string wwwStr = "")   //读取指定列表资料
    {
        System.Collections.Generic.Dictionary<string, Dictionary<string, string>> dData = new Dictionary<string, Dictionary<string, string>>();

        string sGetTxt = string.Empty;
        if (bwww == true)
        {
            sGetTxt = wwwStr;
        }
        else
        {
            // If the asset is missing, the cast yields null and ToString below throws
            // NullReferenceException.
            TextAsset txtObj = (TextAsset)UnityEngine.Resources.Load("Data/" + sName, typeof(TextAsset));
            sGetTxt = txtObj.ToString();
        }

        // Lines are split on '\n' only. A '\r' before it stays at the end of that line's last
        // field, which is the field this parser drops.
        string[] sGetTxtLine = sGetTxt.Split('\n');
        string sGetLine;
        string[] sTitle = null;
        Dictionary<string, string> dUnitLine = null;

        for (int i = 0; i < sGetTxtLine.Length; i++)
        {
            sGetLine = sGetTxtLine[i];

            // The loop stops at len - 1, so the last slot of sTitle stays null and no data line is
            // meant to use it.
            if (i == 1)
            {
                int len = sGetLine.Split(',').Length;
                sTitle = new string[len];
                for (int j = 0; j < len - 1; j++)
                {
                    sTitle[j] = sGetLine.Split(',')[j];
                }

            }
            else if (i > 1)
            {
                // Fields are matched by position: field j of a data line is stored under
                // sTitle[j]. A line with fewer fields than the header just gets fewer entries. A
                // line with more fields reaches the null last title and throws
                // ArgumentNullException. Two columns with the same name throw ArgumentException on
                // Add.
                int len = sGetLine.Split(',').Length;
                dUnitLine = new Dictionary<string, string>();
                for (int j = 1; j < len - 1; j++)
                {
                    dUnitLine.Add(sTitle[j], sGetLine.Split(',')[j]);
                }
                // The first field is the row key. A repeated key throws ArgumentException, and two
                // blank lines count as a repeat because both produce the same key.
                dData.Add(sGetLine.Split(',')[0], dUnitLine);
            }
        }

        return dData;
    }
    #endregion

    public EnumSceneType ChangeSceneType = EnumSceneType.Scene_None;

    #region 本地数据存储方法

    /// <summary>
    /// Thin PlayerPrefs wrappers. Unity writes PlayerPrefs to storage when the application quits,
    /// or earlier if PlayerPrefs.Save is called.
    /// </summary>
    public void SaveDBKey(string s_key, string s_value)
    {
        PlayerPrefs.SetString(s_key, s_value);
    }
    public void SaveDBKey(string s_key, float f_value)
    {
        PlayerPrefs.SetFloat(s_key, f_value);
    }
    public void SaveDBKey(string s_key, int s_value)
    {
        PlayerPrefs.SetInt(s_key, s_value);
    }
    /// <summary>
    /// The overload is chosen by the type of the default: GetDBKey(k, 0) reads an int, GetDBKey(k,
    /// 0f) a float, and GetDBKey(k, "") a string. Read a key with the same type it was saved with.
    /// </summary>
    public string GetDBKey(string s_key, string returnS)
    {
        return PlayerPrefs.GetString(s_key, returnS);
    }
    public int GetDBKey(string s_key, int returnS)
    {
        return PlayerPrefs.GetInt(s_key, returnS);
    }
    /// <summary>
    /// Shorthand for the int read with a default of 0, so a key that was never saved returns 0.
    /// </summary>
    public int GetDBKey(string s_key)
    {
        return GetDBKey(s_key, 0);
    }
    public float GetDBKey(string s_key, float f)
    {
        return PlayerPrefs.GetFloat(s_key, f);
    }
    #endregion


    #region push...

    public void ClearPush()
    {
    }


    public void ClearOldPush()
    {
    }


    public void InsPush(int p_id, System.DateTime d_time)
    {
    }
    #endregion

    #region Challeng..
    /// <summary>
    /// With bclear, the stored progress of challenge _id for stitlekey is reset to 0 and _icount is
    /// ignored. Otherwise _icount is added to the active challenges in slots DB_ChallengeID1 to
    /// DB_ChallengeID3 whose table titlekey equals stitlekey. Each slot is filled up to its
    /// "number" cap, and any excess carries on to the next matching slot. Example: slots 1 and 2
    /// both match, with caps 10 and 20 and stored values 8 and 0. Adding 5 saves 10 to slot 1,
    /// carries 3, saves 3 to slot 2, and stops. Any excess still left after the last matching slot
    /// is discarded.
    /// </summary>
    public void SetChallenge(string stitlekey,int _icount,bool bclear=false,int _id=0)
    {
        if (bclear)
        {
            // Progress keys join the challenge id, "Challenge" and the title key. For example, id
            // 7 with title key "X" gives "7ChallengeX". getChallenge reads the same form.
            Singleton<DataManager>.Instance.SaveDBKey(_id + "Challenge" + stitlekey, 0);
        }
        else
        {
            int iTempcount = _icount;
            for (int i = 1; i <= 3; i++)
            {
                // A slot id of 0 (also the result for a slot never saved) means the slot holds no
                // challenge. A nonzero id must be a row of dDataChallenge, or the lookup below
                // throws KeyNotFoundException.
                int _indxid = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID" + i, 0);
                if (_indxid > 0)
                {
                    string _titlekey = Singleton<DataManager>.Instance.dDataChallenge[_indxid.ToString()]["titlekey"];
                    if (_titlekey == stitlekey)
                    {
                        int iTempValue = Singleton<DataManager>.Instance.GetDBKey(_indxid + "Challenge" + stitlekey, 0);
                        iTempValue = iTempValue + iTempcount;
                        string MaxNumber = Singleton<DataManager>.Instance.dDataChallenge[_indxid.ToString()]["number"];
                        // The cap is parsed from table text, so a non-numeric "number" value
                        // throws FormatException.
                        if (iTempValue > int.Parse(MaxNumber))
                        {
                            Singleton<DataManager>.Instance.SaveDBKey(_indxid + "Challenge" + stitlekey, int.Parse(MaxNumber));
                            // The overflow moves on to the next matching slot. A slot already at
                            // its cap stays at its cap and passes the whole amount along: stored
                            // 10, cap 10, adding 5 saves 10 and carries 5.
                            iTempcount = iTempValue - int.Parse(MaxNumber);
                        }
                        else
                        {
                            Singleton<DataManager>.Instance.SaveDBKey(_indxid + "Challenge" + stitlekey, iTempValue);
                            // Stops as soon as one slot absorbs the remainder, including when it
                            // lands exactly on the cap, so later matching slots are left
                            // untouched.
                            break;
                        }
                        
                    }
                }
            }

            
            
        }
    }

    /// <summary>
    /// Returns the saved progress for challenge _id and the title key, or 0 if none was ever saved.
    /// It uses the same key form as SetChallenge.
    /// </summary>
    public int getChallenge(string stitlekey,int  _id)
    {
        int iTempValue = Singleton<DataManager>.Instance.GetDBKey(_id + "Challenge" + stitlekey, 0);
        return iTempValue;
    }
    #endregion

    #region 删除推送
    public void TestDeletePush()
    {
    }
    #endregion



    #region 推送
    // DateTime时间格式转换为Unix时间戳格式  
    public int DateTimeToStamp(System.DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }
    #endregion

    #region 主界面/声音缓存
    /// <summary>
    /// The switches are stored inverted: 0 means on and 1 means off. A key that was never saved
    /// therefore reads as on with the default of 0 that loadSoundSetting uses.
    /// </summary>
    public void SaveSoundSetting(bool Music, bool Sound)
    {

        SaveDBKey("MusicSwitch", Music == true ? 0 : 1);
        SaveDBKey("SoundSwitch", Sound == true ? 0 : 1);

    }


    #endregion

    #region //获取当前时间戳
    /// <summary>
    /// Current Unix time in whole seconds, parsed from GetTimeStamp. int.Parse throws
    /// OverflowException once that count exceeds int.MaxValue (2147483647).
    /// </summary>
    public static int GetAudioNowTime()
    {
        int timeStamp = int.Parse(GetTimeStamp());

        return timeStamp;
    }

    /// <summary>
    /// 获取时间戳
    /// </summary>
    /// <returns></returns>
    public static string GetTimeStamp()
    {
        // Measures from the UTC epoch against UtcNow, so no local offset applies, unlike
        // DateTimeToStamp. Convert.ToInt64 rounds the fractional seconds to the nearest whole
        // number, with ties going to even, where DateTimeToStamp truncates.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }
    #endregion


    #region Config--
    public Config MoveConfig;
    public LitJson.JsonData dJsonData;

    /// <summary>
    /// Loads "Data/Config" from Resources as JSON through LitJson, keeps the parsed tree in
    /// dJsonData, and copies the four MoveToConfig values into MoveConfig. Every value is turned
    /// into text and parsed with float.Parse. A missing Config asset throws NullReferenceException
    /// at the ToString call.
    /// </summary>
    public void LoadConfigData()
    {
        string sGetTxt = string.Empty;
        string sName = "Config";
        TextAsset txtObj = (TextAsset)Resources.Load("Data/" + sName, typeof(TextAsset));
        sGetTxt = txtObj.ToString();

        dJsonData = LitJson.JsonMapper.ToObject(sGetTxt);


        // Writing a member of MoveConfig directly works because MoveConfig is a field. Through a
        // property this would only change a copy.
        MoveConfig.fdelay1 = float.Parse(dJsonData["MoveToConfig"]["fdelay1"].ToString());

        MoveConfig.fdelay2 = float.Parse(dJsonData["MoveToConfig"]["fdelay2"].ToString());

        MoveConfig.fspeed1 = float.Parse(dJsonData["MoveToConfig"]["fspeed1"].ToString());

        MoveConfig.fspeed2 = float.Parse(dJsonData["MoveToConfig"]["fspeed2"].ToString());

    }
    #endregion

    #region 主界面/声音缓存
    /// <summary>
    /// Runs its body only on the first call, guarded by bloadSoundSetting. Both switches start
    /// false and become true only when the stored value is 0. A missing key, read with a default of
    /// 0, therefore means on, and any other stored value, such as the 1 from SaveSoundSetting,
    /// means off.
    /// </summary>
    public void loadSoundSetting()
    {
        if (bloadSoundSetting == true)
        {
            bloadSoundSetting = false;



            MusicSwitch = false;

            SoundSwitch = false;
            int Music = GetDBKey("MusicSwitch", 0);
            int Sound = GetDBKey("SoundSwitch", 0);

            if (Music == 0)
            {
                MusicSwitch = true;
            }

            if (Sound == 0)
            {
                SoundSwitch = true;
            }
        }
    }

    #endregion

    #region 语言包字体
    //语言包字体
    private bool bloadSoundSetting = true;

    /// <summary>
    /// 设置语言字体
    /// </summary>
    /// <param name="_TextMeshProUGUI"></param>
    /// <param name="_faceColor"></param>
    /// <param name="outlineColor"></param>
    /// <param name="foutline"></param>
    public void SetLanguageFont(Text _TextMeshProUGUI, Color _faceColor, Color outlineColor, float foutline, string key = null, string FontIndex = "Public")
    {
       
        AutoSetFont(_TextMeshProUGUI);


        if (_TextMeshProUGUI == null)
        {
            UnityEngine.Debug.Log( "   err SetLanguageFont key=" + key); 
            return;
        }
        if (key != null)
        {
            // Throws KeyNotFoundException if key is not a row of the Language table or Language is
            // not one of its columns.
            string value = Singleton<DataManager>.Instance.dDataLanguage[key][Language];
            //语言包特殊字符替换
            value = value.Replace("<BR>", "\n");

            // LoadData splits every line on commas, so text stored in the table cannot hold a
            // literal comma. Each '|' is turned back into ',' here. The LastIndexOf check only
            // skips Replace when no '|' is present.
            if (value.LastIndexOf("|") >= 0)
            {
                value = value.Replace("|", ",");
            }

            //文本设置
            _TextMeshProUGUI.text = value;

        }


    }

    /// <summary>
    /// Sets a legacy Text label to GameController's LanguageFonts[0] for English or
    /// LanguageFonts[1] for Simplified Chinese. The font is left as it is for any other language,
    /// or when the label, GameController.Instance, its LanguageFonts array, or either of its first
    /// two entries is missing. It is only reassigned when it differs.
    /// </summary>
    public void AutoSetFont(Text _TextMeshProUGUI)
    {
        if (_TextMeshProUGUI == null) { return; }
        if (GameController.Instance == null) { return; }
        if (GameController.Instance.LanguageFonts == null) { return; }
        if (GameController.Instance.LanguageFonts[0] == null) { return; }
        if (GameController.Instance.LanguageFonts[1] == null) { return; }

        if (LanguageTp == LanguageType.English)
        {
            if (_TextMeshProUGUI.font != GameController.Instance.LanguageFonts[0])
            {
                _TextMeshProUGUI.font = GameController.Instance.LanguageFonts[0];
            }
        }
        else if (LanguageTp == LanguageType.SimplifiedChinese)
        {
            if (_TextMeshProUGUI.font != GameController.Instance.LanguageFonts[1])
            {
                _TextMeshProUGUI.font = GameController.Instance.LanguageFonts[1];
            }
        }

    }

    /// <summary>
    /// Runs AutoSetFont on every Text found on gameObject and its children. Inactive objects are
    /// included when GetHidden is true. With Nfilter, labels whose GameObject tag starts with "N"
    /// are left unchanged.
    /// </summary>
    public void AutoSetAllTextFont(GameObject gameObject, bool GetHidden = true, bool Nfilter = false)
    {
        Text[] arr = gameObject.GetComponentsInChildren<Text>(GetHidden);

        if (Nfilter)
        {
            List<Text> ListText = arr.ToList<Text>();

            // Walks the list backwards, so RemoveAt does not shift the entries that still have to
            // be checked.
            for (int i = ListText.Count - 1; i >= 0; i--)
            {
                if (ListText[i].gameObject.tag.StartsWith("N"))
                {
                    ListText.RemoveAt(i);
                }

            }

            arr = ListText.ToArray<Text>();
        }


        for (int i = 0; i < arr.Length; i++)
        {
            AutoSetFont(arr[i]);

        }

    }

    /// <summary>
    /// Applies the shared TextMeshPro font, face color, outline color and outline width, then the
    /// text for key, and finally per-key, per-language overrides of size, outline, character
    /// spacing and local position. FontIndex "Down" selects a second variant in many branches. The
    /// key checks form three separate if chains, and any given key matches at most one branch
    /// across them. Position changes go through VerifyLocalPosition, which adds to the current
    /// position, so calling this twice on the same label moves it twice.
    /// </summary>
    public void SetLanguageFont(TextMeshProUGUI _TextMeshProUGUI, Color _faceColor, Color outlineColor, float foutline, string key = null, string FontIndex = "Public")
    {

        // MyTMP_FontAsset is the font asset stored by LoadLanguage, so LoadLanguage must run
        // before this.
        _TextMeshProUGUI.font = MyTMP_FontAsset;

        // The colors are converted to Color32, with channels from 0 to 255, for TextMeshPro's face
        // and outline properties.
        _TextMeshProUGUI.faceColor = (Color32)_faceColor;
        _TextMeshProUGUI.outlineColor = (Color32)outlineColor;
        _TextMeshProUGUI.outlineWidth = foutline;

        if (key != null)
        {

            // Same lookup and '<BR>' and '|' substitution as the Text overload. SetText then
            // replaces the label's whole text.
            string value = Singleton<DataManager>.Instance.dDataLanguage[key][Language];
            //语言包特殊字符替换
            value = value.Replace("<BR>", "\n");

            if (value.LastIndexOf("|") >= 0)
            {
                value = value.Replace("|", ",");
            }

            //文本设置
          
            _TextMeshProUGUI.SetText(value);
        }

        // Pause label: size 60 in every case. English uses outline 0.6 for the Down copy and 0.3
        // otherwise, with Down moved 3.5 lower. The Chinese variants add character spacing 8, use
        // outlines of 0.2 and 0.083, and move Down 3.2 lower.
        if (key == "Game_Interface_Pause")
        {

            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -3.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -3.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -3.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
        }

        // For English, the label first moves 2.5 lower, and the Down copy moves a further 0.3, 2.8
        // in total. The Chinese variants move only the Down copy, by 0.2.
        if (key == "Common_Start")
        {
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.5f);
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.3f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
        }
        else if (key == "Setting_Connect" || key == "Setting_ConnectOut")
        {
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 45;
                    _TextMeshProUGUI.characterSpacing = -7.33f;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 45;
                    _TextMeshProUGUI.characterSpacing = -7.33f;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
        }

        // LastIndexOf >= 0 works as a contains test. The key != null check comes first because
        // these branches call a method on key, while the == comparisons in the other branches
        // accept null. In English, exactly "LOADINGTEXT" gets no outline, while any longer key
        // containing it gets 0.5 (0.16 in Simplified Chinese).
        if (key != null && key.LastIndexOf("LOADINGTEXT") >= 0)
        {
            if (key == "LOADINGTEXT")
            {

                if (LanguageTp == LanguageType.English)
                {
                    _TextMeshProUGUI.outlineWidth = 0f;
                }
                else if (LanguageTp == LanguageType.SimplifiedChinese)
                {
                }
                else if (LanguageTp == LanguageType.Traditional_Chinese)
                {
                }

            }
            else
            {

                if (LanguageTp == LanguageType.English)
                {
                    _TextMeshProUGUI.outlineWidth = 0.5f;
                }
                else if (LanguageTp == LanguageType.SimplifiedChinese)
                {
                    _TextMeshProUGUI.outlineWidth = 0.16f;
                }
                else if (LanguageTp == LanguageType.Traditional_Chinese)
                {
                    if (FontIndex == "Down")
                    {
                    }
                }
            }
        }
        else if (key == "Game_Interface_Moves")
        {
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 25;
                    _TextMeshProUGUI.outlineWidth = 0.8f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 25;
                    _TextMeshProUGUI.outlineWidth = 0.4f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.outlineWidth = 0.4f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.25f);
                }
                else
                {
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.outlineWidth = 0.4f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.25f);
                }
                else
                {
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                }
            }
        }
        else if (key == "Fail_InterFace_Restart")
        {
            // The English Down copy keeps the settings applied at the top of the method.
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                }
                else
                {
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {

                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.1f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -0.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
        }
        else if (key == "Setting_Music")
        {
            // Only the font size depends on the language, and the Down and normal copies get the
            // same size.
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.fontSize = 45;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 50;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 50;
            }
        }
        else if (key == "Setting_Sound")
        {
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.fontSize = 45;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 50;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 50;
            }
        }
        else if (key == "Setting_On")
        {
            // In English, the label moves 5 lower whether or not it is the Down copy. Other
            // languages leave it in place.
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -5f);
                }
                else
                {
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -5f);
                   
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                }
            }
        }
        else if (key == "Setting_Off")
        {
            // Handled the same way as Setting_On.
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -5f);
                }
                else
                {
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -5f);
                
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                }
            }
        }
        else if (key == "Game_Interface_Reset")
        {
            // Size 45 in all three languages. The outline is 0.4 in English and 0.1 in Chinese.
            // Game_Interface_Quit below uses the same values.
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.4f;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
        }
        else if (key == "Game_Interface_Quit")
        {
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.4f;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 45;
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
        }
        else if (key == "Setting_Set")
        {
            // In English, the label moves 9 lower, and the Down copy moves 1.5 further, 10.5 in
            // total. The Chinese variants add character spacing 8 and move only the Down copy, by
            // 3.2.
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -9);
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -3.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -3.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.083f;
                }
            }
        }
        else if (key == "SKILLBUYTITLE")
        {
            // English is handled as for Setting_Set. The Chinese variants use a thinner 0.058
            // outline on the normal copy and move the Down copy 2.2 lower.
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -9);
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.characterSpacing = 8;

                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
        }
        else if (key == "MessageTitle")
        {
            // Same values as SKILLBUYTITLE, except that Chinese labels keep their character
            // spacing. Level_Interface_Level below repeats these values.
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -9);
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
        }
        else if (key == "Level_Interface_Level")
        {
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -9);
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.6f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -1.5f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.3f;
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                if (FontIndex == "Down")
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.2f;
                    Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -2.2f);
                }
                else
                {
                    _TextMeshProUGUI.fontSize = 60;
                    _TextMeshProUGUI.outlineWidth = 0.058f;
                }
            }
        }
        else if (key == "Win_InterFace_Next")
        {
            // There is no Traditional Chinese branch here, so those labels keep the outline width
            // passed in.
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.outlineWidth = 0.3f;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
        }
        else if (key == "Win_InterFace_Share")
        {
            if (LanguageTp == LanguageType.English)
            {
                // In English, the Share label is also moved 17 to the right and 5 lower.
                _TextMeshProUGUI.outlineWidth = 0.3f;
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 17f, -5);
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.outlineWidth = 0.1f;
            }
        }
        else if (key == "CELEBRATION")
        {
            // The Chinese variants widen character spacing to 10, and English keeps the settings
            // applied at the top.
            if (LanguageTp == LanguageType.English)
            {
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.characterSpacing = 10;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.characterSpacing = 10;
            }
        }
        else if (key != null && key.LastIndexOf("Level_Type_") >= 0)
        {
            // Every key containing "Level_Type_" is moved 6 lower, in English only.
            if (LanguageTp == LanguageType.English)
            {
                Singleton<DataManager>.Instance.VerifyLocalPosition(_TextMeshProUGUI.gameObject, 0, -6f);
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
            }
        }
        else if (key == "Win_InterFace_Score")
        {
            // Chinese labels get size 58 here and 47 in the high-score branch below. English keeps
            // its current size in both.
            if (LanguageTp == LanguageType.English)
            {
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 58;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 58;
            }
        }
        else if (key == "Win_InterFace_HighScore")
        {
            if (LanguageTp == LanguageType.English)
            {
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 47;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 47;
            }
        }
        else if (key != null && key.LastIndexOf("SKILLREMARK") >= 0)
        {
            // Every key containing "SKILLREMARK" gets size 30 with line spacing 20 in English, and
            // size 28 in Chinese.
            if (LanguageTp == LanguageType.English)
            {
                _TextMeshProUGUI.lineSpacing = 20;
                _TextMeshProUGUI.fontSize = 30;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                _TextMeshProUGUI.fontSize = 28;
            }
            else if (LanguageTp == LanguageType.Traditional_Chinese)
            {
                _TextMeshProUGUI.fontSize = 28;
            }
        }
        else if (key == "BUY_MOVE_TITLE")
        {
            if (LanguageTp == LanguageType.English)
            {
                // Only English changes the outline, to 0.253.
                _TextMeshProUGUI.outlineWidth = 0.253f;
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {

            }
        }
        else if (key == "Public")
        {
            if (LanguageTp == LanguageType.English)
            {
                if (FontIndex == "Down")
                {
                }
            }
            else if (LanguageTp == LanguageType.SimplifiedChinese)
            {
                if (FontIndex == "Down")
                {
                }
            }
        }

        // Runs after all key branches, for every key including null. Traditional Chinese labels
        // get face dilation 0.09 on their font material, which thickens the glyphs.
        if (LanguageTp == LanguageType.Traditional_Chinese)
        {
            _TextMeshProUGUI.fontMaterial.SetFloat(TMPro.ShaderUtilities.ID_FaceDilate, 0.09f);
        }

    }
    #endregion

}
