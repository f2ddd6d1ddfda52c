/*
 * Panel component that holds only a serialized LosePanelDetail record.
 */
using UnityEngine;   
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class LosePanel : PanelBase {
	public LosePanelDetail panelDetail = default;
}
