/*
 * Plays a sign-in confirmation. Start hides both check marks. Each press pops OkNumber from 0 to
 * 1.2, 0.9, then 1 over 0.4 s, then spawns a particle on the button that is destroyed after 1 s.
 * Half a second later right1 hides and right2 shrinks from 1.5 to 1 while its image fades to full.
 */
using UnityEngine;
using UnityEngine.UI;
using DentedPixel;
using System.Collections;
using DG.Tweening;


public class SignAnim : MonoBehaviour {
	public GameObject Parsign;
	public GameObject Panel_btn1;
	public GameObject OkNumber;
	GameObject _right1;
	GameObject _right2;
	// Use this for initialization
	void Start () {
	
		GameObject right1=Panel_btn1.transform.FindChild("right1").gameObject;
		GameObject right2=Panel_btn1.transform.FindChild("right2").gameObject;

		right1.SetActive (false);
		right2.SetActive (false);
	}

	void signAnim(){
		OkNumber.transform.localScale=new Vector3 (0, 0, 1);
		OkNumber.SetActive (true);

		Sequence ts = DOTween.Sequence ();
		ts.Append (OkNumber.transform.DOScale (1.2f, 0.2f)).Append (OkNumber.transform.DOScale (0.9f, 0.1f))
			.Append (OkNumber.transform.DOScale (1, 0.1f))
			.OnComplete (() => {parshow();});
	}

	void parshow(){
		GameObject par = Instantiate (Parsign) as GameObject;
		par.transform.SetParent (Panel_btn1.transform,false);
		Destroy (par,1);
		StartCoroutine (finesShow());
	}

	IEnumerator finesShow(){
		yield return new WaitForSeconds (0.5f);
		GameObject right1=Panel_btn1.transform.FindChild("right1").gameObject;
		GameObject right2=Panel_btn1.transform.FindChild("right2").gameObject;

		right1.SetActive (false);
		right2.SetActive (true);
		right2.transform.localScale = new Vector3 (1.5f,1.5f, 1);
		Sequence ts = DOTween.Sequence ();
		ts.Append (right2.transform.DOScale (0.8f, 0.2f))
			.Append (right2.transform.DOScale (1.1f, 0.1f))
			.Append (right2.transform.DOScale (1f, 0.1f));
		right2.transform.GetComponent<Image>().DOFade(1,0.5f);

	}
	// Update is called once per frame
	void Update () {
		// Every press starts a new sequence, even while an earlier one is still running.
		if (Input.GetMouseButtonDown(0)) {
			signAnim ();

		}
	}


}
