/*
 * Builds a UI list by cloning one template transform per accepted data entry under a root, and
 * pairing each clone with an item from the subclass's CreateItem. Init drops the old items and
 * children, then adds listeners, parses and binds each clone, keeping only items whose Parse and
 * Init both succeed. When the root's game object is destroyed, each kept item gets
 * RemoveEventListener and Dispose, then the list's own Dispose runs.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class CsInsList<T>
{
    protected readonly JalleMexObject ListRoot;
    private readonly Transform _item;

    protected abstract ICsInsListItem<T> CreateItem(T data);

    private readonly List<ICsInsListItem<T>> _items = new List<ICsInsListItem<T>>();

    protected CsInsList(Transform listRoot, Transform item)
    {
        // Hooking AfterDestroy ties item cleanup to the root's lifetime even if no caller tears
        // the list down.
        ListRoot = new JalleMexObject(listRoot) { AfterDestroy = OnDestroy };
        _item = item;
    }

    public List<ICsInsListItem<T>> Items
    {
        get { return _items; }
    }

    private void OnDestroy(JalleMexObject go)
    {
        ClearItems();
        Dispose();
    }

    protected virtual void Dispose()
    {
    }

    private void ClearItems()
    {
        if (_items == null || _items.Count == 0)
        {
            return;
        }
        for (int n = 0, count = _items.Count; n < count; ++n)
        {
            _items[n].RemoveEventListener();
                _items[n].Dispose();
            
        }
        _items.Clear();
    }

    private void AddItem(ICsInsListItem<T> item)
    {
        _items.Add(item);
    }

    protected virtual void Repos()
    {
        
    }

    public bool Init(List<T> list, System.Func<T, bool> filter = null)
    {
        if (ListRoot == null)
        {
            Log.ETag("plugin","CsInsList Init ListRoot is null");
            return false;
        }

        // Old items are cleared here as well as when the root is destroyed.
        ClearItems();
        // RemoveAllChild uses DestroyImmediate by default, so the old clones are gone before the
        // new ones are parented.
        ListRoot.Trans.RemoveAllChild();
        // 数量
        for (int n = 0, count = list.Count; n < count; ++n)
        {
            if (filter != null && !filter(list[n]))
            {
                continue;
            }
            // With no template, the first accepted entry ends the loop, so no items are built and
            // Init returns false.
            if (_item == null)
            {
                break;
            }
            var aType = Object.Instantiate(_item) as Transform;
            if (aType == null)
            {
                Log.ETag("assets", "item ins fail");
                continue;
            }


            aType.SetTransformParent(ListRoot.Trans);

            ICsInsListItem<T> element = CreateItem(list[n]);
            element.AddEventListener();
            if (element.Parse(list[n]))
            {
                if (!element.Init(aType))
                {
                    Log.ETag("plugin", "ins init fail {0}", list[n]);
                }
                else
                {
                    AddItem(element);
                }
            }
            else
            {
                Log.ETag("plugin","ins parse fail {0}",list[n]);
            }
        }

        Repos();
        // True only if at least one item passed both Parse and Init; for example, with 3 entries,
        // 1 filtered out and 1 failing Parse, the result is true with 1 item.
        bool ret = _items.Count > 0;
        return ret;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        if (ListRoot != null)
        {
            if (ListRoot.Trans)
            {
                ListRoot.Trans.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        if (ListRoot != null)
        {
            if (ListRoot.Trans)
            {
                ListRoot.Trans.gameObject.SetActive(true);
            }
        }
    }
}
