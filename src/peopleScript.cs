/*
 * Sets this object's Image sprite to the player's Facebook picture on Start when logged in, and
 * ignores any exception.
 */
using UnityEngine;

public class peopleScript : MonoBehaviour {

	public static peopleScript action;



	void Start()
	{
		action =this;
		ShowImage();

	}

	public void ShowImage()
	{

		if (FaceBookApi.Action.bLoginState())
		{
			try{
				GetComponent<UnityEngine.UI.Image>().sprite = FaceBookApi.Action.MyFacebookImage;	
			}catch(System.Exception)
			{
				
			}
		}
	}


	void Update() {
	}
}
