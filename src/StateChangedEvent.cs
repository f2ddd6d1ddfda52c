using UnityEngine;

/// <summary>
/// 状态改变委托.
/// </summary>
public delegate void StateChangedEvent(object sender, EnumObjectState newState, EnumObjectState oldState);
