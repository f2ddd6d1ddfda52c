/*
 * Load-failure dialog registered with the UI manager as EnumUIType.LoadFail. Both buttons ignore
 * clicks while DataManager.bClick is false. Otherwise they play the shared button animation and,
 * after DataManager.btnAnimationTime, a click sound. Only the close path then closes the dialog;
 * the enter path stops after the sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadFail : BaseUI {

    public static LoadFail action;
    public GameObject Close_Btn;

    public GameObject EnterBtn;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.LoadFail;
    }
    public void InitLanguageFont()
    {
    }

	public override void OnStart ()
	{
		// Static handle set on start, so it points to the most recently started dialog.
		action = this;

        InitLanguageFont();
    }
	
	protected override void OnAwake(){		
		base.OnAwake();
     
	}
	
	protected override void OnRelease(){
	
	}

    IEnumerator Call_CloseUI( float time )
    {
            yield return new WaitForSeconds( time );
            SoundController.Sound.playNow("button");
            CloseUI();
    }
    IEnumerator CallEnter( float time )
    {
        yield return new WaitForSeconds( time );
        SoundController.Sound.playNow("button");
    }

    public void ClickClose()
    {
        if( !DataManager.bClick )
        {
            return;
        }
        BaseUIAnimation.action.ClickButton( Close_Btn.gameObject );
        StartCoroutine( Call_CloseUI( DataManager.btnAnimationTime) );
    }

    public void ClickEnter()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(EnterBtn.gameObject);
        StartCoroutine(CallEnter(DataManager.btnAnimationTime));
    }
}
