/// <summary>
/// 操作事件类型枚举.
/// </summary>
public enum EnumTouchEventType
{
	/// <summary>
	/// 点击.
	/// </summary>
    OnClick,

	/// <summary>
	/// 双击.
	/// </summary>
	OnDoubleClick,

	/// <summary>
	/// 按下.
	/// </summary>
	OnDown,

	/// <summary>
	/// 抬起.
	/// </summary>
	OnUp,

	/// <summary>
	/// 进入.
	/// </summary>
	OnEnter,

	/// <summary>
	/// 离开.
	/// </summary>
	OnExit,

	/// <summary>
	/// 选中.
	/// </summary>
	OnSelect,

	/// <summary>
	/// 在选中状态下更新.
	/// </summary>
	OnUpdateSelect,

	/// <summary>
	/// 取消选中.
	/// </summary>
	OnDeSelect,

	/// <summary>
	/// 拖动.
	/// </summary>
	OnDrag,

	/// <summary>
	/// 拖动结束.
	/// </summary>
	OnDragEnd,

	/// <summary>
	/// 放下.
	/// </summary>
	OnDrop,

	/// <summary>
	/// 滚动.
	/// </summary>
	OnScroll,

	/// <summary>
	/// 移动.
	/// </summary>
	OnMove
}
