using UnityEngine;

/// <summary>
/// 窗体基类: Awake -> OnAwake, Start -> OnStart, 销毁 -> OnRelease.
/// 子类自己声明 Start 时会盖住这里的 Start(私有消息方法), 这是有意的.
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
	private bool isClosed = false;

	public abstract EnumUIType GetUIType();

	private void Awake()
	{
		OnAwake();
	}

	private void Start()
	{
		OnStart();
	}

	private void OnDestroy()
	{
		Singleton<UIManager>.Instance.RemoveUI(this);
		OnRelease();
	}

	protected virtual void OnAwake()
	{
	}

	public virtual void OnStart()
	{
	}

	protected virtual void OnRelease()
	{
	}

	/// <summary>
	/// 关闭并销毁窗体; 之后 UIManager 打开它排着的下一个窗体.
	/// 参数的含义调用方没有体现(64 处 false, 46 处默认), 两种关闭一样.
	/// </summary>
	public void CloseUI(bool flag = true)
	{
		if (isClosed)
		{
			return;
		}
		isClosed = true;
		Singleton<UIManager>.Instance.CloseUI(this);
		Destroy(gameObject);
	}
}
