/*
 * Stores the live panel in the static field when InitUI runs, for outside access.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine.UI;
using DentedPixel;

public class activityPanel : activityPanelBase
{
    public static activityPanel panel;
		public override void InitUI () {
			panel = this;
		}
}
