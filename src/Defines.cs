						/**********************
 * 统一定义接口
 **********************/

using UnityEngine;

//用来管理基础数据
public class Defines : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
