/*
 * Payment spinner kept as a single instance. Start keeps the first one and destroys later copies,
 * and Update spins the image clockwise at speed degrees per second, scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayLoading : MonoBehaviour {

	public Image loading;

	public static PayLoading Instance = null;

	public float speed = 150f;


	/// <summary>
	/// Logs and returns when no instance has registered yet.
	/// </summary>
	public void Exit(){
		if(Instance==null)
		{
			Debug.Log("PayLoading Instance is null");
		    return;
		}
		Destroy (this.gameObject);
	}

	void Start()
	{
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (this.gameObject);
		}
	}

	void Update () {
		loading.rectTransform.Rotate (new Vector3 (0, 0, -1) * speed * Time.deltaTime);
	}
}
