/*
 * Loads each window prefab under the shared UI canvas, tracks loaded windows in openUIs, and keeps
 * the types to open after each window. BaseUI calls CloseUI on close and RemoveUI on destruction,
 * and these calls keep both collections current.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 窗体管理: OpenUI(a, b, c) 打开 a, a 关闭后再打开 b(其余继续排在 b 后面), 例如
/// OpenUI(BuyGoldUI, BuyLivesUI) 买完金币回到买体力. TestOne/TestTwo/None 不是窗体, 跳过.
/// 预设在 Resources 的 "UIPrefab/" + 窗体类名.
/// </summary>
public class UIManager : Singleton<UIManager>
{
	private List<BaseUI> openUIs = new List<BaseUI>();

	private Dictionary<BaseUI, List<EnumUIType>> nextUIDict = new Dictionary<BaseUI, List<EnumUIType>>();


	public void OpenUI(params EnumUIType[] uiTypes)
	{
		List<EnumUIType> types = new List<EnumUIType>();
		foreach (EnumUIType uiType in uiTypes)
		{
			// Keeps only the values that come after TestTwo in the enum's numeric order.
			if (uiType > EnumUIType.TestTwo)
			{
				types.Add(uiType);
			}
		}
		if (types.Count == 0)
		{
			return;
		}
		BaseUI baseUI = LoadUI(types[0]);
		types.RemoveAt(0);
		// If the first prefab fails to load, the rest of the list is dropped.
		if (baseUI != null && types.Count > 0)
		{
			nextUIDict[baseUI] = types;
		}
	}

	public void CloseUIAll()
	{
		// The queue is cleared first so the CloseUI callbacks open nothing. The loop runs over a
		// copy because those callbacks remove entries from openUIs.
		nextUIDict.Clear();
		foreach (BaseUI baseUI in openUIs.ToArray())
		{
			if (baseUI != null)
			{
				baseUI.CloseUI();
			}
		}
		openUIs.Clear();
	}

	/// <summary>
	/// BaseUI.CloseUI 调用: 移出列表, 打开排在它后面的窗体.
	/// </summary>
	public void CloseUI(BaseUI baseUI)
	{
		openUIs.Remove(baseUI);
		List<EnumUIType> next;
		if (nextUIDict.TryGetValue(baseUI, out next))
		{
			nextUIDict.Remove(baseUI);
			// The rest goes through OpenUI again: its first entry opens and the others queue
			// behind it.
			OpenUI(next.ToArray());
		}
	}

	/// <summary>
	/// 窗体被销毁(包括切场景)时调用.
	/// </summary>
	public void RemoveUI(BaseUI baseUI)
	{
		openUIs.Remove(baseUI);
		nextUIDict.Remove(baseUI);
	}

	private BaseUI LoadUI(EnumUIType uiType)
	{
		GameObject prefab = Resources.Load("UIPrefab/" + GetUIClassName(uiType), typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("UIManager: no prefab for " + uiType);
			return null;
		}
		GameObject instUI = Object.Instantiate(prefab) as GameObject;
		instUI.transform.SetParent(UI.Instance.CanvasTransform, false);
		BaseUI baseUI = instUI.GetComponent<BaseUI>();
		if (baseUI != null)
		{
			openUIs.Add(baseUI);
		}
		return baseUI;
	}

	private static string GetUIClassName(EnumUIType uiType)
	{
		if (uiType == EnumUIType.FriendsUI)
		{
			// The prefab name here is spelled differently from the enum value.
			return "FirendsUI";
		}
		return uiType.ToString();
	}
}
