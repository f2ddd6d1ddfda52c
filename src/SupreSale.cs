/*
 * Cycles a highlight effect across three images. Start clones the Back object once under each of
 * Img1, Img2 and Img3, centres each clone on its parent and hides it. Three coroutines then pass
 * control to each other in a ring. Each one waits 0.1 seconds and shows only its own clone. The
 * cycle keeps running until the object is deactivated or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupreSale : MonoBehaviour {

	public GameObject CloseBtn;
	public GameObject PayBtn;

	public GameObject Back;
	public GameObject Img1;
	public GameObject Img2;
	public GameObject Img3;

	// Use this for initialization
	void Start () {
		
		// The clones start hidden, so nothing shows before the first 0.1-second step.
		GameObject _FxBack1 = GameObject.Instantiate (Back);
		_FxBack1.transform.SetParent (Img1.transform);
		_FxBack1.transform.localPosition = new Vector3 (0, 0, 0);
		_FxBack1.SetActive (false);

		GameObject _FxBack2 = GameObject.Instantiate (Back);
		_FxBack2.transform.SetParent (Img2.transform);
		_FxBack2.transform.localPosition = new Vector3 (0, 0, 0);
		_FxBack2.SetActive (false);

		GameObject _FxBack3 = GameObject.Instantiate (Back);
		_FxBack3.transform.SetParent (Img3.transform);
		_FxBack3.transform.localPosition = new Vector3 (0, 0, 0);
		_FxBack3.SetActive (false);

		StartCoroutine (ShowFx1 (_FxBack1, _FxBack2, _FxBack3));
	}

	IEnumerator ShowFx1(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
		yield return new WaitForSeconds (0.1f);
		_FxBack1.SetActive (true);
		_FxBack2.SetActive (false);
		_FxBack3.SetActive (false);
		// Each step starts the next as a new coroutine instead of looping, so the 1→2→3→1 chain
		// runs about 0.3 seconds per full cycle and the code never ends it.
		StartCoroutine (ShowFx2(_FxBack1, _FxBack2, _FxBack3));
	}
	IEnumerator ShowFx2(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
		yield return new WaitForSeconds (0.1f);
		_FxBack1.SetActive (false);
		_FxBack2.SetActive (true);
		_FxBack3.SetActive (false);
		StartCoroutine (ShowFx3(_FxBack1, _FxBack2, _FxBack3));
	}
	IEnumerator ShowFx3(GameObject _FxBack1,GameObject _FxBack2,GameObject _FxBack3){
		yield return new WaitForSeconds (0.1f);
		_FxBack1.SetActive (false);
		_FxBack2.SetActive (false);
		_FxBack3.SetActive (true);
		StartCoroutine (ShowFx1(_FxBack1, _FxBack2, _FxBack3));
	}
}
