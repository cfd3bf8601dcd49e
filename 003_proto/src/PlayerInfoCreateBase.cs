/*
 * Builds a tabbed player-info list from rows grouped by an integer type. Create clones one tab per
 * key and asks the subclass for that tab's grid and title label. It then clones one info row per
 * entry into the grid and wraps each row in a PlayerInfoItem. The items are kept in a shared list
 * so the next Create or Dispose disposes them first. The caller's setTabObj places each tab and
 * returns the running bottom height, which is passed along through the ref argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class PlayerInfoCreateBase
{
    /// <summary>
    /// Maps each tab type to its rows; each row is a string-keyed record, and the first row's
    /// key_type_name value is the translation key for the tab title.
    /// </summary>
    protected Dictionary<int, List<Dictionary<string, string>>> Data;
    private readonly int _userid;

    protected PlayerInfoCreateBase(Dictionary<int, List<Dictionary<string, string>>> data, int userid)
    {
        Data = data;
        _userid = userid;
    }

    private readonly List<PlayerInfoItem> _items = new List<PlayerInfoItem>();

    private void ClearItems()
    {
        if (_items.Count > 0)
        {
            // Disposes from the last item back to the first, then empties the list so a second
            // call finds nothing left to dispose.
            for (int i = _items.Count - 1; i >= 0; --i)
                _items[i].Dispose();
            _items.Clear();
        }
    }

    public void Dispose()
    {
        ClearItems();
    }

    public bool Create(Transform tabItem, Transform infoItem, Func<Transform, int, int> setTabObj, ref int botHeight)
    {
        bool ret = false;
        // Old rows are cleared before the null check, so a Create with null Data still removes
        // what was shown and returns false.
        ClearItems();
        if (Data == null)
            return false;

        foreach (var type in Data.Keys)
        {
            Transform t = tabItem.InstantiateObj();
            if (t == null)
            {
                Log.ETag("ui", "_tabItem ins fail");
                continue;
            }

            Transform grid = GetGrid(t);

            // A tab without a grid is skipped after its clone is made: no rows go into it and
            // setTabObj is not called for it.
            if (grid == null) 
                continue;

            var dict = Data[type];
            if (dict.Count>0)
            {
                UILabel typeName = GetTitle(t);
                if (typeName)
                {
                    typeName.text = I18N.T(dict[0]["key_type_name"]);
                }
            }

            for (int i = 0, imax = dict.Count; i < imax; ++i)
            {
                var item = dict[i];
                Transform t2 = infoItem.InstantiateObj();
                t2.SetGridChild(grid, true);
                var first = new PlayerInfoItem(t2, item, _userid);
                _items.Add(first);
            }

            // The height is threaded from tab to tab, e.g. starting at 0, the first call gets 0
            // and might return 120, which the second call then receives.
            botHeight = setTabObj.Invoke(t, botHeight);
        }
        // Returns true whenever Data is non-null, even if every tab was skipped.
        ret = true;
        return ret;
    }

    protected abstract Transform GetGrid(Transform trans);
    protected abstract UILabel GetTitle(Transform trans);
}

public class PlayerInfoCreate : PlayerInfoCreateBase
{
    private GameObjectFinder _finder;

    public PlayerInfoCreate(Dictionary<int, List<Dictionary<string, string>>> data, int userid)
        : base(data,userid)
    {

    }

    protected override Transform GetGrid(Transform trans)
    {
        // One finder is created on first use and re-pointed at each new tab afterwards; GetGrid
        // and GetTitle share it.
        if (_finder == null)
            _finder = new GameObjectFinder(trans);
        else
            _finder.SetTrans(trans);

        return _finder.GetChild("Grid");
    }

    protected override UILabel GetTitle(Transform trans)
    {
        if (_finder == null)
            _finder = new GameObjectFinder(trans);
        else
            _finder.SetTrans(trans);

        return _finder.GetElement<UILabel>("Title_War/Label");
    }
}

public class PlayerAttributeData
{
    public PlayerAttributeData(int userId, Dictionary<int, proto.new_message.attr_info> atts)
    {
        Attributes = atts;
        UserId = userId;
    }

    public int UserId { get; private set; }
    public Dictionary<int, proto.new_message.attr_info> Attributes { get; private set; }
}
