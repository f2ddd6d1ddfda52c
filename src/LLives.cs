/*
 * One friend row of the invite and send-lives lists: the friend's picture and name and a tick
 * that starts on. The lists read the friend id and the tick when they send their requests.
 */
using UnityEngine;
using UnityEngine.UI;

public class LLives : MonoBehaviour
{
	public Image PeopleIcon;
	public Text Text;
	public Button SelectBtn;
	public Sprite SelectOn;
	public Sprite SelectOff;

	private string sFriendID = string.Empty;
	private bool bSelect = true;

	void Start()
	{
		SelectBtn.onClick.AddListener(ClickSelect);
	}

	void ClickSelect()
	{
		if (bSelect)
		{
			OffSelect();
		}
		else
		{
			OnSelect();
		}
	}

	public void SetFaceBookID(string fbId)
	{
		SetPeopleImage(fbId);
	}

	/// <summary>
	/// 设置好友: keeps the id, shows the name and loads the picture.
	/// </summary>
	public void SetPeopleImage(string fbId)
	{
		sFriendID = fbId;
		string sName;
		if (FaceBookApi.Action.dFacebookName.TryGetValue(fbId, out sName))
		{
			Text.text = sName;
		}
		StartCoroutine(FaceBookApi.Action.LoadPicture(fbId, PeopleIcon));
	}

	public string getFriendID()
	{
		return sFriendID;
	}

	public bool getSelect()
	{
		return bSelect;
	}

	public void OnSelect()
	{
		bSelect = true;
		SelectBtn.GetComponent<Image>().sprite = SelectOn;
	}

	public void OffSelect()
	{
		bSelect = false;
		SelectBtn.GetComponent<Image>().sprite = SelectOff;
	}
}
