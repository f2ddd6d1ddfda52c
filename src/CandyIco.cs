/*
 * The icon PassLevel spawns (prefab GCandyIco) when a target piece is removed. ClearRemoveDotween
 * flies it in an arc to the animal holding that target, counts the piece off there and sends the
 * animal out once its target is done. On wolf levels DotweenSkill flies the boss's icons onto
 * board cells and turns the candy there into the thrown piece; when the last one lands the wolf
 * skill is over and input is free again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CandyIco : MonoBehaviour {
	public GameObject ico;

	//狼技能飞行中的图标
	private static List<CandyIco> lSkillFly = new List<CandyIco>();

	public void SetSprite(Sprite sp)
	{
		ico.GetComponent<SpriteRenderer>().sprite = sp;
	}

	// Offset from the cell to the middle of the piece, by its shape (1 one cell, 2 two cells wide,
	// 4 two by two), as CandyObj.GetImgPostion places its image.
	public Vector3 GetPos(string key)
	{
		Vector3 pos = new Vector3(0, 0, 0);
		if (!PassLevel.action.IsCandySprite(key))
		{
			return pos;
		}
		int shape = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["shape"]);
		if (shape == 2)
		{
			pos = new Vector3(DataManager.CandySzie / 2, 0, 0);
		}
		else if (shape == 4)
		{
			pos = new Vector3(DataManager.CandySzie / 2, -DataManager.CandySzie / 2, 0);
		}
		return pos;
	}

	public IEnumerator ClearRemoveDotween(bool bLeft, Vector3 to, Sprite_cow sprite_cow, bool flagOut, bool isCandy, string key, float delay)
	{
		BaseUIAnimation.action.flyCount++;
		yield return new WaitForSeconds(delay);
		ico.GetComponent<SpriteRenderer>().enabled = true;
		Vector3 from = transform.localPosition;
		float side = bLeft ? -1f : 1f;
		Vector3 mid = new Vector3((from.x + to.x) / 2 + side, Mathf.Max(from.y, to.y) + 1f, to.z);
		Vector3[] waypoints = { from, mid, to };
		float time = 0.6f;
		transform.DOLocalPath(waypoints, time, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.InSine);
		transform.DOScale(0.6f, time);
		yield return new WaitForSeconds(time);
		BaseUIAnimation.action.flyCount--;
		if (sprite_cow)
		{
			sprite_cow.FinishSpriteNumber();
			if (flagOut)
			{
				if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
				{
					sprite_cow.StartCoroutine(sprite_cow.SpriteEat());
				}
				else
				{
					sprite_cow.SpriteMove_Out();
				}
			}
		}
		Destroy(gameObject);
	}

	public IEnumerator DotweenSkill(GameObject self, Vector2 pos, string key)
	{
		lSkillFly.Add(this);
		self.SetActive(true);
		ico.GetComponent<SpriteRenderer>().enabled = true;
		int row = (int)pos.x;
		int col = (int)pos.y;
		Vector3 to = Ulti.GetPositionByRowCol(row, col);
		to.z = -2f;
		float time = 0.8f;
		self.transform.DOLocalMove(to, time, false).SetEase(Ease.InSine);
		yield return new WaitForSeconds(time);
		CandyObj candyObj = CandySpawner.spawn.CandyObjArray[row, col];
		if (candyObj != null && !PassLevel.isWinFlag)
		{
			candyObj.RemoveFromList(row, col);
			candyObj.DespawnCandy();
			CandySpawner.spawn.createCandyByRowAndCol(row, col, key);
		}
		lSkillFly.Remove(this);
		lSkillFly.RemoveAll(c => c == null);
		if (lSkillFly.Count == 0)
		{
			PassLevel.action.isWolfSkill = false;
		}
		Destroy(self);
	}
}
