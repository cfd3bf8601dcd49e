/*
 * Drives one equipment slot on the hero screen: it shows the worn item's icon and quality frame,
 * an add marker, a lock, and a red spot when the owned list for the slot's type has changed since
 * the player last opened it. Slot state comes in from ShowAvataEquip with server data and from
 * UpdateEquipData on equip changes, both filling the inherited property dictionaries. A tip string
 * set by SetTipsLeft or SetTipsRight hides the add marker and replaces the click action with a
 * notice. Without a tip, a click opens the change-equipment page with this slot and then stores
 * the list hash, which turns the spot off.
 */
using System.Collections.Generic;

public class EquipItem : EquipItemBase
{
    private readonly UISprite _mIcon;
    private readonly UISprite _mSide;
    private readonly UISprite _onPress;
    private readonly UISprite _mAddTo;
    private readonly UISprite _mSpot;
    private readonly UnityEngine.Transform _mLock;
    /// <summary>
    /// 1 while an item is worn in this slot and 0 when it is empty; ShowAddTo shows the add marker
    /// only at 0.
    /// </summary>
    public int IsEquipInAvata;
    public proto.new_message.EquipPos Pos;
    public HeroMgr.ItemEquipmentType type;

    /// <summary>
    /// A non-empty tip marks the slot as locked, and a click shows this text instead of opening the
    /// change page.
    /// </summary>
    private string _tips = string.Empty;

    public EquipItem(UnityEngine.Transform trans) : base(trans)
    {
        _mAddTo = GetElement<UISprite>("AddTo");
        _mSpot = GetElement<UISprite>("spot");
        _mIcon = GetElement<UISprite>("Icon");
        _mSide = GetElement<UISprite>("IconSide");
        _onPress = GetElement<UISprite>("OnPress");

        _mLock = GetChild("IconLock");

        // Assigning onClick replaces any earlier handler, so a Clone built on the same transform
        // takes over the clicks.
        UIEventListener.Get(trans).onClick = ClickEquip;
    }

    /// <summary>
    /// Sums the strings' hash codes, so order does not matter: ["a","b"] and ["b","a"] give the
    /// same value; the sum wraps on overflow, and null or empty gives 0.
    /// </summary>
    private int CalcuHashCode(List<string> list)
    {
        if (list == null || list.Count == 0)
        {
            return 0;
        }
        int hashCode = 0;
        for(int i=0;i<list.Count;i++)
        {
            hashCode += list[i].GetHashCode();
        }

        return hashCode;
    }

    public void HideSpot()
    {
        _mSpot.gameObject.SetActive(false);

        // An empty list stores nothing, so the previously stored hash stays.
        var ownMap = ItemMgr.Instance.GetEquipListByEuipType((int)type);
        var count = ownMap.Count;
        if (count > 0)
        {
            var hashCode = CalcuHashCode(ownMap);
            UnityEngine.PlayerPrefs.SetInt($"localHashCode_{type}", hashCode);
        }
    }

