/*
 * References to the panel's close button, with its image, and to one text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class activityPanelDetail
{
	public Image CloseButton_Image;
	public Button CloseButton_Button;
	public Text Text_Text;
}
