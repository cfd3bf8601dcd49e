/*
 * Lists the activity entries of one GameActSubType, and each row's GameActListItem builds its own
 * view. CreateItem also keeps each entry in _items. When a GAMEACT_LIST_ITEM_UPDATED event for
 * this subtype names a kept id, that entry is replaced, DataMgr is told whether any entry now has
 * Status 2, and a red point update event follows. Dispose removes the listener that the
 * constructor added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameActList : CsInsList<GameActListItem>
{
    public class Item : CommonInsListItem<GameActListItem>
    {
        public override bool Init(Transform trans)
        {
            base.Init(trans);

            Data.Init(trans);

            return true;
        }
    }
    private readonly List<GameActListItem> _items = new List<GameActListItem>();
    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;
    private readonly GameActSubType _type;
    
    public GameActList(GameActSubType type, Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        _type = type;
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
        EventMgr.Instance.AddEventListener<GameActListItem>(EventId.GAMEACT_LIST_ITEM_UPDATED, OnGameActReardItemUpdate);
    }

    protected override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<GameActListItem>(EventId.GAMEACT_LIST_ITEM_UPDATED, OnGameActReardItemUpdate);
    }

    private void OnGameActReardItemUpdate(CoreEvent<GameActListItem> arg)
    {
        if (arg.Data.Type != _type)
        {
            return;
        }

        // Updates for ids this list never created are ignored, so only rows built through
        // CreateItem count.
        var idx = _items.FindIndex(item => item.Id == arg.Data.Id);
        if (idx > -1)
        {
            _items[idx] = arg.Data;

            // Example: statuses 1, 2, 1 report true to DataMgr; statuses all 1 report false.
            var exist = _items.FindIndex(item => item.Status == 2) > -1;
            if (_items.Count > 0)
            {
                DataMgr.Instance.UpdateActs(_type, exist);
                EventMgr.Instance.DispatchEvent(new CoreEvent<GameActSubType>(EventId.GAMEACT_REDPOINT_NODE_UPDATE, _type));
            }
        }
    }

    protected override ICsInsListItem<GameActListItem> CreateItem(GameActListItem data)
    {
        _items.Add(data);
        return new Item();
    }

    protected override void Repos()
    {
        GameMgr.Instance.Enqueue(null, 0);
        GameMgr.Instance.Enqueue(delegate
        {
            if (_grid)
            {
                _grid.Reposition();
            }
            if (_scroll)
            {
                _scroll.ResetPosition();
            }
        });
    }
}
