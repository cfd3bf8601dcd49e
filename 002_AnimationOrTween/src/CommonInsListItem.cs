/// <summary>
/// Base list item that stores the data given to Parse and, on Init, binds a finder to the given
/// transform, creating it once and rebinding it on later calls, and creates the event helper once.
/// Dispose returns true and the listener hooks are empty.
/// </summary>
public abstract class CommonInsListItem<T> : ICsInsListItem<T>
{
    protected T Data;

    protected GameObjectFinder Finder { get; private set; }

    protected GameObjectEvent Event { get; private set; }

    protected CommonInsListItem()
    {
    }

    public virtual bool Init(UnityEngine.Transform trans)
    {
        if (Finder == null)
        {
            Finder = new GameObjectFinder(trans);
        }
        else
        {
            Finder.SetTrans(trans);
        }

        if (Event == null)
        {
            Event = new GameObjectEvent();
        }

        return true;
    }


    public virtual bool Parse(T data)
    {
        Data = data;
        return true;
    }

    public virtual bool Dispose()
    {
        return true;
    }

    public virtual void AddEventListener()
    {
    }

    public virtual void RemoveEventListener()
    {
        
    }
}
