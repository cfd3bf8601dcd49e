/*
 * Plain C# UI controller bound to a Transform through a JalleMexObject, a GameObjectFinder and a
 * GameObjectEvent. Init runs DoInit and then AddEventListener. When the JalleMexObject invokes its
 * AfterDestroy callback, RemoveEventListener and then Dispose run.
 */
using UnityEngine;

public abstract class UiMonoClass
{
    private JalleMexObject _obj;
    protected GameObjectFinder Finder;
    protected GameObjectEvent Event;

    protected UiMonoClass(Transform trans)
    {
        _obj = new JalleMexObject(trans) { AfterDestroy = OnDestroy };
        Finder = new GameObjectFinder(trans);
        Event = new GameObjectEvent();
    }

    public bool Init()
    {
        DoInit();
        AddEventListener();
        return true;
    }

    protected virtual void DoInit()
    {
    }
    protected virtual void Dispose()
    {
    }
    protected virtual void AddEventListener()
    {
    }
    protected virtual void RemoveEventListener()
    {
    }
   

    private void OnDestroy(JalleMexObject obj)
    {
        RemoveEventListener();
        Dispose();
    }
}
