/*
 * Stores the live panel in the static field when InitUI runs, so other code can reach it.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using DG.Tweening;
using DentedPixel;
using UnityEngine.UI;

public class WinUIChinaPanel : WinUIChinaPanelBase
{
    public static WinUIChinaPanel panel;
		public override void InitUI () {
			panel = this;
		}
}
