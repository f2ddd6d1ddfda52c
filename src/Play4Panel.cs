/*
 * On Start, Play4Panel registers with BaseMonoRegisterC. It falls back to an empty
 * Play4PanelDetail when the field is null and then calls DataInit, which does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class Play4Panel : PanelBase {

	public Play4PanelDetail panelDetail = default;
	void Start () {
		
		BaseMonoRegisterC.Instance.AddComponentDic (this.gameObject, this);
		if (panelDetail == null) {
			panelDetail = new Play4PanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
	}
}
