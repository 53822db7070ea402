/*
 * Keeps one multicast delegate per EventType in a static table. AddListener combines a callback
 * with any stored one, and RemoveListener subtracts it and drops the entry once nothing is left.
 * Broadcast invokes the stored delegate. Each event type must always use the same callback
 * signature, because these casts throw InvalidCastException when an entry holds another delegate
 * type.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件中心：按事件类型登记回调并广播
/// </summary>
public static class EventCenter
{
    private static Dictionary<EventType, Delegate> eventTable = new Dictionary<EventType, Delegate>();

    public static void AddListener<T>(EventType eventType, CallBack<T> callBack)
    {
        eventTable.TryGetValue(eventType, out Delegate d);
        // A missing entry casts to null, and null plus a callback is just that callback. Adding
        // the same callback twice makes it run twice.
        eventTable[eventType] = (CallBack<T>)d + callBack;
    }

    public static void AddListener<T, X>(EventType eventType, CallBack<T, X> callBack)
    {
        eventTable.TryGetValue(eventType, out Delegate d);
        eventTable[eventType] = (CallBack<T, X>)d + callBack;
    }

    public static void RemoveListener<T>(EventType eventType, CallBack<T> callBack)
    {
        if (eventTable.TryGetValue(eventType, out Delegate d))
        {
            // Subtracting a callback that was never added leaves the stored delegate unchanged.
            Remove(eventType, (CallBack<T>)d - callBack);
        }
    }

    public static void RemoveListener<T, X>(EventType eventType, CallBack<T, X> callBack)
    {
        if (eventTable.TryGetValue(eventType, out Delegate d))
        {
            Remove(eventType, (CallBack<T, X>)d - callBack);
        }
    }

    private static void Remove(EventType eventType, Delegate rest)
    {
        if (rest == null)
        {
            // The empty entry is removed so Broadcast finds nothing and skips the call.
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = rest;
        }
    }

    /// <summary>
    /// 没有监听者时什么也不做；参数类型与监听者不符时抛出异常
    /// </summary>
    public static void Broadcast<T>(EventType eventType, T arg)
    {
        // If a listener throws, the listeners after it in the invocation list do not run.
        if (eventTable.TryGetValue(eventType, out Delegate d))
        {
            ((CallBack<T>)d)(arg);
        }
    }

    public static void Broadcast<T, X>(EventType eventType, T arg1, X arg2)
    {
        if (eventTable.TryGetValue(eventType, out Delegate d))
        {
            ((CallBack<T, X>)d)(arg1, arg2);
        }
    }
}
