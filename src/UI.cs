/*
 * Keeps open panels in a list used as a stack, last entry on top, and calls each panel's OnEnter,
 * OnPause, OnResume, OnResumeBase and OnExit as panels open and close. The table of panel paths is
 * read once, on the first use of Instance, so the UIPanelType text asset must exist before any UI
 * call. Panels destroyed outside ClosePanel, as by a scene change, are dropped lazily whenever the
 * top is read.
 */
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;

/// <summary>
/// 面板管理: 按 UIPanelType 从 Resources 里的面板列表(UIPanelType.json)找到预设路径, 生成面板并入栈.
/// 新面板打开时原栈顶暂停, 栈顶关闭后下面的面板恢复; OpenPanel 带的 next 列表在面板关闭后依次打开
/// (每次打开最后一个, 其余的再传下去).
/// </summary>
public class UI
{
	private static UI _instance;

	public static UI Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new UI();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A panel type listed twice in infoList keeps the last path read.
	/// </summary>
	private Dictionary<UIPanelType, string> panelPathDict;

	private List<BasePanel> panelStack = new List<BasePanel>();

	/// <summary>
	/// 面板关闭后要接着打开的面板.
	/// </summary>
	private Dictionary<BasePanel, List<UIPanelType>> nextPanelDict = new Dictionary<BasePanel, List<UIPanelType>>();

	private Transform canvasTransform;

	private UI()
	{
		ParseUIPanelTypeJson();
	}

	public Transform CanvasTransform
	{
		get
		{
			if (canvasTransform == null)
			{
				// Found by name and cached; after a scene change destroys it, the cached reference
				// compares equal to null and the lookup runs again. With no object named Canvas, a
				// bare one holding only a Canvas component is made.
				GameObject canvas = GameObject.Find("Canvas");
				if (canvas == null)
				{
					canvas = new GameObject("Canvas");
					canvas.AddComponent<Canvas>();
				}
				canvasTransform = canvas.transform;
			}
			return canvasTransform;
		}
	}

	private void ParseUIPanelTypeJson()
	{
		panelPathDict = new Dictionary<UIPanelType, string>();
		TextAsset textAsset = Resources.Load("UIPanelType", typeof(TextAsset)) as TextAsset;
		// Expects a top-level infoList array whose entries carry panelTypeString and path strings.
		JsonData infoList = JsonMapper.ToObject(textAsset.text)["infoList"];
		for (int i = 0; i < infoList.Count; i++)
		{
			UIPanelInfo info = new UIPanelInfo();
			info.panelTypeString = (string)infoList[i]["panelTypeString"];
			info.path = (string)infoList[i]["path"];
			info.OnAfterDeserialize();
			panelPathDict[info.panelType] = info.path;
		}
	}

	public void OpenPanel(UIPanelType panelType, List<UIPanelType> next = null)
	{
		// An unknown type logs an error and leaves the current top unpaused.
		if (!panelPathDict.ContainsKey(panelType))
		{
			Debug.LogError("UI: no panel path for " + panelType);
			return;
		}
		BasePanel top = GetTop();
		if (top != null)
		{
			top.OnPause();
		}
		PushPanel(panelType, next);
	}

	private void PushPanel(UIPanelType panelType, List<UIPanelType> next)
	{
		GameObject prefab = Resources.Load(panelPathDict[panelType], typeof(GameObject)) as GameObject;
		GameObject instPanel = Object.Instantiate(prefab) as GameObject;
		instPanel.transform.SetParent(CanvasTransform, false);
		BasePanel panel = instPanel.GetComponent<BasePanel>();
		panelStack.Add(panel);
		// An empty list is not stored, so on close the panel below is resumed instead.
		if (next != null && next.Count > 0)
		{
			nextPanelDict[panel] = next;
		}
		// The panel is already on the stack here, so IsTop is true for it inside OnEnter.
		panel.OnEnter();
	}

	/// <summary>
	/// 关闭栈顶面板.
	/// resumeBase: 下面露出的面板是否再收到 OnResumeBase(面板在 OnResumeBase 里关自己时传 false, 防止连锁);
	/// playAnimation: 先播缩小动画, 动画完再 OnExit; 第三个参数调用处都为 false, 不用.
	/// </summary>
	public void ClosePanel(bool resumeBase = true, bool playAnimation = false, bool unused = false)
	{
		BasePanel top = GetTop();
		if (top == null)
		{
			return;
		}
		// Popped before any animation, so while this panel shrinks, GetTop already returns the
		// panel below.
		panelStack.RemoveAt(panelStack.Count - 1);
		List<UIPanelType> next;
		nextPanelDict.TryGetValue(top, out next);
		nextPanelDict.Remove(top);
		BasePanel below = GetTop();
		if (playAnimation)
		{
			top.transform.DOScale(0f, 0.2f).OnComplete(() => ExitPanel(top, below, next, resumeBase));
		}
		else
		{
			ExitPanel(top, below, next, resumeBase);
		}
	}

	private void ExitPanel(BasePanel panel, BasePanel below, List<UIPanelType> next, bool resumeBase)
	{
		if (panel == null)
		{
			return;
		}
		panel.OnExit();
		Object.Destroy(panel.gameObject);
		// If another panel was opened meanwhile, from OnExit or during the shrink, the queued list
		// is dropped and the panel below gets no resume.
		if (GetTop() != below)
		{
			return;
		}
		if (next != null && next.Count > 0)
		{
			// With next = [A, B, C], C opens carrying [A, B]; when C closes, B opens carrying [A],
			// then A opens. Panels open in reverse list order, and the panel below is resumed only
			// after A closes.
			List<UIPanelType> rest = next.GetRange(0, next.Count - 1);
			PushPanel(next[next.Count - 1], rest);
			return;
		}
		if (below != null)
		{
			below.OnResume();
			if (resumeBase)
			{
				below.OnResumeBase();
			}
		}
	}

	public int GetUICount()
	{
		RemoveDestroyed();
		return panelStack.Count;
	}

	/// <summary>
	/// 切场景前清掉所有面板, 不调用 OnExit.
	/// </summary>
	public void ClearUI()
	{
		foreach (BasePanel panel in panelStack)
		{
			if (panel != null)
			{
				Object.Destroy(panel.gameObject);
			}
		}
		panelStack.Clear();
		nextPanelDict.Clear();
	}

	public bool IsTop(BasePanel panel)
	{
		return GetTop() == panel;
	}

	private BasePanel GetTop()
	{
		RemoveDestroyed();
		if (panelStack.Count == 0)
		{
			return null;
		}
		return panelStack[panelStack.Count - 1];
	}

	/// <summary>
	/// 场景切换销毁的面板不再算打开.
	/// </summary>
	private void RemoveDestroyed()
	{
		// Unity's overloaded == makes destroyed panels equal null. Dead dictionary keys are
		// gathered first because a dictionary cannot change while it is enumerated.
		panelStack.RemoveAll(panel => panel == null);
		List<BasePanel> dead = new List<BasePanel>();
		foreach (BasePanel panel in nextPanelDict.Keys)
		{
			if (panel == null)
			{
				dead.Add(panel);
			}
		}
		foreach (BasePanel panel in dead)
		{
			nextPanelDict.Remove(panel);
		}
	}
}
