/*
 * Keeps one persistent object whose public methods forward interstitial and bottom-banner requests
 * to PayManager.pay, each with a fixed placement string.
 */
using UnityEngine;

public class LorroFenAD : MonoBehaviour
{

    // 单例模式  
    public static LorroFenAD Instance = null;

    private void Awake()
    {
        // The first instance to wake is kept across scene loads and becomes Instance. Later
        // copies, such as one in a reloaded scene, destroy their whole GameObject.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);

            Instance = this;

        }
        else if (Instance != this)
        {

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 显示插屏广告（暂停游戏界面）
    /// </summary>
    public void ShowChinaInterstitialpause()
    {
        // Each method passes only its own placement key, such as "pause" here. The interstitial
        // and banner methods both use "home" and differ only in which PayManager method they call.
        PayManager.pay.ShowChinaInterstitial("pause");
    }

    /// <summary>
    /// 显示插屏广告（无操作时）
    /// </summary>
    public void ShowChinaInterstitialnoaction()
    {
        PayManager.pay.ShowChinaInterstitial("noaction");
    }
    /// <summary>
    /// 显示插屏广告（开始界面）
    /// </summary>
    public void ShowChinaInterstitialhome()
    {
        PayManager.pay.ShowChinaInterstitial("home");
    }


    /// <summary>
    /// 显示插屏广告（礼物）
    /// </summary>
    public void ShowChinaInterstitialgift()
    {
        PayManager.pay.ShowChinaInterstitial("gift");
    }

    /// <summary>
    /// 显示插屏广告（游戏结束广告）
    /// </summary>
    public void ShowChinaInterstitialend()
    {
        PayManager.pay.ShowChinaInterstitial("end");
    }
    /// <summary>
    /// 显示游戏底部Banner广告（进入游戏界面）
    /// </summary>
    public void ShowChinaBottomBannermain()
    {
        PayManager.pay.ShowChinaBottomBanner("main");
    }

    /// <summary>
    /// 显示游戏底部Banner广告（开始界面）
    /// </summary>
    public void ShowChinaBottomBannerhome()
    {
        PayManager.pay.ShowChinaBottomBanner("home");
    }
}
