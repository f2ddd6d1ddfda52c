/*
 * Once at start, raises the object 0.2 units on screens whose width-to-height ratio is from 0.56
 * to 0.57; 1080 by 1920 gives 0.5625.
 */
using UnityEngine;

public class ScreenPeople : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float fr = (float)Screen.width / (float)Screen.height;
		Debug.Log ("-----------iphone fr = "+fr);
		if (fr >= 0.56f && fr <= 0.57f) {
			transform.localPosition+=new Vector3(0,0.2f,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
