/*
 * Holds one reference to a Spine SkeletonAnimation for the tip panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class TipWinPanelDetail
{
	public Spine.Unity.SkeletonAnimation ui_candyday_SkeletonAnimation;
}
