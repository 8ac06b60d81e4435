// Stand-in for NGUI's EventDelegate: a callback given as target + method name (any access) or as a delegate.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public EventDelegate(Callback call) { mCallback = call; }

	bool Same(EventDelegate d)
	{
		return d != null && (mCallback != null ? mCallback == d.mCallback : d.mCallback == null && target == d.target && methodName == d.methodName);
	}

	public void Execute()
	{
		if (mCallback != null) mCallback();
		// A layout's "@" target gives the first MonoBehaviour of the object, so the method is looked for on all of its components.
		else if (target && !Engine.Invoke(target, methodName)) Engine.Send(target.gameObject, methodName);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute();
	}

	public static void Add(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null || del == null) return;
		foreach (EventDelegate d in list) if (del.Same(d)) return;
		list.Add(del);
	}

	public static void Remove(List<EventDelegate> list, EventDelegate del)
	{
		if (list != null) list.RemoveAll(d => del != null && del.Same(d));
	}

	public static void Set(List<EventDelegate> list, Callback call)
	{
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(call));
	}
}