    public void ShowSpot(int itemId)
    {
        var ownMap = ItemMgr.Instance.GetEquipListByEuipType((int)type);
        var count = ownMap.Count;
        if (count > 0)
        {
            var hashCode = CalcuHashCode(ownMap);
            // PlayerPrefs.GetInt returns 0 for a missing key, so before any HideSpot the spot
            // shows for a non-empty list unless its hashes happen to sum to 0.
            int localHashCode = UnityEngine.PlayerPrefs.GetInt($"localHashCode_{type}");
            _mSpot.gameObject.SetActive(localHashCode != hashCode);
        }
        else
        {
            _mSpot.gameObject.SetActive(false);
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public void UpdateEquipData(EquipChangeData data)
    {
        // Changes for any other slot are ignored.
        if (data.Pos != (int)Pos)
        {
            return;
        }

        // Clearing here means the Off and missing-equip branches leave no stale stats;
        // RechangeProData also clears on its own.
        EquipMainProperty.Clear();
        EquipSubProperty.Clear();
        EquipRefineProperty.Clear();
        EquipGemProperty.Clear();

        switch (data.State)
        {
            case EquipState.On:
                if (ForgeDataMgr.Instance.HasEquip(data.equipId))
                {
                    var info = ForgeDataMgr.Instance.GetEquip(data.equipId);
                    RechangeProData(info);
                    EquipItemId = (int)info.item_id;
                }
                else//只有数据服务器出现错误时才会出现
                {
                    Log.E("ForgeDataMgr.Instance.EquipmentInfos 中不包含:{0}", data.equipId);
                }
                // The instance id is set even when the item is unknown, while EquipItemId then
                // keeps its previous value.
                EquipItemInstId = data.equipId;
                IsEquipInAvata = 1;
                break;
            case EquipState.Off:
                EquipItemId = 0;
                EquipItemInstId = 0;
                IsEquipInAvata = 0;
                break;
        }
    }

    void ClickEquip()
    {
        if (!string.IsNullOrEmpty(_tips))
        {
            UIMgr.Instance.AddMainUINotify(_tips, false);
            return;
        }
        UIMgr.Instance.OpenWithObj(EUIPage.Ui_ChangeHeroEquip, this);
        // Runs after opening so the current hash is stored, keeping the spot off until the owned
        // list changes.
        HideSpot();
    }

    /// <summary>
    /// Marks the slot empty and hides icon, press and spot; the ids and property dictionaries are
    /// left as they are.
    /// </summary>
    public void Reset(string spriteName)
    {
        //reset之后重新显示
        _mIcon.gameObject.SetActive(false);
        _onPress.gameObject.SetActive(false);
        _mSpot.gameObject.SetActive(false);

        IsEquipInAvata = 0;

        _mSide.spriteName = spriteName;
    }

    public void Lock(bool lck)
    {
        if (_mLock.gameObject.activeSelf != lck)
        {
            _mLock.gameObject.SetActive(lck);
        }
    }

    void SetTips(string tips)
    {
        this._tips = tips;
    }

    public void SetTipsLeft()
    {
        // Sets the tip only below the level limit; nothing in this class clears a tip once set.
        if (DataMgr.Instance.UserData.Level < DataMgr.Instance.EquipLeftLimit)
        {
            SetTips(string.Format(I18N.T("equip_info_2"), DataMgr.Instance.EquipLeftLimit));
        }
    }

    public void SetTipsRight()
    {
        List<CityBuildInfo> buildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).GUID, BuildingType.btype_core);

        // Starts at 0, so a castle with no core building counts as level 0 and gets the tip for
        // any positive limit.
        int level = 0;
        for (int i=0,length=buildList.Count;i<length;i++)
        {
            if (buildList[i].BuildLv > level)
            {
                level = buildList[i].BuildLv;
            }
        }
        Log.D("当前市政厅等级{0}",level);
        if (level < DataMgr.Instance.EquipRightLimit)
        {
            SetTips(string.Format(I18N.T("equip_info_3"),DataMgr.Instance.EquipRightLimit));
        }
    }

    public void ShowAddTo()
    {
        var rejectList = ItemMgr.Instance.RejectDressEquip(false);
        bool hasEquip = ItemMgr.Instance.IsHasEquipByEuipType(this, rejectList);
        Log.V("equip", "hasEquip {0} IsEquipInAvata {1} _tips {2}", hasEquip, IsEquipInAvata, _tips);
        // The marker needs all three: an item reported by IsHasEquipByEuipType, an empty slot and
        // no tip.
        _mAddTo.gameObject.SetActive(hasEquip && IsEquipInAvata == 0 && string.IsNullOrEmpty(_tips));
    }

    /// <summary>
    /// Sets the frame by quality and the icon by item id, copies ids and properties, then hides the
    /// add marker and re-checks the spot.
    /// </summary>
    public void ShowAvataEquip(proto.new_message.EquipData data)
    {
        _mSide.spriteName = GetQualityBG((int)data.equip.quality);
        _mIcon.gameObject.SetActive(true);
        _mIcon.spriteName = ItemMgr.Instance.GetEquipmentIcon((int)data.equip.item_id);
        EquipItemInstId = (int)data.equip.ins_id;
        EquipItemId = (int)data.equip.item_id;
        RechangeProData(data.equip);
        IsEquipInAvata = 1;
        _mAddTo.gameObject.SetActive(false);
        ShowSpot((int)data.equip.item_id);
    }
    
    string GetQualityBG(int quality)
    {
        return Utils.GetEquipQ(quality);
    }

    public void RechangeGemProData(List<proto.new_message.EquipProperty> gemProperty)
    {
        this.EquipGemProperty.Clear();
        if (gemProperty.Count > 0)
        {
            foreach (var item in gemProperty)
            {
                var key = item.propertytype;
                var value = item.value;
                // A repeated property type overwrites the earlier value.
                EquipGemProperty[key] = value;
            }
        }
    }
    /// <summary>
    /// The clone shares this transform and the same main, sub and refine dictionary objects, so
    /// edits through either show in both; its gem dictionary is its own new one.
    /// </summary>
    public EquipItem Clone()
    {
        var newObj = new EquipItem(Trans);
        newObj._tips = _tips;
        newObj.IsEquipInAvata = IsEquipInAvata;
        newObj.EquipItemInstId = EquipItemInstId;
        newObj.EquipItemId = EquipItemId;
        newObj.Pos = Pos;
        newObj.type = type;
        newObj.EquipMainProperty = EquipMainProperty;
        newObj.EquipSubProperty = EquipSubProperty;
        newObj.EquipRefineProperty = EquipRefineProperty;
        return newObj;
    }
}
