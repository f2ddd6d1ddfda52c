/*
 * Shows one coin pack row in the shop: InitGoldUI fills it from a row of the dDataBuyGold table,
 * and Pay later starts the real-money purchase for that row.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LSaleGold : MonoBehaviour {
	public GameObject iconObj;
	public Text GoldNumberObj;
	public GameObject ActiveIconObj;
	public GameObject PayBtn;
	public Text ActiveRemarkText;
	public Text PayMoneyTextj;
	public Text PayKeyTextObj;
	public Sprite[] Licon;
	public Sprite[] LActiveIcon;
	
	void Start () {
		
	}

	public void Pay() {
		
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		
		StartCoroutine(CallPay(DataManager.btnAnimationTime));
	}
	
	/// <summary>
	/// The product key is read back from the hidden label set in InitGoldUI, so InitGoldUI must run
	/// before Pay.
	/// </summary>
	IEnumerator CallPay(float time){
		yield return new WaitForSeconds (time);
		PayManager.pay.Pay(PayKeyTextObj.text.ToString());
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// The index picks the table row by its string form, e.g. 2 reads row "2". Every cell used is
	/// parsed with int.Parse, which throws on text that is not an integer, and iconType must be a
	/// valid index into Licon.
	/// </summary>
	public void InitGoldUI(int index){
		string iconType = Singleton<DataManager>.Instance.dDataBuyGold[index+""]["iconType"];
		iconObj.GetComponent<Image>().sprite = Licon[int.Parse(iconType)];
		
		string ActiveNumber =  Singleton<DataManager>.Instance.dDataBuyGold[index+""]["unlimitedlives"] ;
		string dropperNumber =  Singleton<DataManager>.Instance.dDataBuyGold[index+""]["dropper"] ;
		string brushNumber =  Singleton<DataManager>.Instance.dDataBuyGold[index+""]["brush"] ;
		string PayKey =  Singleton<DataManager>.Instance.dDataBuyGold[index+""]["PayKey"] ;
		string GoldNum = Singleton<DataManager>.Instance.dDataBuyGold[index+""]["iNum"];
		string PayMoney = Singleton<DataManager>.Instance.dDataBuyGold[index+""]["iMoney"];
		
		PayKeyTextObj.text = PayKey;
		
		PayKeyTextObj.transform.gameObject.SetActive(false);
		PayMoneyTextj.text = "$"+PayMoney;
		GoldNumberObj.text = GoldNum;
		
		// The bonus slot shows only one thing. A positive unlimitedlives value is shown as a count
		// with icon 0. A negative value is shown as minutes with icon 1, e.g. -30 shows +30min
		// with the icon moved 10 units left and smaller text.
		if(int.Parse(ActiveNumber) > 0){
			ActiveIconObj.GetComponent<Image>().sprite = LActiveIcon[0];
			ActiveRemarkText.text = "+"+ActiveNumber;
		}else if(int.Parse(ActiveNumber) < 0){
			ActiveIconObj.GetComponent<Image>().sprite = LActiveIcon[1];
			ActiveIconObj.transform.localPosition -= new Vector3(10,0,0);
			ActiveRemarkText.text = "+"+ActiveNumber.Replace("-",string.Empty)+"min";
			ActiveRemarkText.fontSize = 22;
		}else{
			// With no lives bonus, brush and then dropper are checked, so dropper wins when both
			// are positive. If both are 0, the icon and text keep their previous content.
			if( int.Parse(brushNumber) > 0 ){//Props_Brush
				ActiveIconObj.GetComponent<Image>().sprite = LActiveIcon[2];
				ActiveRemarkText.text = "+"+brushNumber;
			}
			
			if( int.Parse(dropperNumber) > 0 ){//Props_Dropper
				ActiveIconObj.GetComponent<Image>().sprite = LActiveIcon[3];
				ActiveRemarkText.text = "+"+dropperNumber;
			}
			
		}
	}
}
