/*
 * Shows three daily free-coin slots, each unlocked by watching a rewarded video. InitUI reads
 * today's claim count from a key built from the day string and hides every tick and button. It
 * then shows a tick for each claimed slot and the button for the next one; with three or more
 * claims, only ticks remain. Each button stores its slot number, 1 to 3, in RewardCoinNumber. It
 * then requests a video tagged "FreeCoins", or calls the video callback directly on a Windows
 * editor or player. This panel never increments the count.
 */
using UnityEngine;

public class FreeCoinsPanel : FreeCoinsPanelBase
{
	public static FreeCoinsPanel panel;

    public GameObject[] free_icon_get1;
    public GameObject[] N_FreeButton;
    string NTimes;


	public override void InitUI ()
	{
		panel = this;
        NTimes = Util.GetNowTime_Day();

        // Example: a count of 1 shows tick 0 and button 1; a count of 2 shows ticks 0 and 1 and
        // button 2.
        int Count = Singleton<DataManager>.Instance.GetDBKey("DB_FreeCoinsNumber" + NTimes, 0);

        free_icon_get1[0].SetActive(false);
        free_icon_get1[1].SetActive(false);
        free_icon_get1[2].SetActive(false);
        N_FreeButton[0].SetActive(false);
        N_FreeButton[1].SetActive(false);
        N_FreeButton[2].SetActive(false);
        if (Count == 0)
        {
            N_FreeButton[0].SetActive(true);
        }
        else if (Count == 1)
        {
            
            free_icon_get1[0].SetActive(true);
            N_FreeButton[1].SetActive(true);
        }
        else if (Count == 2)
        {
            
            free_icon_get1[0].SetActive(true);
            free_icon_get1[1].SetActive(true);
            N_FreeButton[2].SetActive(true);
        }
        else
        {
            
            free_icon_get1[0].SetActive(true);
            free_icon_get1[1].SetActive(true);
            free_icon_get1[2].SetActive(true);
        }

	}

    public void OnS_FreeButton1()
    {
        // Set before the video starts, so the "FreeCoins" callback can read which slot was used.
        Singleton<DataManager>.Instance.RewardCoinNumber = 1;
        // On Windows there is no video, so the callback runs straight away.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("FreeCoins");
        }else
        {
            PayManager.pay.showVideo("FreeCoins");
        }
    }
    public void OnS_FreeButton2()
    {
        Singleton<DataManager>.Instance.RewardCoinNumber = 2;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("FreeCoins");
        }
        else
        {
            PayManager.pay.showVideo("FreeCoins");
        }
    }
    public void OnS_FreeButton3()
    {
        Singleton<DataManager>.Instance.RewardCoinNumber = 3;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("FreeCoins");
        }
        else
        {
            PayManager.pay.showVideo("FreeCoins");
        }
    }
}
