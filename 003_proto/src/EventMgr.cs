/*
 * Routes events by integer id to listeners, holding one combined multicast delegate per id in a
 * dictionary. Adding combines a listener into the stored delegate. Removing strips one listener
 * and drops the id once none remain. Dispatch casts the stored delegate back to the payload's
 * listener type and invokes it.
 */
using System;
using System.Collections.Generic;

public partial class EventMgr
{
    

    // 事件监听器  
    public delegate void CoreEventDelegate<T>(CoreEvent<T> e);

    private static EventMgr m_Instance = null;

    public static EventMgr Instance
    {
        get{
            if (m_Instance == null)
            {
                m_Instance = new EventMgr();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// All listeners on one id must use the same T. Delegate.Combine throws when delegate types
    /// differ, and a dispatch with another T gets a null cast and only logs.
    /// </summary>
    readonly private Dictionary<int, Delegate> _delegates = new Dictionary<int, Delegate>();

    public void AddEventListener<T>(int type, CoreEventDelegate<T> listener)
    {
        Delegate d;
        if (_delegates.TryGetValue(type, out d))
        {
            _delegates[type] = Delegate.Combine(d, listener);
        }
        else
        {
            _delegates[type] = listener;
        }
    }

    public bool HasEvent(int type)
    {
        return _delegates.ContainsKey(type);
    }

    public void RemoveEventListener<T>(int type, CoreEventDelegate<T> listener)
    {
        Delegate d;
        if (_delegates.TryGetValue(type, out d))
        {
            var currentDel = Delegate.Remove(d, listener);
            if (currentDel == null)
            {
                _delegates.Remove(type);
            }
            else
            {
                _delegates[type] = currentDel;
            }
        }
    }

    public void DispatchEvent<T>(CoreEvent<T> e)
    {
        if (e == null)
        {
            throw new ArgumentNullException("e");
        }
        Delegate d;
        if (_delegates.TryGetValue(e.EventType, out d))
        {
            var callback = d as CoreEventDelegate<T>;
            
            if (callback != null)
                callback(e);
            else
                Log.ETag("evt", "the evt {0} callback is null", e.EventType);
        }
    }

    /// <summary>
    /// Swaps in a fresh, empty manager; code still holding the previous Instance keeps its old
    /// listeners.
    /// </summary>
    public void ResetData()
    {
        m_Instance = null;
        m_Instance = new EventMgr();
    }


}
