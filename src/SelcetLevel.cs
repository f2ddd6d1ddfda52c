/*
 * Drives one level button, whose GameObject name is its level number: SetStarLv shows the earned
 * stars, StarAni pops them in, SetiNoImage spells the number with digit sprites, and SelectMap
 * turns taps into a daily sale or the play panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class SelcetLevel : MonoBehaviour {

	public Image[] starLv;	//0~2

	public Image 	iNo1,iNo2,iNo3;
	public Sprite[] iNo;	//0~9

	public GameObject thisobj;

	// Use this for initialization
	void Start () {
		thisobj = gameObject;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes only this component; the GameObject stays in the scene, inactive.
	/// </summary>
	public void DesMe(){
		this.gameObject.SetActive (false);
		Destroy(this);
	}

	public void SetMaxMap(){
	}



	public void StarAni(int Lv){
		StartCoroutine (IEStarAni(Lv));
	}

	/// <summary>
	/// Enables starLv[3] to [5] at once, then pops stars 2, 1 and 0 in that order for Lv of at
	/// least 1, 2 and 3, 0.2 s apart so their animations overlap. Each star grows from scale 0
	/// through 1.8 and 0.8 to 1 over 0.7 s while sliding 2 units right and 0.8 down, and spawns its
	/// effect when the slide ends.
	/// </summary>
	IEnumerator IEStarAni(int Lv){

		starLv[3].enabled = true;
		starLv[4].enabled = true;
		starLv[5].enabled = true;
			
		yield return new WaitForSeconds(0.1f);
		if (Lv>=1) {
			starLv[2].enabled = true; 
			starLv[2].transform.localPosition = new Vector3 (-19, -17, 0);
			starLv[2].transform.localScale = new Vector2 (0, 0);
			Vector3 pos = new Vector3 (-17, -17.8f, 0);
			Sequence ts = DOTween.Sequence();
			ts.Append(starLv[2].transform.DOScale(new Vector2(1.8f,1.8f), 0.35f)).Append(starLv[2].transform.DOScale(new Vector2(0.8f,0.8f), 0.2f)).Append(starLv[2].transform.DOScale(new Vector2(1f,1f), 0.15f));

				starLv [2].transform.DOLocalMove (pos, 0.3f,false).OnComplete (()=>
				{
					OpenFx_StarAni(starLv[2].gameObject);
				});
				yield return new WaitForSeconds(0.2f);
		}
		if (Lv>=2) {
			starLv[1].enabled = true;
			starLv[1].transform.localPosition = new Vector3 (-1.4f, -24, 0);
			starLv[1].transform.localScale = new Vector2 (0, 0);
			Sequence ts = DOTween.Sequence();
			Vector3 pos = new Vector3 (0.6f, -24.8f, 0);
			ts.Append(starLv[1].transform.DOScale(new Vector2(1.8f,1.8f), 0.35f)).Append(starLv[1].transform.DOScale(new Vector2(0.8f,0.8f), 0.2f)).Append(starLv[1].transform.DOScale(new Vector2(1f,1f), 0.15f));

				starLv [1].transform.DOLocalMove (pos, 0.55f, false).OnComplete (()=>
				{
				OpenFx_StarAni(starLv[1].gameObject);
		});
				yield return new WaitForSeconds(0.2f);
		}
		if (Lv>=3) {
			starLv[0].enabled = true;
			starLv[0].transform.localPosition = new Vector3 (16.3f, -15.8f, 0);
			starLv[0].transform.localScale = new Vector2 (0, 0);

			Sequence ts = DOTween.Sequence();
			Vector3 pos = new Vector3 (18.3f, -16.6f, 0);
			ts.Append(starLv[0].transform.DOScale(new Vector2(1.8f,1.8f), 0.35f)).Append(starLv[0].transform.DOScale(new Vector2(0.8f,0.8f), 0.2f)).Append(starLv[0].transform.DOScale(new Vector2(1f,1f), 0.15f));

					starLv [0].transform.DOLocalMove (pos, 0.55f, false).OnComplete (()=>
				{
					OpenFx_StarAni(starLv[0].gameObject);
			});
		}
	}

	/// <summary>
	/// Parents the effect to the star so it keeps its local layout, and destroys it after 2
	/// seconds.
	/// </summary>
	void OpenFx_StarAni(GameObject starObj){
		GameObject starFx = MonoBehaviour.Instantiate (MapController.controller.LeveStarAniObj) as GameObject;//星星預置物
		starFx.transform.SetParent (starObj.transform,false);
		Destroy (starFx,2);
	}

	/// <summary>
	/// Lv 1 keeps only starLv[2], Lv 2 hides starLv[0], Lv 0 hides all, and 3 or more hides
	/// nothing. A negative Lv hides nothing but still drops the button 30 units, while Lv 2 drops
	/// it 5. isFacebookLoad first re-enables every image.
	/// </summary>
	public void SetStarLv(int Lv ,bool isFacebookLoad = false){
		if (isFacebookLoad == true) {//開啟
			for (int dd = 0; dd < starLv.Length; dd++) {
				starLv [dd].enabled = true;
			}
		}

		if (Lv == 1) { 
			starLv [1].enabled = false;
			starLv [0].enabled = false;
		}else if (Lv == 2) {
			starLv [0].enabled = false;
		}else if (Lv == 0) {
			for (int dd = 0; dd < starLv.Length; dd++) {
				starLv [dd].enabled = false;
			}
		}
		if (Lv <= 0) {//無星
			transform.localPosition -= new Vector3 (0,30,0);
		}
		if (Lv ==  2) {//兩星
			transform.localPosition -= new Vector3 (0,5,0);
		}
	}

	public void HideRewardIcon(int Lv){
	}

	/// <summary>
	/// Example: 123 gives digits 1, 2, 3; 45 gives 4, 5 and destroys iNo3; 7 destroys iNo2 and
	/// iNo3, so a later call cannot use those images.
	/// </summary>
	public void SetiNoImage(int iNoLv){
		if (iNoLv >= 100) {
			iNo1.sprite =iNo[iNoLv/100];
			iNo2.sprite =iNo[iNoLv/10%10];
			iNo3.sprite =iNo[iNoLv%10];
		}else if(iNoLv<10){
			iNo1.sprite =iNo[iNoLv];
			Destroy(iNo2.gameObject);
			Destroy(iNo3.gameObject);
		}else{
			iNo1.sprite =iNo[iNoLv/10];
			iNo2.sprite =iNo[iNoLv%10];
			Destroy(iNo3.gameObject);
		}
	}



	public void SelectMap(){
		if (Singleton<DataManager> .Instance.bLevelMoveing) {
			return;
		}

        if (Singleton<DataManager>.Instance.OpenUILive_Money)
        {
			return;
		}

        SoundController.Sound.playNow("button");

		// The sale check runs before the unlock check. With too few lives and no infinite lives,
		// the first two taps of the day open the sale instead, even on a locked level, and later
		// taps fall through.
		if (InitGame.isChina) {
            if ((Singleton<UserManager>.Instance.getPower() < Singleton<UserManager>.Instance.iCutLove && Singleton<UserManager>.Instance.getLoveInfinite() <= 0) && Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + Util.GetNowTime_Day(), 0) < 2)
            {
				string Day = Util.GetNowTime_Day();
                int iOpenSaveCount = Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + Day, 0);
				iOpenSaveCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_OPenSaleKey4" + Day, iOpenSaveCount);

                Singleton<DataManager>.Instance.iSaleKey = 4;
				UI.Instance.OpenPanel(UIPanelType.SaleChina,null);//開啟禮包
				return;
			}
		}

		// int.Parse throws if the name is not a number.
		int iLevelID = int.Parse(transform.name);
        // Example: with level 10 passed, level 11 opens and level 12 is ignored.
        if (iLevelID > Singleton<UserManager>.Instance.iNowPassLevelID + 1)
        {
            //還沒解鎖無法點擊
            return;
        }

        DataManager.iSelectNowLv = iLevelID;
        LevelManager.isNetLoadOver = false;
        Singleton<LevelManager>.Instance.iLevelIndex = iLevelID;

        UI.Instance.OpenPanel(UIPanelType.Play, null);
    }

    public void OpenSale() {
    }
}
