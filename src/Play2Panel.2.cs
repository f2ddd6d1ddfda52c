/*
 * Stores itself in the static field on init, and its button opens the Play4 panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play2Panel : Play2PanelBase
{
	public static Play2Panel panel;
    public override void InitUI()
	{
		Play2Panel.panel = this;
	}
    public override void OnButton()
	{
        UI.Instance.OpenPanel(UIPanelType.Play4, null);
	}
}
