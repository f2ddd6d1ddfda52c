/*
 * Plays a board-shuffle effect built from two Spine skeletons spawned under ImgShuffle.
 * ShowImgShuffle starts both on "open". When the first skeleton's track completes, a chain of
 * coroutines plays "shake" 0.8 s later, "close" 1.1 s after that, and destroys both objects 1 s
 * later. The candy_in and candy_out flags record how far the sequence has got, and Start sets the
 * static action reference.
 */
using UnityEngine;
using System.Collections;
using TMPro;
public class CandyShuffleParent : MonoBehaviour {
	public GameObject ImgShuffle;
	public GameObject xipai1;
	public GameObject xipai2;

	public static CandyShuffleParent action;
	GameObject xipai1Obj;
	GameObject xipai2Obj;
	public bool candy_in;
	public bool candy_out;
	
	public void UpdateImgPos(Vector3 pos){
		ImgShuffle.transform.localPosition =new Vector3 (0 ,-1 ,0);
	}
	public void ShowImgShuffle(){
		// Both flags are reset so each new shuffle runs through the whole sequence again.
		candy_in = false;
		candy_out = false;
		StopAllCoroutines ();
		if (xipai1Obj != null)
			Destroy (xipai1Obj);
		if (xipai2Obj != null)
			Destroy (xipai2Obj);
		
		//xipai1
		xipai1Obj = Instantiate (xipai1)as GameObject ;
		xipai1Obj.transform.SetParent (ImgShuffle.transform ,false);
		xipai1Obj.transform.localPosition = new Vector3 (0,0,0);
		//xipai2
		xipai2Obj = Instantiate (xipai2)as GameObject ;
		xipai2Obj.transform.SetParent (ImgShuffle.transform ,false);
		xipai2Obj.transform.localPosition = new Vector3 (0,0,0);
		Spine.Unity.SkeletonAnimation skelet = xipai1Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet.state.SetAnimation (0,"open",false);
		Spine.Unity.SkeletonAnimation skelet2 = xipai2Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet2.state.SetAnimation (0,"open",false);
		// Only the first skeleton drives the timing; the second is started alongside it but not
		// listened to.
		skelet.state.Complete += state_Complete;
	}

	void state_Complete (Spine.AnimationState state, int trackIndex, int loopCount)
	{
		// Complete can fire again as later animations finish on the same state, so this guard
		// keeps the shake chain from starting more than once per shuffle.
		if (candy_in)
			return;
		candy_in = true;
		StartCoroutine (PlayShake());
	}
	public IEnumerator PlayShake(){
		yield return new WaitForSeconds (0.8f);
		// The objects may already be destroyed when the wait ends, and then the chain stops here.
		if (xipai1Obj == null)
			yield break;
		Spine.Unity.SkeletonAnimation skelet = xipai1Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet.state.SetAnimation (0,"shake",false);
		Spine.Unity.SkeletonAnimation skelet2 = xipai2Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet2.state.SetAnimation (0,"shake",false);
		skelet.state.End += (state, trackIndex) => {
			candy_out = true;
		};
		StartCoroutine (PlayClose());
	}

	public IEnumerator PlayClose(){
		yield return new WaitForSeconds (1.1f);
		if (xipai1Obj == null)
			yield break;
		Spine.Unity.SkeletonAnimation skelet = xipai1Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet.state.SetAnimation (0,"close",false);
		Spine.Unity.SkeletonAnimation skelet2 = xipai2Obj.GetComponent<Spine.Unity.SkeletonAnimation>();
		skelet2.state.SetAnimation (0,"close",false);
		StartCoroutine (HideImgShuffle());
	}

	public IEnumerator HideImgShuffle(){
		yield return new WaitForSeconds (1f);
		Destroy (xipai1Obj);
		Destroy (xipai2Obj);
	}
	void Start () {
		action = this;
	}

	void Update () {
	
	}
}
