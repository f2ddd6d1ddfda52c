/*
 * Tracks on-screen state: visibility callbacks toggle isRendering, and OnWillRenderObject stamps
 * curtTime with Time.time whenever a camera renders this object.
 */
using UnityEngine;

public class MapAnimScript : MonoBehaviour {

	public float lastTime=0;
	public float curtTime=0;
	public bool isRendering = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	void OnBecameVisible()
	{
		isRendering = true;
	}

	void OnBecameInvisible()
	{
		isRendering = false;
	}
}
