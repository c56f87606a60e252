// Stand-in for the services' shared event dispatcher and the singleton managers built on it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
	public object data;
	public EventDispatcher dispatcher;
}

public class EventDispatcher
{
	readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

	public void addEventListener(string name, Action<CEvent> handler) { listeners.Add(new KeyValuePair<string, Delegate>(name, handler)); }
	public void addEventListener(string name, Action handler) { listeners.Add(new KeyValuePair<string, Delegate>(name, handler)); }
	public void removeEventListener(string name, Action<CEvent> handler) { listeners.Remove(new KeyValuePair<string, Delegate>(name, handler)); }
	public void removeEventListener(string name, Action handler) { listeners.Remove(new KeyValuePair<string, Delegate>(name, handler)); }

	/// <summary>Calls each listener of that name; a listener may remove itself while called.</summary>
	public void dispatch(string name, object data = null)
	{
		CEvent e = new CEvent { data = data, dispatcher = this };
		foreach (KeyValuePair<string, Delegate> l in listeners.ToArray())
		{
			if (l.Key != name || !listeners.Contains(l)) continue;
			if (l.Value is Action<CEvent> withEvent) withEvent(e);
			else ((Action)l.Value)();
		}
	}
}

/// <summary>One manager of a kind, made on first use and forgotten by Engine.Reset.</summary>
public class Singleton<T> : EventDispatcher where T : Singleton<T>, new()
{
	static T current;

	static Singleton() { Engine.AddReset(() => current = null); }

	public static T instance { get { return current ?? (current = new T()); } }
	public static bool IsDestroyed { get { return false; } }
}
