/*
 * Scene component with empty Start and Update; it holds no state and has no behavior.
 */
using UnityEngine;

public class StartGameScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
