/*
 * On Start, ReadyWinPanel registers with BaseMonoRegisterC. It creates an empty
 * ReadyWinPanelDetail if none is set and then calls DataInit, which is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class ReadyWinPanel : PanelBase {

	public ReadyWinPanelDetail panelDetail = default;
	void Start () {
		
		BaseMonoRegisterC.Instance.AddComponentDic (this.gameObject, this);
		if (panelDetail == null) {
			panelDetail = new ReadyWinPanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
	}
}
