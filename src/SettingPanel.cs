/*
 * On Start, SettingPanel registers its GameObject and itself with BaseMonoRegisterC. It then
 * ensures panelDetail is not null and calls DataInit, which is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class SettingPanel : PanelBase {

	public SettingPanelDetail panelDetail = default;
	void Start () {
		
		BaseMonoRegisterC.Instance.AddComponentDic (this.gameObject, this);
		if (panelDetail == null) {
			panelDetail = new SettingPanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
	}
}
