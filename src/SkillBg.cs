/*
 * Runs the in-level skill overlay through the static instance action, which Start sets.
 * ShowSkillIcon reveals one tool's icon and its localized remark, and OpenSkill shows the dimmed
 * mask. CloseSkill animates the active icon and mask away, then hides every icon, the remark and
 * the panel itself. All animation goes through BaseUIAnimation.action.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillBg : MonoBehaviour {
	public static SkillBg action;

	public GameObject maskBg;

	//技能 Icon
	//勺子,吸管,画笔,牙刷,乳霜
	public GameObject game_icon_spoon;
	public GameObject game_icon_brush;
	public GameObject game_icon_dropper;
	public GameObject game_icon_xipai;
	public GameObject game_icon_cream;
	public GameObject game_remark;
	public Text SKILLREMARK;
	
	// Use this for initialization
	void Start () {
		action = this;
		// Hides everything without animation, so no BaseUIAnimation calls are made at startup.
		CloseSkill (false, false);
		InitLanguageFont ();
	}

	public void  InitLanguageFont(){
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowSkillIcon(Put_SkillType put_SkillType){
        // Does nothing without BaseUIAnimation.action. The remark key number differs from field
        // order: spoon 1, dropper 2, brush 3, xipai 4, cream 5. Any other type shows no icon and
        // looks up SKILLREMARK0.
        if (!BaseUIAnimation.action)return;
		int game_lv = 0;
		if (put_SkillType == Put_SkillType.skill_spoon) {
			game_icon_spoon.SetActive(true);
			BaseUIAnimation.action.OpenSkillIcon(game_icon_spoon.gameObject);
			game_lv = 1;
		}else if (put_SkillType == Put_SkillType.skill_brush) {
			game_icon_brush.SetActive(true);
			BaseUIAnimation.action.OpenSkillIcon(game_icon_brush.gameObject);
			game_lv = 3;
		}else if (put_SkillType == Put_SkillType.skill_dropper) {
			game_icon_dropper.SetActive(true);
			BaseUIAnimation.action.OpenSkillIcon(game_icon_dropper.gameObject);
			game_lv = 2;
		}else if (put_SkillType == Put_SkillType.skill_xipai) {
			game_icon_xipai.SetActive(true);
			BaseUIAnimation.action.OpenSkillIcon(game_icon_xipai.gameObject);
			game_lv = 4;
		}else if (put_SkillType == Put_SkillType.skill_cream) {
			game_icon_cream.SetActive(true);
			BaseUIAnimation.action.OpenSkillIcon(game_icon_cream.gameObject);
			game_lv = 5;
		}


		Singleton<DataManager>.Instance.SetLanguageFont(SKILLREMARK ,Singleton<DataManager>.Instance.LanguageColor[0],Singleton<DataManager>.Instance.LanguageColor[0],0,"SKILLREMARK"+game_lv.ToString(),"Public");
		game_remark.SetActive(true);
	} 

	/// <summary>
	/// Activates the mask and panel before the open animation, and needs BaseUIAnimation.action to
	/// be set.
	/// </summary>
	public void OpenSkill(bool isPanda = false){
		maskBg.SetActive (true);


		if (isPanda) {
			gameObject.SetActive(true);
            BaseUIAnimation.action.OpenSkillblackBackgroundTop(maskBg.gameObject);
		}else{
			gameObject.SetActive(true);
			BaseUIAnimation.action.OpenSkillblackBackgroundTop(maskBg.gameObject);
		}
	}

	public void CloseSkill(bool bAnimation=true , bool isPanda = false){
		if (isPanda) {
		}

		if (bAnimation) {
			BaseUIAnimation.action.CloseSkillblackBackgroundbgTop (maskBg.gameObject);

			// Only the first active icon, checked in the order spoon, brush, dropper, xipai,
			// cream, gets a close animation.
			if (game_icon_spoon.active) {
				BaseUIAnimation.action.CloseSkillIcon(game_icon_spoon.gameObject);
			}else if(game_icon_brush.active){
				BaseUIAnimation.action.CloseSkillIcon(game_icon_brush.gameObject);
			}else if(game_icon_dropper.active){
				BaseUIAnimation.action.CloseSkillIcon(game_icon_dropper.gameObject);
			}else if(game_icon_xipai.active){
				BaseUIAnimation.action.CloseSkillIcon(game_icon_xipai.gameObject);
			}else if(game_icon_cream.active){
				BaseUIAnimation.action.CloseSkillIcon(game_icon_cream.gameObject);
			}
		}

		// Runs whether or not bAnimation is set, leaving all icons, the panel and the remark
		// inactive.
		game_icon_spoon.SetActive(false);
		game_icon_brush.SetActive(false);
		game_icon_xipai.SetActive(false);
		game_icon_dropper.SetActive(false);
		game_icon_cream.SetActive(false);
		gameObject.SetActive(false);
		game_remark.SetActive (false);
	}


}
