using System;
using System.Collections.Generic;

/// <summary>
/// 事件中心: listeners keyed by MyEventType, with no argument or one typed argument. A broadcast
/// reaches every listener of that event; with none it does nothing.
/// </summary>
public class EventCenter
{
    private static Dictionary<MyEventType, Delegate> m_EventTable = new Dictionary<MyEventType, Delegate>();

    public static void AddListener(MyEventType eventType, Action callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    public static void AddListener<T>(MyEventType eventType, Action<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    public static void RemoveListener(MyEventType eventType, Action callBack)
    {
        OnListenerRemoving(eventType, callBack);
    }

    public static void RemoveListener<T>(MyEventType eventType, Action<T> callBack)
    {
        OnListenerRemoving(eventType, callBack);
    }

    public static void Broadcast(MyEventType eventType)
    {
        Delegate d;
        if (m_EventTable.TryGetValue(eventType, out d))
        {
            ((Action)d)();
        }
    }

    public static void Broadcast<T>(MyEventType eventType, T arg)
    {
        Delegate d;
        if (m_EventTable.TryGetValue(eventType, out d))
        {
            ((Action<T>)d)(arg);
        }
    }

    private static void OnListenerAdding(MyEventType eventType, Delegate callBack)
    {
        Delegate d;
        m_EventTable.TryGetValue(eventType, out d);
        m_EventTable[eventType] = Delegate.Combine(d, callBack);
    }

    private static void OnListenerRemoving(MyEventType eventType, Delegate callBack)
    {
        Delegate d;
        if (m_EventTable.TryGetValue(eventType, out d))
        {
            d = Delegate.Remove(d, callBack);
            if (d == null)
            {
                m_EventTable.Remove(eventType);
            }
            else
            {
                m_EventTable[eventType] = d;
            }
        }
    }
}
