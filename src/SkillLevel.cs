/*
 * Runs the five in-level boosters through the static action set in Awake. GamePanelUI calls a
 * Create method once the player owns the booster and CheckUseSkill passes. The spoon waits for a
 * tap on a candy (bskill_spoon_Switch blocks swaps meanwhile) and removes it; the dropper picks a
 * candy and sends jam to every candy of its colour, removing them all; the brush paints two
 * candies into striped ones; xipai shuffles the board through PassLevel; the cream turns a candy
 * into a bomb. A booster is taken from UserManager when it acts, and DataManager.bSkillIng holds
 * input until the board is still again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillLevel : MonoBehaviour {
	public static SkillLevel action;

	//勺子等点击糖果
	public bool bskill_spoon_Switch = false;
	//勺子技能中(不提示)
	public bool bskill_spoon = false;

	//果酱特效
	public GameObject par_jam;
	//滴管飞的果酱
	public GameObject skill_dropper;
	//刷子
	public GameObject skill_brush;

	//打开的技能(遮罩和按钮)
	private Put_SkillType nowSkill = Put_SkillType.NONE;

	void Awake () {
		action = this;
	}

	void Update () {
		if (!bskill_spoon_Switch)
			return;
		if (!Input.GetMouseButtonDown (0))
			return;
		if (UI.Instance.GetUICount () > 0)
			return;
		GameObject target = CandySpawner.spawn.CandyTouchChecker (Input.mousePosition);
		CandyObj candyObj = null;
		if (target != null) {
			candyObj = target.GetComponent<CandyObj> ();
		}
		// A tap beside the candies puts the spoon away unused.
		if (candyObj == null || candyObj.candy.State != CandyState.NONE) {
			CloseSkill ();
			return;
		}
		bskill_spoon_Switch = false;
		DataManager.bSkillIng = true;
		UseSkill (Put_SkillType.skill_spoon);
		CloseSkill ();
		bskill_spoon = true;
		candyObj.Destroy ();
		StartCoroutine (EndSkill ());
	}

	//勺子 : 点一个糖果消除
	public void CreateSkill_spoon () {
		bskill_spoon = true;
		bskill_spoon_Switch = true;
		OpenSkill (Put_SkillType.skill_spoon);
	}

	//滴管 : 同色糖果全部消除
	public void Createskill_dropper () {
		CandyObj candyObj = GetRandomCandy ();
		if (candyObj == null)
			return;
		DataManager.bSkillIng = true;
		UseSkill (Put_SkillType.skill_dropper);
		EffectSpawner.spawn.Createskill_dropper (candyObj);
	}

	//洗牌
	public void Createskill_xipai () {
		DataManager.bSkillIng = true;
		UseSkill (Put_SkillType.skill_xipai);
		PassLevel.action.StartCheckStalemate (false);
		StartCoroutine (EndSkill ());
	}

	//奶油 : 一个糖果变成炸弹
	public void Createskill_cream () {
		CandyObj candyObj = GetRandomCandy ();
		if (candyObj == null)
			return;
		DataManager.bSkillIng = true;
		UseSkill (Put_SkillType.skill_cream);
		candyObj.ChangeToSkill_daoju (SkillType.L_SKILL, false, false);
		StartCoroutine (EndSkill ());
	}

	//刷子 : 两个糖果变成条纹糖
	public void Createskill_brush () {
		List<Vector2> Bai = PassLevel.action.GetSwitchSkillPos_White_List ();
		if (Bai.Count < 2)
			return;
		DataManager.bSkillIng = true;
		UseSkill (Put_SkillType.skill_brush);
		Vector2 rowcol1 = Bai [Random.Range (0, Bai.Count)];
		Bai.Remove (rowcol1);
		Vector2 rowcol2 = Bai [Random.Range (0, Bai.Count)];
		CandyObj candy1 = CandySpawner.spawn.CandyObjArray [(int)rowcol1.x, (int)rowcol1.y];
		CandyObj candy2 = CandySpawner.spawn.CandyObjArray [(int)rowcol2.x, (int)rowcol2.y];
		Vector3 pos1 = candy1.transform.position + new Vector3 (-1.5f, 0, 0);
		Vector3 pos2 = candy2.transform.position + new Vector3 (1.5f, 0, 0);
		GameObject brush1 = Instantiate (skill_brush) as GameObject;
		brush1.transform.SetParent (EffectSpawner.spawn.ParticleParent.transform, false);
		brush1.transform.position = pos1;
		GameObject brush2 = Instantiate (skill_brush) as GameObject;
		brush2.transform.SetParent (EffectSpawner.spawn.ParticleParent.transform, false);
		brush2.transform.position = pos2;
		EffectSpawner.spawn.CreateSkill_brush (brush1, brush2, pos1, pos2, candy1.transform.position, candy2.transform.position);
		StartCoroutine (IEBrush (rowcol1, rowcol2));
	}

	// The brushes take their "use" cue and then 1.58 s to reach the candies.
	IEnumerator IEBrush (Vector2 rowcol1, Vector2 rowcol2) {
		yield return new WaitForSeconds (2.6f);
		BrushCandy (rowcol1);
		BrushCandy (rowcol2);
		StartCoroutine (EndSkill ());
	}

	void BrushCandy (Vector2 rowcol) {
		CandyObj candyObj = CandySpawner.spawn.CandyObjArray [(int)rowcol.x, (int)rowcol.y];
		if (candyObj == null || candyObj.candy.skillType != SkillType.NONE || candyObj.candy.CandyType > 6)
			return;
		if (Random.Range (0, 1000) < 500) {
			candyObj.ChangeToSkill_daoju (SkillType.H_SKILL, false, false);
		} else {
			candyObj.ChangeToSkill_daoju (SkillType.V_SKILL, false, false);
		}
	}

	public void Createpar_jam (CandyObj candy) {
		GameObject jam = Instantiate (par_jam) as GameObject;
		jam.transform.SetParent (EffectSpawner.spawn.ParticleParent.transform, false);
		jam.transform.localPosition = Ulti.GetPositionByRowCol ((int)candy.candy.Position.x, (int)candy.candy.Position.y);
		Destroy (jam, 1f);
	}

	// Called by EffectSpawner once the chosen candy has swollen: jam flies from it to every other
	// candy of its colour, then the chosen candy goes too.
	public IEnumerator DropperFlyCandy (CandyObj candy) {
		int candyType = candy.candy.CandyType;
		int row = (int)candy.candy.Position.x;
		int col = (int)candy.candy.Position.y;
		bool islaying = SkillController.Controlle.isCanLaying1 (row, col);
		Vector3 from = candy.transform.position;
		for (int h = 0; h < Singleton<LevelManager>.Instance.GribVisibleSize.height; h++) {
			for (int w = 0; w < Singleton<LevelManager>.Instance.GribVisibleSize.width; w++) {
				CandyObj mObj = CandySpawner.spawn.CandyObjArray [h, w];
				if (mObj == null || mObj == candy || mObj.candy.CandyType != candyType)
					continue;
				if (mObj.candy.State != CandyState.NONE)
					continue;
				Vector3 to = mObj.transform.position;
				Vector3 top = (from + to) / 2 + new Vector3 (0, 1f, 0);
				Vector3[] waypoints = { from, top, to };
				GameObject fly = Instantiate (skill_dropper) as GameObject;
				fly.transform.SetParent (EffectSpawner.spawn.ParticleParent.transform, false);
				fly.transform.position = from;
				EffectSpawner.spawn.Skill_dropperFly (fly, waypoints, mObj, to, islaying);
				yield return new WaitForSeconds (0.05f);
			}
		}
		yield return new WaitForSeconds (1.2f);
		if (candy != null) {
			if (islaying) {
				candy.candy.islaying = true;
			}
			candy.Destroy ();
		}
		StartCoroutine (EndSkill ());
	}

	public void CloseSkill () {
		bskill_spoon_Switch = false;
		bskill_spoon = false;
		if (nowSkill == Put_SkillType.NONE)
			return;
		SkillBg.action.CloseSkill ();
		GamePanelUI.action.CloseSkill ();
		GamePanelUI.action.RemoveCanvas (nowSkill);
		nowSkill = Put_SkillType.NONE;
	}

	void OpenSkill (Put_SkillType sktype) {
		nowSkill = sktype;
		SkillBg.action.OpenSkill ();
		SkillBg.action.ShowSkillIcon (sktype);
		GamePanelUI.action.OpenSkill ();
		GamePanelUI.action.LiftCanvas (sktype);
	}

	void UseSkill (Put_SkillType sktype) {
		Singleton<UserManager>.Instance.DelSkillConut (sktype);
		GamePanelUI.action.ResetSkillIcon (sktype);
	}

	CandyObj GetRandomCandy () {
		List<Vector2> Bai = PassLevel.action.GetSwitchSkillPos_White_List ();
		if (Bai.Count == 0)
			return null;
		Vector2 rowcol = Bai [Random.Range (0, Bai.Count)];
		return CandySpawner.spawn.CandyObjArray [(int)rowcol.x, (int)rowcol.y];
	}

	// Input stays held until the board has settled after the booster.
	IEnumerator EndSkill () {
		yield return new WaitForSeconds (0.1f);
		while (PassLevel.action.isRestChange || !PassLevel.action.isCanUseSkill (true)) {
			yield return new WaitForSeconds (0.1f);
		}
		bskill_spoon = false;
		DataManager.bSkillIng = false;
	}
}
