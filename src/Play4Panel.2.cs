/*
 * Stores itself in the static field on init, and its button opens the Play panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play4Panel : Play4PanelBase
{
	public static Play4Panel panel;

	public override void InitUI()
	{
		Play4Panel.panel = this;
	}
	public override void OnButton()
	{
        UI.Instance.OpenPanel(UIPanelType.Play, null);
	}
}
