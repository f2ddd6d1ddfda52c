/*
 * Christmas panel that only records its instance in the static field.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChristmasPanel : ChristmasPanelBase{

	public static ChristmasPanel panel;
	public override void InitUI()
	{
		panel = this;
	}
}
