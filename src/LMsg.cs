/*
 * Shows one inbox request and lets the player claim it. Claiming plays the button animation and
 * removes this item. It then asks the message list to re-lay out, deletes the request through the
 * Graph API, and grants one life only if the reply's success field reads true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;
using LitJson;
using AssemblyCSharp;

public class LMsg : MonoBehaviour {

	private FaceBookMessage _FaceBookMessage;
	public GameObject msgbtn;
	
	// Use this for initialization
	void Start () {

	}


	public void SetMsg(FaceBookMessage faceBookMessage)
	{
		this._FaceBookMessage = faceBookMessage;
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Call_ReceiveBtn(float time)
	{
		//動畫執行完再碰觸
		yield return new WaitForSeconds (time);
		// Destroy takes effect at the end of the frame, so the rest of this coroutine still runs.
		Destroy (gameObject);
		MessageUI.action.UpdatePosition();
		
		FB.API(_FaceBookMessage.id, HttpMethod.DELETE, delegate (IGraphResult result) {
			if (!string.IsNullOrEmpty(result.Error))
				return;
			JsonData dJsonData=JsonMapper.ToObject(result.RawResult);
			if (!dJsonData.IsObject || !((IDictionary)dJsonData).Contains("success"))
				return;
			string success= dJsonData["success"].ToString();
			if(success=="True" || success=="true")
			{
				Singleton<UserManager>.Instance.addPower(1);	
			}
			
		}, null);	
		
		
	}
	
	public void ReceiveBtn()
	{
		if (!DataManager.bClick)
						return;
		BaseUIAnimation.action.ClickButton (msgbtn.gameObject);
		StartCoroutine (Call_ReceiveBtn (DataManager.btnAnimationTime));
	}

	

}
