using UnityEngine;

/// <summary>
/// 操作事件触发委托.
/// </summary>
public delegate void OnTouchEventHandle(GameObject _listener, object _args, params object[] _params);
