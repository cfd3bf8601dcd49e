/*
 * Turns a Unity object's destruction into a plain C# callback. The wrapper finds or adds a nested
 * MonoBehaviour on the game object, whose OnDestroy relays to this wrapper, which then invokes its
 * own AfterDestroy with itself. A null or destroyed object passed to the constructor leaves Go and
 * Trans null and hooks nothing.
 */
using System;

public class JalleMexObject
{
    public Action<JalleMexObject> AfterDestroy;

    private readonly UnityEngine.Transform _trans;

    private readonly UnityEngine.GameObject _go;

    private GameObjectWrap _wrap;
    

    public JalleMexObject(UnityEngine.Transform trans)
    {
        if (trans)
        {
            _trans = trans;
            _go = trans.gameObject;
            this.AddWrap();
        }
    }

    public JalleMexObject(UnityEngine.GameObject go)
    {
        if (go)
        {
            _trans = go.transform;
            _go = go;
            AddWrap();
        }
    }

    public UnityEngine.GameObject Go
    {
        get { return _go; }
    }
    public UnityEngine.Transform Trans
    {
        get { return _trans; }
    }

    private void AddWrap()
    {
        if (_go)
        {
            _wrap = _go.GetComponent<GameObjectWrap>();
            if (_wrap == null)
            {
                _wrap = _go.AddComponent<GameObjectWrap>();
            }
            if (_wrap)
            {
                // The handler is assigned rather than added, so only the latest wrapper on that
                // game object is notified.
                _wrap.AfterDestroy = OnDestroy;
            }
        }
    }

    private void OnDestroy(GameObjectWrap go)
    {
        if (AfterDestroy != null)
        {
            AfterDestroy(this);
        }
    }

    protected class GameObjectWrap : UnityEngine.MonoBehaviour
    {
        public Action<GameObjectWrap> AfterDestroy;

        protected void Awake()
        {
        }

        protected void OnDestroy()
        {
            TriggerAfterDestroy();
        }

        private void TriggerAfterDestroy()
        {
            if (AfterDestroy != null)
            {
                AfterDestroy(this);
            }
        }
    }
}
