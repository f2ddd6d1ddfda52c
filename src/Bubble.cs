/*
 * The speech bubble over an animal, made from Sprite_cow.bubble: the piece it wants and how many
 * are still missing. The tutorial lifts it above its mask with GuideEnhanceSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bubble : MonoBehaviour {
	public SpriteRenderer BubbleBg;
	public SpriteRenderer BubbleIco;
	public Text BubbleNumber;

	public void SetBubbleStyle(string key, ObjType type)
	{
		BubbleIco.sprite = PassLevel.action.getNewSprite(key);
	}

	public void SetBubbleNumber(int iNumber)
	{
		if (iNumber < 0)
		{
			iNumber = 0;
		}
		BubbleNumber.text = iNumber.ToString();
	}

	public void GuideEnhanceSprite()
	{
		BubbleBg.sortingOrder = 1001;
		BubbleIco.sortingOrder = 1002;
	}

	public void GuideRestoreSprite()
	{
		BubbleBg.sortingOrder = 5;
		BubbleIco.sortingOrder = 6;
	}
}
