/*
 * Panel component that holds only a serialized PlayPanelDetail record.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
public class PlayPanel : PanelBase {
	public PlayPanelDetail panelDetail = default;
	
}
