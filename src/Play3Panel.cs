/*
 * On Start, Play3Panel registers with BaseMonoRegisterC. It creates an empty Play3PanelDetail when
 * none is present and then calls the empty DataInit.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class Play3Panel : PanelBase {

	public Play3PanelDetail panelDetail = default;
	void Start () {
		
		BaseMonoRegisterC.Instance.AddComponentDic (this.gameObject, this);
		if (panelDetail == null) {
			panelDetail = new Play3PanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
	}
}
