/*
 * Holds an index and a string key, with no behaviour.
 */
using UnityEngine;

public class TempObj
{
	public int index;
	public string key;
        
	void Start () {
        
	}
        
	void Update () {
        
	}
}
