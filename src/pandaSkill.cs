/*
 * The panda power meter, reached through the static action set in Awake. Each frame it fills
 * PandaFill with the score gained since the last ResetScore, as a share of the level's
 * iPandaScore; when full it sets skillReady and shows the pandaSkilliCon icon, which
 * GamePanelUI.Update listens to for the tap that starts one free swap. ResetScore empties the
 * meter after the free swap. Thehighest and Restore lift and lower the icon's sorting order for
 * the tutorial spotlight and while panda mode is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class pandaSkill : MonoBehaviour {
	public static pandaSkill action;

	public bool skillReady = false;

	//能量条
	public Image PandaFill;
	//熊猫图标(点击)
	public GameObject pandaSkilliCon;
	public SpriteRenderer PandaIco;

	private int iStartScore = 0;
	private int iOldOrder;

	void Awake () {
		action = this;
	}

	void Start () {
		iOldOrder = PandaIco.sortingOrder;
		UpdateFillAmout (0);
		pandaSkilliCon.SetActive (false);
	}

	void Update () {
		if (skillReady || !GameLogic.action.GameReday) {
			return;
		}
		float fill = (float)(Singleton<LevelManager>.Instance.GetScore () - iStartScore) / Singleton<LevelManager>.Instance.iPandaScore;
		UpdateFillAmout (fill);
		if (fill >= 1f) {
			skillReady = true;
			ShowPanda ();
		}
	}

	public void UpdateFillAmout (float fill) {
		PandaFill.fillAmount = Mathf.Clamp01 (fill);
	}

	public void ShowPanda () {
		pandaSkilliCon.SetActive (true);
	}

	// On while the free swap is armed: the panda stays above the frozen background.
	public void ClickPanda (bool on) {
		if (on) {
			Thehighest ();
		} else {
			Restore ();
		}
	}

	public void ResetScore () {
		skillReady = false;
		iStartScore = Singleton<LevelManager>.Instance.GetScore ();
		UpdateFillAmout (0);
		pandaSkilliCon.SetActive (false);
	}

	public void Restore () {
		PandaIco.sortingOrder = iOldOrder;
	}

	public void Thehighest () {
		PandaIco.sortingOrder = 1001;
	}
}
