/*
 * On Start, the panel registers with BaseMonoRegisterC and ensures a detail record exists. It then
 * wires the close button so that a click closes this panel through PanelMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class ReadBuyPanel : PanelBase {

	public ReadBuyPanelDetail panelDetail = default;
	void Start () {
		
		BaseMonoRegisterC.Instance.AddComponentDic (this.gameObject, this);
		if (panelDetail == null) {
			panelDetail = new ReadBuyPanelDetail ();
		}
		DataInit ();
	}
	public void DataInit(){
		// The ?. skips the wiring when close_Button is unassigned. Each call to DataInit adds
		// another listener.
		panelDetail.close_Button?.onClick.AddListener (()=> {
			PanelMgr.Instance.ClosePanelUI<ReadBuyPanel>();
		});
	}
}
