/*
 * Keeps one multicast Action per event name. AddEventHandler chains a handler onto that name's
 * delegate, RemoveEventHandler unchains it and drops the name once nothing is left, and
 * BroadCastEvent runs the chain for a name.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件路由: 按事件名(EventID)登记处理函数, BroadCastEvent 依次调用登记的全部函数.
/// </summary>
public class EventRouter : Singleton<EventRouter>
{
	private Dictionary<string, Action> eventHandlers = new Dictionary<string, Action>();

	public void AddEventHandler(string eventType, Action handler)
	{
		Action handlers;
		eventHandlers.TryGetValue(eventType, out handlers);
		// A missing name leaves handlers null, and null plus handler is just handler; adding the
		// same handler twice makes it run twice.
		eventHandlers[eventType] = handlers + handler;
	}

	public void RemoveEventHandler(string eventType, Action handler)
	{
		Action handlers;
		if (eventHandlers.TryGetValue(eventType, out handlers))
		{
			handlers -= handler;
			if (handlers == null)
			{
				eventHandlers.Remove(eventType);
			}
			else
			{
				eventHandlers[eventType] = handlers;
			}
		}
	}

	public void BroadCastEvent(string eventType)
	{
		Action handlers;
		if (eventHandlers.TryGetValue(eventType, out handlers))
		{
			// Does nothing for a name with no handlers.
			handlers();
		}
	}
}
