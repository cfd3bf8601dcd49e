/*
 * Drives one gem socket of an equipment view and the GemInfo it reports when clicked. The
 * constructor takes a 1-based index and finds the icon, quality frame, empty box and lock nodes.
 * Init reads the equipment's extend JSON, finds the gem whose pos equals index - 1, reads
 * max_hole, and shows the slot as filled, empty or locked. Clicks call ClickItem, which the owner
 * has to assign.
 */
using LitJson;
using System;
using UnityEngine;
/// <summary>
/// 装备宝石控件
/// </summary>
public class UiEquipGemItem
{
    /// <summary>
    /// Receives the equipment and this slot's gem on click. When it is unset, a click only logs.
    /// </summary>
    public Action<proto.new_message.EquipmentInfo, GemInfo> ClickItem;

    readonly Transform _lock;
    readonly UISprite _icon;
    readonly UISprite _qua;
    readonly Transform _box;
    /// <summary>
    /// 1-based slot number. GemInfo.Pos and the JSON pos field use index - 1.
    /// </summary>
    readonly int _index;
    private proto.new_message.EquipmentInfo _info;
    readonly GemInfo _gemInfo;
    /// <summary>
    /// Hole count read from max_hole. It stays 0 when the key is absent, which locks every slot.
    /// </summary>
    private int _maxHole = 0;
    public UiEquipGemItem(Transform trans,int index)
    {
        _index = index;
        // E.g. index 1 gives pos 0.
        _gemInfo = new GemInfo(index - 1);
        GameObjectFinder gf = new GameObjectFinder(trans);
         _icon = gf.GetElement<UISprite>("icon");
         _qua = gf.GetElement<UISprite>("icon/box");
         _box = gf.GetChild("Box");
         _lock = gf.GetChild("Icon_Jewel");
         AddEventListener();
    }


    public void Dispose()
    {
        RemoveEventListener();
    }

    private void AddEventListener()
    {

    }

    private void RemoveEventListener()
    {

    }

    private void ClickIcon()
    {
        if (ClickItem != null)
        {
            ClickItem(_info, _gemInfo);
        }
        else
        {
            Log.ETag("gem", "please set ClickItem");
        }
    }

    public bool Init(proto.new_message.EquipmentInfo info)
    {
        // Resets state so a reused slot does not keep an earlier gem or hole count. Setting GemId
        // to 0 also resets Type.
        _gemInfo.GemId = 0;
        _maxHole = 0;
        _info = info;
        bool flag = false;
        if(info == null)
        {
            Log.ETag("equip", "info is null");
        }
        else if (string.IsNullOrEmpty(info.extend))
        {
            Log.ETag("equip", "info extend is null");
        }
        else
        {
            // Expects an object with an optional gem_info array of {pos, gem_id} entries and an
            // optional max_hole.
            JsonData data = LitJson.JsonMapper.ToObject(info.extend);
            if (data.Contains("gem_info"))
            {
                JsonData gemsArr = data["gem_info"];
                for (int i = 0, len = gemsArr.Count; i < len; i++)
                {
                    JsonData gemInfo = gemsArr[i];
                    // Compares pos as strings: slot 2 matches "pos": 1. The first match wins.
                    if (gemInfo.Contains("pos") && gemInfo["pos"].ToString() == (_index - 1) + "")
                    {
                        _gemInfo.GemId = int.Parse(gemInfo["gem_id"].ToString());
                        break;
                    }
                }
            }
            if (data.Contains("max_hole"))
            {
                _maxHole = int.Parse(data["max_hole"].ToString());
            }
            // E.g. with max_hole 2, slots 1 and 2 are open and slot 3 is locked.
            if (_maxHole >= _index)
            {
                if (_gemInfo != null && _gemInfo.GemId > 0)
                {
                    _icon.spriteName = ConfigMgr.Instance.getValue(_gemInfo.GemId, "icon", "item_gem");
                    _qua.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(_gemInfo.GemId, "quality", "item_gem"));
                    _box.SetActive(false);
                }
                else
                {
                    _icon.spriteName = string.Empty;
                    _qua.spriteName = string.Empty;
                    _box.SetActive(true);
                }
                // Only one of the icon or the lock carries the click handler at a time.
                UIEventListener.Get(_icon).onClick = ClickIcon;
                UIEventListener.Get(_lock).onClick = null;
                _lock.SetActive(false);
            }
            else
            {
                UIEventListener.Get(_icon).onClick = null;
                UIEventListener.Get(_lock).onClick = ClickIcon;
                _box.SetActive(true);
                _lock.SetActive(true);
            }
            // Returns true whenever the JSON was read, whatever state the slot ends in.
            flag = true;
        }
        return flag;
    }
}

/// <summary>
/// Gem held in one socket. Pos is fixed at construction. Setting GemId to a new positive id reloads
/// Type from the item_gem type column, and setting it to 0 or less resets Type to 0. Setting the
/// same id again does nothing.
/// </summary>
public class GemInfo
{
    private int _gemId;
    public GemInfo(int pos)
    {
        Pos = pos;
        GemId = 0;
    }
    public int Pos { get; private set; }
    public int Type { get; private set; }
    public int GemId
    {
        get
        {
            return _gemId;
        }
        set
        {
            SetGemId(value);
        }
    }

    private void SetGemId(int gemId)
    {
        if (_gemId != gemId)
        {
            _gemId = gemId;
            if (_gemId > 0)
            {
                var dic = ConfigMgr.Instance.getLine(_gemId, "item_gem");
                if (dic != null)
                {
                    Type = int.Parse(dic["type"]);
                }
            }
            else
            {
                Type = 0;
            }
        }
    }
}
