/*
 * Persistent singleton that drives a native ad SDK through invokeMeta, sending a numeric command
 * and a JSON payload of page, entry and, for placed ads, position and size. Commands are sent only
 * on iPhone and do nothing elsewhere. Banner, interstitial and icon requests are skipped when DB
 * key hasAD is nonzero; video, native and hide calls are not. Rewarded video is a handshake:
 * HasInterAd asks whether a video is ready, reply 6 "true" shows it, and reply 7 "true" pays the
 * reward chosen in OpenPlatformShowVideo.
 */
using UnityEngine;
using System;

/// <summary>
/// Ad manager.
/// </summary>
public class AdManager : MetaUnity {
    #region Singleton
    /// <summary>
    /// Set by the first Awake; duplicates destroy themselves.
    /// </summary>
    public static AdManager action = null;
    public bool InitOver = false;
    #endregion
    private bool hasVedio = true;
    private bool hasIcon = true;

    public static void InitSDK()
    {
    }

    #region PlatformAPI
    private void ShowAd(string msg)
    {
        if (Singleton<DataManager>.Instance.GetDBKey("hasAD", 0) != 0)
            return;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(2, "{\"page\":\"main\", \"entry\":\"\"}");
    }

    public void PlatformShowInterstitial()
    {
        if (Singleton<DataManager>.Instance.GetDBKey("hasAD", 0) != 0)
            return;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(4, "{\"page\":\"main\", \"entry\":\" \"}");
    }

    public void PlatformShowInterstitialSPECIAL()
    {
        if (Singleton<DataManager>.Instance.GetDBKey("hasAD", 0) != 0)
            return;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(4, "{\"page\":\"home\", \"entry\":\" \"}");
    }

    public void PlatformShowVideo()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(7, "{\"page\":\"home\", \"entry\":\" \"}");
    }

    static public bool bIsVideoAd = false;
    private bool bOpenVideo = false;
    private bool bCheckShowIcon = false;
    /// <summary>
    /// The two flags are kept until the native reply to command 6 arrives and decide what that
    /// reply does.
    /// </summary>
    public void HasInterAd(bool _bOpenVideo = false ,bool _bCheckShowIcon = false)
    {
        bOpenVideo = _bOpenVideo;
        bCheckShowIcon = _bCheckShowIcon;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(6, "{\"page\":\"home\", \"entry\":\" \"}");
    }

    public void PlatformShowNativeAd(float x ,float y,float w,float h)
    {
        // Position and size go into the JSON as quoted strings.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(10, "{\"page\":\"home\", \"entry\":\" \",\"x\":\"" + x + "\", \"y\":\"" + y + "\",\"width\":\"" + w + "\", \"height\":\"" + h + "\"}");
    }

    public void ShowIconAd()
    {
        if (Singleton<DataManager>.Instance.GetDBKey("hasAD", 0) != 0)
            return;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(14, "{\"page\":\"home\", \"entry\":\" \"}");
    }

    public void PlatformSetIcon(float x, float y, float w, float h)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(12, "{\"page\":\"home\", \"entry\":\" \",\"x\":\"" + x + "\", \"y\":\"" + y + "\",\"width\":\"" + w + "\", \"height\":\"" + h + "\"}");
    }

    public bool hasIconAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(13, "{\"page\":\"home\", \"entry\":\" \"}");
        // Returns the field at once, before any native reply to command 13.
        return hasIcon;
    }

    public void HideIconAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(15, "");
    }

    public void HideNativeAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(11, "");
    }

    public void HideAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            invokeMeta(3, "");

    }
    #endregion
    /// <summary>
    /// 视频领取奖励
    /// </summary>
    /// <param name="s">S.</param>
    void VideoAward(string s){
		// The flag is cleared before paying, so a second reply 7 for the same video pays nothing.
		// AdType 0 gives lives, 1 gives skill points, and any other value only refreshes the
		// buttons.
		if (bOpenVideoAward) {
			bOpenVideoAward = false;
            if (AdType == 0)//领取体力
            {
                LoveAward();                
            }else if (AdType == 1)//领取技能点
            {
                SkillAward();
            }
            AdManagerShowButton();
		}
                    
    }
    //视频领取体力
    public void LoveAward()
    {
    }
    int iSkillMaxAdCount = 2;
    int iLoveMaxAdCount = 5;
    //视频领取技能
    public void SkillAward()
    { 
    }
  
    public int AdType = 0;
    #region MonoBehaviour API

    public bool bOpenVideoAward = false;
    public void Start () {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            InitSDK();
        InitOver = true;
	}

     void Awake()  
     {  
        if (action == null)  
        {  
            DontDestroyOnLoad(gameObject);  //使当前物体在加载时不被destroy  
            action = this;  //记录当前实例
        }  
        else if (action != this)  
        {  
            Destroy(gameObject);    //销毁重复创建的实例           
        }  
     }        

    #endregion
 
    /// <summary>
    /// 开启视频广告
    /// </summary>
    public void OpenPlatformShowVideo(int iAdType)
    {       
        // The reward type and flag are set before the request, so they are ready when reply 7
        // comes back.
        AdType = iAdType;
        bOpenVideoAward = true;
        HasInterAd(true, false);
    }

    /// <summary>
    /// 开启视频
    /// </summary>
    /// <param name="itype">Itype.</param>
    public void OpenShowVideoManager(int itype){
			// Does not set bOpenVideoAward, so a video opened here makes VideoAward skip the
			// reward.
			HasInterAd (true,false);
    }

    /// <summary>
    /// 广告按钮显示
    /// </summary>
    public void AdManagerShowButton(){
    }    

    /// <summary>
    /// 准备增加体力广告
    /// </summary>
    public void ReadyShowLoveAd()
    {
    }

    public void invokeMetaCallback(string msg)
    {
        // For "7, true" the type is 7, and the rest ", true" loses all commas and spaces to become
        // "true".
        int index = msg.IndexOf(',');
        int type = int.Parse(msg.Substring(0, index));
        string m = msg.Substring(index);
        m = m.Replace(",", "");
        m = m.Replace(" ", "");
        invokeMetaCallback(type, m);
    }

    private void invokeMetaCallback(int type, string msg)
    {
        // Only replies 6, 7 and 13 are handled; bool.Parse accepts "true" or "false" in any letter
        // case.
        switch (type)
		{
		case 13:
			hasIcon = bool.Parse(msg);
			break;
		case 7:
			if (bool.Parse(msg)) {
				VideoAward(string.Empty);
			}
			break;
		case 6:
			if (bool.Parse(msg)) 
			{//判断视频广告是否ok
				// Uses the flags from the last HasInterAd call; both paths set bIsVideoAd.
				if (bOpenVideo) {
					bIsVideoAd = true;
					PlatformShowVideo();
				}
				if (bCheckShowIcon) {
					bIsVideoAd = true;
				}
			}
            break;
		}
    }

}
