/*
 * Panel whose connect button starts a Facebook login through FaceBookApi.
 */
using UnityEngine;

public class FriendsPanel : FriendsPanelBase 
{
	public static FriendsPanel panel;
	// Use this for initialization
	public override void InitUI () 
	{
		panel = this;
	}

	//点击连接按钮
	public override void OnConnect_Button()
	{
		FaceBookApi.Action.FackBookLogin();
	}
}
