/*
 * Only records itself in the static panel field when its UI is initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play3Panel : Play3PanelBase
{
	public static Play3Panel panel;
    public override void InitUI()
	{
		Play3Panel.panel = this;
	}
}
