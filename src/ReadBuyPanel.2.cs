/*
 * Only stores itself in the static panel field when its UI is initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadBuyPanel : ReadBuyPanelBase
{
	public static ReadBuyPanel panel;
    public override void InitUI()
	{
		ReadBuyPanel.panel = this;
	}
	public override void Onclose() { UI.Instance.ClosePanel(true, false); }
}
