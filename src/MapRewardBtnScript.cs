/*
 * Reward marker placed on the map by MapBaseScript. LoadRewardIcon activates it only for unpassed
 * levels 3, 5, 8, 11 and 14 whose reward flag is open, and sets iLv. ClickReward hands that iLv to
 * DataManager before LevelSceneUI shows the tip, and DesMe or HideRewardIcon remove the object.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class MapRewardBtnScript : MonoBehaviour
{
   public GameObject thisobj;
	public int iLv;

	public void DesMe ()
	{
		this.transform.gameObject.SetActive (false);
		Destroy (gameObject);
	}


	void Start ()
	{

		thisobj = this.transform.gameObject;

	}

	// Update is called once per frame
	void Update ()
	{

		
	}

	public void ClickReward ()
	{
    
		Singleton<DataManager>.Instance.iClickRewardBtnLVID = iLv;
		LevelSceneUI.action.ShowMapRewardTip1 ();
	}
	public void HideRewardIcon ()
	{
		  this.GetComponent<Image> ().enabled = false;
			gameObject.SetActive (false);
			Destroy (gameObject);
	}
	/// <summary>
	/// Lv 后面的数字
	/// </summary>
	/// <param name="Lv">Lv.</param>
	public void LoadRewardIcon (int Lv)
	{
     

		int _type = 0;
		// Levels already passed return with the object left as instantiated and iLv unchanged.
		if(Singleton<UserManager>.Instance.iNowPassLevelID>=Lv){
       
			return;
		}    		   
		// Level maps to a skill type, then the type to iLv: Lv 3 gives type 1 and iLv 1, Lv 5 type
		// 4 and iLv 2, Lv 8 type 3 and iLv 3, Lv 11 type 2 and iLv 4, Lv 14 type 5 and iLv 5.
		if (Lv == 3 || Lv == 5 || Lv == 8 || Lv == 11 || Lv == 14) {
			if (Lv == 3) {
				_type = 1;
			}
			if (Lv == 5) {
				_type = 4;
				
			}
			if (Lv == 8) {
				_type = 3;
				
			}
			if (Lv == 11) {
				_type = 2;
				
			}
			if (Lv == 14) {
				_type = 5;
				
			}
			int iLavelRewardType = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_" + _type, 0);

            if (iLavelRewardType == 1)
            {
                gameObject.SetActive(true);

                if (_type == 1)
                {
                    iLv = 1;
                }
                if (_type == 2)
                {
                    iLv = 4;
                }
                if (_type == 3)
                {
                    iLv = 3;
                }
                if (_type == 4)
                {
                    iLv = 2;
                }
                if (_type == 5)
                {
                    iLv = 5;
                }
                if (iLv == 0)
                {
                    iLv = 1;
                }

            }
		}
	}







}
