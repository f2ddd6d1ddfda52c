/*
 * Drives one world-map level button, which takes its level number from the object's name. It shows
 * that number and up to three earned stars. SelectLevel opens the play panel unless the map is
 * moving or the level is beyond the next unpassed one. StarAni replays the star reveal with scale
 * and move tweens and spawns an effect on each star. While XingHuoDong is set, it also adds the
 * revealed stars to the saved DB_huoDongStar_ total once iNowPassLevelID reaches 50.
 */
using DG.Tweening;

public class MapBtn : UnityEngine.MonoBehaviour {
	public UnityEngine.UI.Text levelText;
	public UnityEngine.UI.Image[] starLv;
	public UnityEngine.GameObject huodong;
	private float distanceToTarget;
	public MapBtn() {
	}
	private void Start() {
	}
	public void SelectLevel() {
		SoundController.Sound.playNow("button");
		if (Singleton<DataManager>.Instance.bLevelMoveing) {
			return;
		}
		if (Singleton<DataManager>.Instance.bLevelMoveing2) {
			return;
		}
		// The object's name must be a plain integer, or int.Parse throws.
		int levelId = int.Parse(transform.name);
		// With iNowPassLevelID 10, levels up to 11 can be selected.
		if (levelId > Singleton<UserManager>.Instance.iNowPassLevelID + 1) {
			return;
		}
		DataManager.iSelectNowLv = levelId;
		LevelManager.isNetLoadOver = false;
		Singleton<LevelManager>.Instance.iLevelIndex = levelId;
		UI.Instance.OpenPanel(UIPanelType.Play, null);
	}
	/// <summary>
	/// Images 0 to 2 are earned stars and 3 to 5 are always shown for a nonzero level, so level 2
	/// enables 0, 1 and 3 to 5. Levels above 3 cap at three, and this branch disables any of
	/// images 0 to 2 that are not earned.
	/// </summary>
	public void SetStarLv(int level) {
		if (level == 0) {
			for (int i = 0; i < 6; i++) {
				starLv[i].enabled = false;
			}
		} else {
			starLv[3].enabled = true;
			starLv[4].enabled = true;
			starLv[5].enabled = true;
			for (int i = 0; i < 3; i++) {
				starLv[i].enabled = i < level;
			}
		}
	}
	public void SetLevel(int level) {
		levelText.text = level.ToString();
		levelText.gameObject.SetActive(level <= Singleton<UserManager>.Instance.iNowPassLevelID + 1);
	}
	public void StarAni(int Lv) {
		StartCoroutine(IEStarAni(Lv));
	}
	private System.Collections.IEnumerator IEStarAni(int Lv) {
		levelText.gameObject.SetActive(true);
		starLv[0].enabled = false;
		starLv[1].enabled = false;
		starLv[2].enabled = false;
		starLv[3].enabled = true;
		starLv[4].enabled = true;
		starLv[5].enabled = true;
		int eventStars = 0;
		float[] moveTimes = { 0.3f, 0.55f, 0.55f };
		float[] waitTimes = { 0.2f, 0.3f, 0f };
		yield return new UnityEngine.WaitForSeconds(0.1f);
		// For Lv 2 the loop runs for stars 0 and 1, waiting 0.2s and then 0.3s between them. For
		// Lv 0 the stars stay hidden.
		for (int i = 0; i < 3 && Lv >= i + 1; i++) {
			UnityEngine.UI.Image star = starLv[i];
			star.enabled = true;
			star.transform.localScale = new UnityEngine.Vector2(0f, 0f);
			UnityEngine.Vector3 pos = new UnityEngine.Vector3(0f, 0f, 0f);
			Sequence ts = DOTween.Sequence();
			ts.Append(star.transform.DOScale(new UnityEngine.Vector2(1.8f, 1.8f), 0.35f))
				.Append(star.transform.DOScale(new UnityEngine.Vector2(0.8f, 0.8f), 0.2f))
				.Append(star.transform.DOScale(new UnityEngine.Vector2(1f, 1f), 0.15f));
			// Each pass declares its own star, so every callback spawns its effect on the star it
			// belongs to.
			star.transform.DOLocalMove(pos, moveTimes[i], false).OnComplete(() => {
				OpenFx_StarAni(star.gameObject);
			});
			if (waitTimes[i] > 0f) {
				yield return new UnityEngine.WaitForSeconds(waitTimes[i]);
			}
			if (Singleton<DataManager>.Instance.XingHuoDong) {
				eventStars++;
				StartCoroutine(Stari(1, new UnityEngine.Vector2(0f, 0f)));
			}
		}
		int iNowPassLevelID = Singleton<UserManager>.Instance.iNowPassLevelID;
		// The count is saved once, after the loop. If XingHuoDong was off, eventStars stays 0 and
		// the saved total does not change.
		if (iNowPassLevelID >= 50) {
			int savedStars = Singleton<DataManager>.Instance.GetDBKey("DB_huoDongStar_", 0);
			int iNowStart = eventStars + savedStars;
			Singleton<DataManager>.Instance.SaveDBKey("DB_huoDongStar_", iNowStart);
		}
	}
	private System.Collections.IEnumerator Stari(int lv, UnityEngine.Vector2 weizhi) {
		yield return new UnityEngine.WaitForSeconds(0.1f);
		int iNowPassLevelID = Singleton<UserManager>.Instance.iNowPassLevelID;
		if (iNowPassLevelID >= 50) {
			DDOLSingleton<CoroutineController>.Instance.StartCoroutine(LevelSceneUI.action.CreateStary(lv, weizhi));
		}
	}
	private void OpenFx_StarAni(UnityEngine.GameObject starObj) {
		// Each effect is parented to its star and destroyed after 2 seconds.
		UnityEngine.GameObject fx = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(MapController.controller.LeveStarAniObj);
		fx.transform.SetParent(starObj.transform, false);
		fx.transform.localPosition = starObj.transform.localPosition;
		UnityEngine.Object.Destroy(fx, 2f);
	}
}
