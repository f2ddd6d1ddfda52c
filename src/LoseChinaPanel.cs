/*
 * Panel component that holds a serialized LoseChinaPanelDetail record and adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using Tabtale.TTPlugins;
using UnityEngine.SceneManagement;
using Lee.UmpSDK;
using Facebook.Unity;
using DG.Tweening;
public class LoseChinaPanel : PanelBase {
	public LoseChinaPanelDetail panelDetail = default;
}
