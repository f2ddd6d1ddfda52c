/*
 * Persistent singleton that runs the game's startup once per launch. Start sets region-dependent
 * life limits and starts Umeng analytics. It grants one-time first-login gold and skills, guarded
 * by DataManager flags. It then unlocks skill slots by the highest passed level and schedules the
 * splash hide, update check and daily challenge pick. Several DB keys are suffixed with sTime, the
 * day string captured in Awake, so they work as once-per-day flags. The network day arrives
 * separately through RewardTime, and IEGetChinaTime keeps asking the native side for it every
 * minute until a usable value is stored.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using DG.Tweening;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using Umeng;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;


public class InitGame : MonoBehaviour
{

    /// <summary>
    /// The one live instance; later copies destroy themselves in Awake, so other code can reach
    /// startup state through this field.
    /// </summary>
    public static InitGame Action;
	[HideInInspector]
	public bool bFirstInLevelS;
	/// <summary>
	/// Region switch read throughout startup: it selects life limits, starting gold, language, and
	/// which native splash and time calls run.
	/// </summary>
	public static bool isChina;
	/// <summary>
	/// Reused for two separate one-time flags in Start, so after Start it holds the prior value of
	/// DB_FirstLogin1.
	/// </summary>
	public int iDB_FirstLogin;
     public bool bUpdateFlag = true;
	/// <summary>
	/// Day string taken in Awake; it is the suffix for the daily keys and the value saved as
	/// DB_PlayGame on pause.
	/// </summary>
	private string sTime = string.Empty;
	public string sNetTime = string.Empty;//新网络获取北京时间
	public static string sNetChinaTime	= string.Empty;
   
    void Awake()
    {  
		if (Action == null) //如果当前实例不存在  
		{  
			DontDestroyOnLoad(gameObject);  //使当前物体在加载时不被destroy  
			sTime = Util.GetNowTime_Day ();
			Action = this;  //记录当前实例
		}  
		else if (Action != this)  
		{   
			sTime = Util.GetNowTime_Day ();
			Destroy(gameObject);    //销毁重复创建的实例      
		}  
    }

	/// <summary>
	/// A result of "0" is stored unchanged, which keeps IEGetChinaTime retrying. Otherwise only the
	/// first 10 characters are read as Unix seconds. Appending seven zeros multiplies them by 10^7,
	/// turning seconds into TimeSpan ticks of 100 ns, and the final value is a yyyyMMdd day string.
	/// </summary>
	public void RewardTime (string result)
	{
			if (result == "0") {
					sNetChinaTime = "0";
			} else {
					//截取 10 位时间戳转 北京时间
		  			string stamp = result.Substring (0, 10);
				    sNetChinaTime = stamp;        
					// The Unix epoch shifted into the device's zone, so adding the elapsed ticks
					// gives a local day.
					DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime (new System.DateTime (1970, 1, 1));
					long unixTime = long.Parse (sNetChinaTime + "0000000");
					TimeSpan toNow = new TimeSpan (unixTime);
					sNetChinaTime = startTime.Add (toNow).ToString ("yyyyMMdd");
			}
	}

    void Start()
    {  
		if (!isChina) {
			// Outside China the life settings are fixed here; in China they keep whatever the
			// managers already hold.
			Singleton<LevelManager>.Instance.ResTime = 1800;
			Singleton<UserManager>.Instance.iCutLove = 1;
			Singleton<DataManager>.Instance.iLoveMaxAll = 5;
		}else{
			if (Application.platform == RuntimePlatform.Android && isChina) {
					//  调取Android的时间
					AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
					// The native call returns no value here, so sNetChinaTime may still be empty
					// when Start continues.
					jo.Call ("getStandardTime");
			}
		
		}
		GetTimeNetTime ();
        if (isChina)
        {
            DataManager.LanguageTp = LanguageType.Simplified_Chinese;
            Singleton<DataManager>.Instance.LoadLanguage(GameControllerStart.Instance.lLanguage[(int)DataManager.LanguageTp]);
        }
		Umeng.Analytics.StartWithAppKeyAndChannelId(DataManager.umengKey, DataManager.ChannelId);

		// Written only on the very first run, with the full current time rather than the day.
		int iDB_FirstLoginGetNowTime = Singleton<DataManager> .Instance.GetDBKey ("DB_FirstLoginGetNowTime" , 0);
		if (iDB_FirstLoginGetNowTime == 0) {
			Singleton<DataManager> .Instance.SaveDBKey ("DB_FirstLoginGetNowTime" ,Util.GetNowTime());
		}

		string DB_FirstLoginDayTime = string.Empty;
		iDB_FirstLogin = Singleton<DataManager> .Instance.GetDBKey ("DB_FirstLogin" , 0);
		// First-ever login: records the day, gives 10 gold in China or 25 elsewhere, marks slots
		// DB_SkillOpen_0 to 5 as 1, and gives one of each of five skills.
		if (iDB_FirstLogin == 0) {
			Singleton<DataManager> .Instance.SaveDBKey ("DB_FirstLoginTime" ,Util.GetNowTime_Day());
			Singleton<DataManager> .Instance.SaveDBKey ("DB_FirstLogin" , 1);
			if (isChina ) {
				Singleton<UserManager>.Instance.addGold( 10 );
			}else{
				Singleton<UserManager>.Instance.addGold( 25 );
			}			
			for(int i= 0;i<= 5;i++){
				Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_"+i,1);				
			}

			int iSkill = 1;
			Singleton<UserManager>.Instance.BuySkill ("skill_spoon",iSkill);
			Singleton<UserManager>.Instance.BuySkill ("skill_dropper",iSkill);
			Singleton<UserManager>.Instance.BuySkill ("skill_brush",iSkill);
			Singleton<UserManager>.Instance.BuySkill ("skill_xipai",iSkill);
			Singleton<UserManager>.Instance.BuySkill ("skill_cream",iSkill);

		}
		DB_FirstLoginDayTime = Singleton<DataManager> .Instance.GetDBKey ("DB_FirstLoginTime" , string.Empty);
		//bFirstDay
		if (DB_FirstLoginDayTime == Util.GetNowTime_Day()) {
			Singleton<UserManager>.Instance.bFirstDay = true;
		}else{
			Singleton<UserManager>.Instance.bFirstDay = false;
		}

		// Separate one-time flag, so players who already passed the DB_FirstLogin block still
		// receive slots 9 to 11 and the three play skills exactly once.
		iDB_FirstLogin = Singleton<DataManager> .Instance.GetDBKey ("DB_FirstLogin1" , 0);
		if (iDB_FirstLogin == 0) {
			Singleton<DataManager> .Instance.SaveDBKey ("DB_FirstLogin1" , 1);
			for(int i= 9;i<= 11;i++){
				Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_"+i,1);				
			}
			Singleton<UserManager>.Instance.BuySkill ("skill_play1",1);
			Singleton<UserManager>.Instance.BuySkill ("skill_play2",1);
			Singleton<UserManager>.Instance.BuySkill ("skill_play3",1);
		}

		// Reset to 0 on every launch.
		Singleton<DataManager> .Instance.SaveDBKey ("DB_in_map_openSale" , 0);//打开过应用
		// Runs after the grants, so slot flags set to 1 above are turned to 0 for levels already
		// reached.
		initOpenSkill ();	
		firebaseInitJy ();
		UpdateCheck ();
		// On the first run the default equals sTime, so lastLoginTime is 0; later it is the
		// difference of the two parsed day values.
		string savetime = Singleton<DataManager> .Instance.GetDBKey ("DB_PlayGame" , sTime);
		Singleton<DataManager>.Instance.lastLoginTime = int.Parse(sTime) - int.Parse(savetime);//断档时间
		// Key carries today's suffix, so the current time is stored once per day.
		int iDB_sGoogleLibaoTime = Singleton<DataManager> .Instance.GetDBKey ("DB_sGoogleLibaoTime"+ sTime , 0);
		if (iDB_sGoogleLibaoTime == 0) {
			Singleton<DataManager> .Instance.SaveDBKey ("DB_sGoogleLibaoTime"+ sTime ,Util.GetNowTime());
		}
		
		StartCoroutine (onHideSplash ());

		GetChinaTime ();
		//挑战模式是否开启
		CheckChallengeOpen ();
		InitMap ();
    }

	/// <summary>
	///随机获取一个挑战 
	/// </summary>
	public bool AddChallenge(bool bFirst){
		//第一次随机
		if(bFirst){
			// The unlocking call always puts ID 1 in slot 1, overwriting that slot without a
			// check.
			Singleton<DataManager> .Instance.SaveDBKey("DB_ChallengeID1",1);
			return true;
		}
		//随机 2到20	
		int ID = UnityEngine.Random.Range(2,21);	
		// Draws from 2 to 20 (Range's int maximum is exclusive) and redraws until the ID is in
		// none of the three slots; with at most three taken values the loop ends.
		while(Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID1",0) == ID
			||Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID2",0) == ID
			||Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID3",0) == ID){
		    ID = UnityEngine.Random.Range(2,21);	
		}

		// Fills the first empty slot, for example slots 1, 7, 0 put the new ID in slot 3. It
		// returns false when all three are full.
		int id = Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID1",0);
		if(id == 0){
			Singleton<DataManager> .Instance.SaveDBKey("DB_ChallengeID1",ID);
			return true;
		}
		id = Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID2",0);
		if(id == 0){
			Singleton<DataManager> .Instance.SaveDBKey("DB_ChallengeID2",ID);
			return true;
		}
		id = Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeID3",0);
		if(id == 0){
			Singleton<DataManager> .Instance.SaveDBKey("DB_ChallengeID3",ID);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Unlocks challenges once, when DB_iNowPassLevelID reaches 25, and on that launch the pick
	/// uses ID 1. Afterwards it tries one pick per day; the day mark is saved only when
	/// AddChallenge returns true, so with all slots full it retries on every launch.
	/// </summary>
	void CheckChallengeOpen(){
		bool bFirst = false;
		//判断是否开启过挑战
		int i = Singleton<DataManager> .Instance.GetDBKey("DB_ChallengeOpen",0);
		if(i == 0){//没有开启过
				//判断是否满足条件
				int level = Singleton<DataManager> .Instance.GetDBKey("DB_iNowPassLevelID",0);
				if(level >= 25){//满足条件 判断是否达到页面弹出时间
					Singleton<DataManager> .Instance.SaveDBKey("DB_ChallengeOpen",1);
					i = 1;
					bFirst = true;
				}
		}
		if(i == 1){//判断 今日是否弹出过框
				//判断此时时间是否过了
				string time = Util.GetNowTime_Day();
				int iDB_OpenToDayUI = Singleton<DataManager> .Instance.GetDBKey("DB_OpenToDayUI"+time,0);
				if(iDB_OpenToDayUI == 0){		
						if(AddChallenge(bFirst)){
							Singleton<DataManager> .Instance.SaveDBKey("DB_OpenToDayUI"+time,1);
						}
				}
		}
	}
    public void GetChinaTime()
    {
		if(Application.platform == RuntimePlatform.Android && isChina){
        	StartCoroutine(IEGetChinaTime());
		}
    }
     /// <summary>
     /// Waits 60 s before the first retry, then calls getStandardTime every 60 s while the stored
     /// value is empty or "0"; it ends once RewardTime stores a day.
     /// </summary>
     public IEnumerator IEGetChinaTime()
    {
			UnityEngine.Debug.Log("Jy IEGetChinaTime  sNetChinaTime=  "+sNetChinaTime);
			yield return new WaitForSeconds(60);
			while (sNetChinaTime == string.Empty || sNetChinaTime == "0")
			{
					if (Application.platform == RuntimePlatform.Android && isChina) {
						AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
						jo.Call("getStandardTime");
						UnityEngine.Debug.Log ("Jy getStandardTime  ");
					}
			    	yield return new WaitForSeconds(60);					
			}
    }

	 /// <summary>
	 /// After 0.1 s, Google builds on Android call onHideSplash and China builds on Android call
	 /// HideSplash; both run if both flags hold.
	 /// </summary>
	 public IEnumerator onHideSplash(){
		 yield return new WaitForSeconds(0.1f);
		if (Singleton<DataManager>.Instance.b_isGoolge & Application.platform == RuntimePlatform.Android) {
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("onHideSplash");
		}

		if (Application.platform == RuntimePlatform.Android && isChina) {
				UnityEngine.Debug.Log ("Jy HideSplash 08 ");
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				jo.Call ("HideSplash");
		}
	}

	/// <summary>
	/// Saves the launch day, not the pause time, so the next Start measures lastLoginTime from the
	/// day this session began.
	/// </summary>
	void OnApplicationPause()
    {
		Singleton<DataManager> .Instance.SaveDBKey("DB_PlayGame" , sTime );
    }

	/// <summary>
	/// Only non-Google builds check, once per day. The flag is saved before the request starts, so
	/// a failed request is not retried that day; exceptions are only logged.
	/// </summary>
	void UpdateCheck(){
		try
		{
				int iDB_UpCheck = Singleton<DataManager>.Instance.GetDBKey ("DB_UpCheck"+sTime,0);
				if (Singleton<DataManager>.Instance.b_isGoolge == false && iDB_UpCheck == 0) {
						Singleton<DataManager>.Instance.SaveDBKey ("DB_UpCheck"+sTime,1);
						StartCoroutine (IEUpdateCandy ());
				}
	    }catch(Exception ex) {
   			Debug.Log("IEUpdateCandy err1"+ex);
		}
	}
	//弹出跳转链接
	private IEnumerator IEUpdateCandy(){
		UnityEngine.WWW www = new UnityEngine.WWW("http://op.update.example/bubbleelf/cdUpdate.jsp?c=102");
        yield return www;
        string ResText = www.text.ToString();
        // Only the exact reply "0" opens UpdateTipUI; any other text, including an empty failed
        // response, does nothing.
        if (ResText == "0")
        {					
				Singleton<UIManager>.Instance.OpenUI(EnumUIType. UpdateTipUI);
		}
	}

	public void GetTimeNetTime(){
		if (Singleton<DataManager>.Instance.b_isGoolge) {
			StartCoroutine(GetTimewww());
		}
	}
	IEnumerator GetTimewww() {
		WWW www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");
		yield return www;
	}

	private void firebaseInitJy(){
	}

	private void InitializeFirebase(){
	}
	
	#region 开启技能栏
	/// <summary>
	/// Copies the passed level into UserManager, then sets each slot's flag to 0 once its threshold
	/// is met; it never sets one back to 1. For level 13, slots 1, 4, 3, 9, 2 and 10 are set to 0.
	/// </summary>
	private void initOpenSkill(){
		int level = Singleton<DataManager> .Instance.GetDBKey("DB_iNowPassLevelID",0);
		Singleton<UserManager>.Instance.iNowPassLevelID = level;
		if(level >= 3){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_1",0);
		}
		if(level >= 5){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_4",0);
		}
		if(level >= 8){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_3",0);
		}
		if(level >= 7){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_9",0);
		}
		if(level >= 11){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_2",0);
		}
		if(level >= 14){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_5",0);
		}
		if(level >= 13){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_10",0);
		}
		if(level >= 17){
		         Singleton<DataManager> .Instance.SaveDBKey("DB_SkillOpen_11",0);
		}
	}
	#endregion
    
	#region 
	//加载按钮数据
	public void LoadAssetdDataMapBtnConf()
    {
		StartCoroutine(IELoadAssetdDataMapBtnConf());
	}

	/// <summary>
	/// The WWW request starts when it is built, so it downloads during the 3 s wait; the text is
	/// then parsed by LoadData into dDataMapBtnConf.
	/// </summary>
	private IEnumerator IELoadAssetdDataMapBtnConf(){
		string mapStringdata = string.Empty;
		string url = "";
			url = DataManager.Net_Address + "/Data/MapBtnConf.txt";
		WWW w = new WWW (url);
		yield return new WaitForSeconds(3);
		yield return w;
		mapStringdata = w.text;
		UnityEngine.Debug.Log("mapStringdata=" + mapStringdata);
		Singleton<DataManager>.Instance.dDataMapBtnConf = Singleton<DataManager>.Instance.LoadData(null,"MapBtnConf",true,mapStringdata);
		UnityEngine.Debug.Log("DataManager.Instance.dDataMapBtnConf =" + Singleton<DataManager>.Instance.dDataMapBtnConf.Count);
	}
	#endregion

	#region
	/// <summary>
	/// Writable persistent storage on Android and iOS, streaming assets on every other platform.
	/// </summary>
	public string savepath
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
                return Application.persistentDataPath;
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                return Application.persistentDataPath;
            else
                return Application.streamingAssetsPath;
        }
	}
	public void InitMap(){
		if(!Singleton<DataManager>.Instance.b_isGoolge){
			return;
		}		
	}

	/// <summary>
	/// Waits index2 × 2 seconds (2 s by default) to stagger downloads, skips files already saved,
	/// and quits on a download error.
	/// </summary>
	public IEnumerator GetAssetBundleObj(string objName, int index,string path = "",int index2 = 1)
    {
			yield return new WaitForSeconds(index2 *2);
			if (File.Exists (savepath + "/" + objName)) {
				yield break;
			}

			WWW w;
			if (Application.platform == RuntimePlatform.Android)
				w = new WWW(path + objName);
			else
				w = new WWW(path + objName);

			
			yield return w;
			
			if (w.error != null)
				yield break;
			
			// Checked again because the file may have been written by another call during the
			// download.
			if (!File.Exists(savepath + "/" + objName)){
				SaveAsset2LocalFile(savepath, objName, w.bytes, w.bytes.Length);
			}	
    	}

          /// <summary>
          /// Runs the write through Loom; any existing file is deleted, then the first length bytes
          /// of info are written to a new file.
          /// </summary>
          void SaveAsset2LocalFile(string _path, string name, byte[] info, int length)
        {
			Loom.Initialize ();
            Loom.RunAsync(() =>
            {
                Stream sw = null;
				FileInfo fileInfo = new FileInfo(_path + "/" + name);
				if (fileInfo.Exists)
				{
				  fileInfo.Delete();
				}
				sw = fileInfo.Create();
				sw.Write(info, 0, length);
				sw.Flush();
				sw.Close();
				sw.Dispose();
            });
        }
     #endregion
}
