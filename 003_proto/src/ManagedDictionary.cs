/*
 * Keeps a dictionary together with a list of its keys in the order they were first added, so
 * callers can walk Keys in that order; missing keys give default(V) instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 收件箱和发送箱的实际数据内容管理,仅作为缓存用,永远不要执行clear方法
/// </summary>
public class DicMailReadEnter : ManagedDictionary<string, UiEmailReadReterItem>
{

}

public class ManagedDictionary<U, V>
{
    protected readonly Dictionary<U, V> Dic;
    protected readonly List<U> _keys;
    /// <summary>
    /// Stores the given dictionary itself and copies its current keys once; later changes made
    /// directly to that dictionary do not reach the key list.
    /// </summary>
    public ManagedDictionary(Dictionary<U, V> dic)
    {
        Dic = dic;
        _keys = Dic.Keys.ToList();
    }
    public ManagedDictionary()
    {
        Dic = new Dictionary<U, V>();
        _keys = new List<U>();
    }

    public List<U> Keys
    {
        get { return _keys; }
    }

    /// <summary>
    /// Unlike the indexer, a missing key reaches action as default(V) without a log line.
    /// </summary>
    public void Invoke(U key, System.Action<V> action)
    {
        if (action == null)
        {
            return;
        }
        if (ContainsKey(key))
        {
            action(Dic[key]);
        }
        else
        {
            action(default(V));
        }
    }

    public V this[U u]
    {
        get
        {
            if (ContainsKey(u))
            {
                return Dic[u];
            }
            Log.ETag(this.GetType().Name, "不包含:{0}", u);
            return default(V);
        }
    }
    public bool ContainsKey(U u)
    {
        return Dic.ContainsKey(u);
    }


    /// <summary>
    /// Re-adding an existing key replaces its value but leaves the key at its first position in
    /// Keys.
    /// </summary>
    public void Add(U key, V value)
    {
        if (!_keys.Contains(key))
        {
            _keys.Add(key);
        }
        Dic[key] = value;
    }
    public void Remove(U key)
    {
        if (ContainsKey(key))
        {
            Dic.Remove(key);
            if (_keys.Contains(key))
            {
                _keys.Remove(key);
            }
        }
    }
    public int Count
    {
        get { return Dic.Count; }
    }

    public void Clear()
    {
        Dic.Clear();
        Keys.Clear();
    }
}
