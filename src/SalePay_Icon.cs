/*
 * Shows a sale item tile whose background, icon, count and name are set from outside through the
 * setters, each writing straight to its UI element.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SalePay_Icon : MonoBehaviour {
	public GameObject bg;
	public GameObject icon;
	public Text number;
	public Text IconName;
	public Sprite[] LIcon;
	public Sprite[] Lbg;
	/// <summary>
	/// The last background index passed to SetBg.
	/// </summary>
	private int _ibg;
	List<Color> LanguageColor;
	
	public void SetName(string name){
		IconName.text = name;
	}
	
	/// <summary>
	/// ibg must be a valid index into Lbg. The colour list is rebuilt on every call with the same
	/// four colours LoadColor builds, and entries 2 and 3 are equal.
	/// </summary>
	public void SetBg(int ibg){
		
		LanguageColor = new List<Color>();
		LanguageColor.Add(new Color( 122f/255f, 28f/255f, 123f/255f, 1));    //0x7a1c7b  0
		LanguageColor.Add(new Color( 33f/255f, 89f/255f, 126f/255f, 1));   //0x21597e //1
		LanguageColor.Add(new Color( 168f/255f, 76f/255f, 4f/255f, 1));   //0xa84c04 //2
		LanguageColor.Add(new Color( 168f/255f, 76f/255f, 4f/255f, 1));   //0xa84c04  //3
		_ibg = ibg;
		bg.GetComponent<Image>().sprite = Lbg[ibg];
	}
	
	/// <summary>
	/// iCon must be a valid index into LIcon.
	/// </summary>
	public void SetIcon(int iCon){
		icon.GetComponent<Image>().sprite = LIcon[iCon];
	}
	
	public void SetNumber(string iNum){
		number.text = iNum;
	}
	
	void Start () {
		
	}

	public void LoadColor(){
		LanguageColor = new List<Color>();
		LanguageColor.Add(new Color( 122f/255f, 28f/255f, 123f/255f, 1));    //0x7a1c7b  0
		LanguageColor.Add(new Color( 33f/255f, 89f/255f, 126f/255f, 1));   //0x21597e //1
		LanguageColor.Add(new Color( 168f/255f, 76f/255f, 4f/255f, 1));   //0xa84c04 //2
		LanguageColor.Add(new Color( 168f/255f, 76f/255f, 4f/255f, 1));   //0xa84c04  //3
	}
	void Update () {
		
	}
}
