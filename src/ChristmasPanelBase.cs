/*
 * Binds the Image component of the child named Image into detail on Start, then calls the empty,
 * overridable InitUI. Lookup failures are logged, not thrown.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class ChristmasPanelBase : BasePanel
{
	public ChristmasPanelDetail detail;
	void Start()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception ex)
		{
			Debug.LogError("UI error :" + ex);
		}
 	}

	public void SetAllMemberValue()	
	{
		detail.Image_Image = transform.Find("Image").gameObject.GetComponent<Image>();
	}
	public virtual void InitUI()
	{
    }

}
