/*
 * On its retry-named button, the rate-us panel opens the app link that DataManager picks for the
 * platform and then runs the close handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class RateUsPanel : RateUsPanelBase {

	public RateUsPanelDetail panelDetail = default;
	public override void InitUI () {
		
		// Falls back to an empty record whose slots are all null.
		if (panelDetail == null) {
			panelDetail = new RateUsPanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
	}
	public override void OnRetrytButton () {
		// If b_isIOS is true, DataManager.IosAppLink opens; if it is false, GoogleAppLink opens.
		// The link is requested before OnS_CloseButton runs.
		Application.OpenURL (Singleton<DataManager>.Instance.b_isIOS ? DataManager.IosAppLink : DataManager.GoogleAppLink);
		OnS_CloseButton ();
	}
}
