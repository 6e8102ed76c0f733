/*
 * Stand-in for the NGUI interface kit: EventDelegate, one listener in a widget's or tween's list
 * (the change, selection, submit and finished lists that the scene wires in the inspector). The
 * host wires a listener with a method or lambda, for example
 * toggle.onChange.Add(new EventDelegate(handler.OnValueChange)); Execute calls a list in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    readonly Action callback;

    public EventDelegate(Action callback)
    {
        this.callback = callback;
    }

    /// <summary>Calls this listener.</summary>
    public void Execute()
    {
        if (callback != null) callback();
    }

    /// <summary>Calls every listener of the list in order; a null list calls nothing.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null) list[i].Execute();
        }
    }
}
