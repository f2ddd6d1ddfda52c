/*
 * One entry of the friends' ranking strip on the victory screen: rank number, a crown for the
 * first place, name, score, picture, and the line that joins it to the next entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaceBookLevelIcon : MonoBehaviour
{
	public Text RankNb;
	public GameObject NoOne;
	public Text NameText;
	public Text ScoreText;
	public Image HeadIcon;
	public GameObject Line;

	public void SetRankNb(int iRank)
	{
		RankNb.text = iRank.ToString();
	}

	/// <summary>
	/// 第一名
	/// </summary>
	public void SetNoOne()
	{
		NoOne.SetActive(true);
	}

	public void SetName(string sName)
	{
		NameText.text = sName;
	}

	public void SetScore(int iScore)
	{
		ScoreText.text = iScore.ToString();
	}

	public void SetHaedIcon(string fbId)
	{
		StartCoroutine(FaceBookApi.Action.LoadPicture(fbId, HeadIcon));
	}

	public void HideLine()
	{
		Line.SetActive(false);
	}

	public void SetShow()
	{
		gameObject.SetActive(true);
	}
}
