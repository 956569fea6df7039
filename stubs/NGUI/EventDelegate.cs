// Stand-in for NGUI's EventDelegate (the NGUI package cannot be had here): a callback list that
// widgets run on their events.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	public bool oneShot;

	public EventDelegate(Callback call) { callback = call; }
	public void Execute() { if (callback != null) callback(); }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
		{
			d.Execute();
			if (d.oneShot) list.Remove(d);
		}
	}
	public static EventDelegate Add(List<EventDelegate> list, Callback call) { return Add(list, call, false); }
	public static EventDelegate Add(List<EventDelegate> list, Callback call, bool oneShot)
	{
		var d = new EventDelegate(call) { oneShot = oneShot };
		list.Add(d);
		return d;
	}
	public static void Set(List<EventDelegate> list, Callback call) { list.Clear(); Add(list, call); }
}
