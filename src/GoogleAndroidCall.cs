/*
 * Keeps a single persistent object that syncs the ad-removal flag with the Android host activity.
 * Awake keeps the first instance across scenes and destroys later ones. Start pushes the saved
 * DB_NOADS value to the host, and GetIsNoADs reads the flag from the host on the Google Android
 * build and from local storage otherwise.
 */
using UnityEngine;

public class GoogleAndroidCall : MonoBehaviour
{
    static public GoogleAndroidCall Instance = null;
    void Awake()
    {

        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject); //过场景保存信息不会被干掉
            Instance = this;

        }
        else if (Instance != this)
        {
            // A copy arriving with a later scene is removed, so Instance stays the first object.
            Destroy(gameObject);
        }

    }
    void Start()
    {
        //安卓客户端获取是否去过广告
        ClickIsNoADs();
    }

    #region 调用安卓方法
    /// <summary>
    /// 安卓客户端获取是否去过广告
    /// </summary>
    void ClickIsNoADs()
    {
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge == true)
        {
            int isNoAds = Singleton<DataManager>.Instance.GetDBKey("DB_NOADS", 0);
            // Values other than 0 or 1 send nothing to the host.
            if (isNoAds == 0)
            {
                SetIsNoADs(false);
            }
            else if (isNoAds == 1)
            {
                SetIsNoADs(true);
            }
        }
    }
    /// <summary>
    /// 设置是否去过广告
    /// </summary>
    public void SetIsNoADs(bool isNoADs)
    {
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge == true)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The host gets the flag as the string "1" or "0", not as a bool.
            string param = "0";
            if (isNoADs == true)
            {
                param = "1";
            }
            jo.Call("SetIsNoADs",param);
        }
    }
    /// <summary>
    /// 获取是否去过广告
    /// </summary>
    public bool GetIsNoADs()
    {
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge == true)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            bool bret = jo.Call<bool>("GetIsNoADs");
            return bret;

        }
        else
        {
            // Elsewhere the stored key decides: the default 0 means not removed, and any nonzero
            // value means removed.
            int isNoAds = Singleton<DataManager>.Instance.GetDBKey("DB_NOADS", 0);
            if (isNoAds == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    #endregion
}
