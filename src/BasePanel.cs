using UnityEngine;

/// <summary>
/// 面板基类: UI 打开(OnEnter)、被盖住(OnPause)、重新露出(OnResume/OnResumeBase)、关闭(OnExit).
/// 每个面板自己的 Start 做 SetAllMemberValue 和 InitUI, 这里不声明 Start.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public virtual void OnEnter()
	{
	}

	public virtual void OnPause()
	{
	}

	public virtual void OnResume()
	{
	}

	/// <summary>
	/// 上面的面板按钮关闭时才调用(ClosePanel 第一个参数为 true).
	/// </summary>
	public virtual void OnResumeBase()
	{
	}

	/// <summary>
	/// 出栈后调用; 销毁由 UI 做, 子类不调用 base 也可以.
	/// </summary>
	public virtual void OnExit()
	{
	}

	/// <summary>
	/// 只有栈顶的面板每帧收到.
	/// </summary>
	public virtual void OnUpdate()
	{
	}

	public virtual UIType GetUIType()
	{
		return UIType.POP;
	}

	private void Update()
	{
		if (UI.Instance.IsTop(this))
		{
			OnUpdate();
		}
	}
}
