/*
 * Shows three daily free-life slots, each unlocked by watching a rewarded video. The claim count
 * comes from a DataManager key that ends with today's day string, so it starts at 0 each day.
 * InitUI hides every tick and button, then shows one tick per claimed slot and the button for the
 * next slot; after three claims only ticks show. Each button records its slot in RewardLiveNumber
 * and starts a "Freelive" video. On a Windows editor or player it calls the callback directly
 * instead.
 */
using UnityEngine;

public class FreeLivePanel : FreeLivePanelBase
{
	public static FreeLivePanel panel;


    public GameObject[] free_icon_get1;
    public GameObject[] N_FreeButton;
    string NTimes;

	public override void InitUI ()
	{
		panel = this;
        NTimes = Util.GetNowTime_Day();

        // Example: a count of 2 shows ticks 0 and 1 and button 2; any value of 3 or more shows all
        // three ticks.
        int Count = Singleton<DataManager>.Instance.GetDBKey("DB_FreeLiveNumber" + NTimes, 0);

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
        else if(Count == 1)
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
        // Stored before the video, so the "Freelive" callback knows which slot to reward.
        Singleton<DataManager>.Instance.RewardLiveNumber = 1 ;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("Freelive");
        }else
        {
            PayManager.pay.showVideo("Freelive");
        }
    }
    public void OnS_FreeButton2()
    {
        Singleton<DataManager>.Instance.RewardLiveNumber = 2 ;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("Freelive");
        }
        else
        {
            PayManager.pay.showVideo("Freelive");
        }
    }
    public void OnS_FreeButton3()
    {
        Singleton<DataManager>.Instance.RewardLiveNumber = 3 ;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("Freelive");
        }
        else
        {
            PayManager.pay.showVideo("Freelive");
        }
    }
}
