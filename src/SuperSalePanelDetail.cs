/*
 * Serializable holder of references to the sale panel's images, close and pay buttons and texts,
 * so Unity can store them when this class is a field of a component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class SuperSalePanelDetail
{
	public Image Image_Image;
	public Image S_CloseButton_Image;
	public Button S_CloseButton_Button;
	public Image Image1_Image;
	public Image Image2_Image;
	public Image Image3_Image;
	public Image PayButton_Image;
	public Button PayButton_Button;
	public Text Text_Text;
	public Shadow Text_Shadow;
	public Text SaleText_Text;
	public Image fly_Image1_Image;
	public Image fly_Image2_Image;
	public Image fly_Image3_Image;
}
