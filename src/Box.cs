/*
 * The dish an animal holds, made from Sprite_cow.box: it shows the piece the animal wants, and
 * BoxFull (the heaped dish) once all of them have been brought.
 */
using UnityEngine;

public class Box : MonoBehaviour {
	//盘子上的目标
	public SpriteRenderer BoxIco;
	//盘子装满
	public GameObject BoxFull;

	public void SetBoxStyle(string key, ObjType type)
	{
		BoxIco.sprite = PassLevel.action.getNewSprite(key);
	}

	public void SetNumberSum(int iSum)
	{
		CheckBoxStyle(iSum, iSum);
	}

	public void CheckBoxStyle(int iNumber, int iSum)
	{
		BoxFull.SetActive(iNumber <= 0 && iSum > 0);
	}
}
