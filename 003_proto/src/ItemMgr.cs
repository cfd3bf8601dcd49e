/*
 * Keeps the client's copy of the player's items and the item views built from config tables.
 * Server replies decoded in RespPlayerItems go to UpdateBags, UpdateMaterials and UpdateGems,
 * which diff the new list against the stored dictionary through UpdateList and broadcast
 * NotifyAnyItemInfoChanged; for the backpack they also re-split the bag into per-category
 * dictionaries with DisposeBagData, while card lists are diffed separately. Use, buy, buy-and-use
 * and mystery-shop purchases are sent to the game server, and their replies refresh the bag views
 * and raise UI events. ItemMgrInst must run before GetItemObjList, because it loads the item card
 * template and groups item_bag rows by funtype; RechangeShopTableData filters shop rows by the
 * player's current level. Table helpers map an ItemType to its config table and to the columns
 * used for icon, name, quality and description lookups.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using proto;
using proto.new_message;
using Object = UnityEngine.Object;

public class ItemMgr : MonoBehaviour
{
	#region function type

    /// <summary>
    /// Values matched against the item_bag "funtype" column. JudgeUseCondition compares against
    /// funtype_res_energy to block such items when the hero energy store is full, and
    /// funtype_speedup also serves as the log tag in UseItem_Request.
    /// </summary>
    public const string funtype_res_energy = "res_7";
    // item bag新增道具类型，英雄经验类型
    // item bag新增道具类型，经验30w的英雄经验类型itemid:12010
    public const string funtype_res_heroExp = "res_8";

    // item使用，请求协议参数为参数extend
    public const string funtype_speedup = "speedup";

    // 所有有时间等待的效果都有第二个参数all=0，代表当前资源点，接入后再根据具体效果具体开发
    public const string funtype_build_speed = "build_speedup";
    public const string funtype_research_speed = "reasearch_speedup";
    public const string funtype_reserve_speed = "reserve_speed";
    public const string funtype_army_train_speed = "troop_speedup";
    public const string funtype_task_speed = "task_speedup";
    public const string funtype_trap_speed = "trap_speedup";
    public const string funtype_equip_speed = "equip_speedup";
    public const string funtype_recover_troop_speed = "recover_troop_speedup";

    // 收获资源，第二个参数白金城才有
    public const string funtype_collection_speed = "collection_speed";

    // 出征时间持续10分钟 
    public const string funtype_march_time = "march_time";

    // 直接召回出征队伍 
    public const string funtype_march_back = "march_back";

    // 增加vip经验的道具，effect第二个参数是增加的vip值
    public const string funtype_add_vipExp = "vip_point";

    // 增加vip时间的道具effect第二个参数是增加的时间秒
    public const string funtype_add_vipTimer = "vip_time";
	#endregion

    /// <summary>
    /// Parameterless callback type for op_Item_Handle, which Op_Item_event raises; this class calls
    /// Op_Item_event after a successful use in UseItem_Response and after a successful buy-and-use
    /// in buyitem_use_Response.
    /// </summary>
    public delegate void Op_ItemHandle();
    public static event Op_ItemHandle op_Item_Handle;

	/// <summary>
	/// Asset name of the item card template that GetItemRes requests from the "ui.ab" bundle;
	/// GetItemObjList clones the loaded object.
	/// </summary>
	private const string CommonItem = "ItemCommon";

    /// <summary>
    /// Returns the component recorded by Awake, so it is null until that Awake has run, and a later
    /// ItemMgr's Awake replaces the earlier one.
    /// </summary>
    public static ItemMgr Instance
    {
        get
        {
            return Inst;
        }
    }

    private static ItemMgr Inst;
    /// <summary>
    /// Reused result buffer for GetEquipListByEuipType: each call clears and refills the same list,
    /// so a caller that keeps the returned reference sees it change on the next call.
    /// </summary>
    private List<string> _list;

    public int CurrentUesItemID;
    public int CurrentItemCount;

    /// <summary>
    /// Collects equipment instance ids, as strings, whose item_equipment "type" equals equipType.
    /// It walks ForgeDataMgr's equipment through ForeachEquip, reads each entry's type by item_id,
    /// and skips entries with no type or with an id already added. The values are ins_id instance
    /// ids, not item ids, so two copies of one item with different instance ids appear as two
    /// entries.
    /// </summary>
    public List<string> GetEquipListByEuipType(int equipType)
    {
        if (_list == null)
        {
            _list = new List<string>();
        }
        else
        {
            _list.Clear();
        }
        ForgeDataMgr.Instance.ForeachEquip((int k,EquipmentInfo v) =>
            {
                    string key = v.ins_id + string.Empty;
                    int temp = (int)v.item_id;
                    string value = ConfigMgr.Instance.getValue(temp, "type", "item_equipment");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // int.Parse throws FormatException if the table holds a non-numeric type,
                        // which would abort the walk partway.
                        int type = int.Parse(value);
                        if (type == equipType && !_list.Contains(key))
                        {
                            _list.Add(key);
                        }
                    }
                    return true;
            });
        return _list;
    }

    /// <summary>
    /// Returns true when equip itself is found among ForgeDataMgr's equipment by instance id, or
    /// when some other owned equipment has the same type, an equip_level at or below the current
    /// hero's level, and an instance id absent from dressEquip. Returns false when ForgeDataMgr
    /// reports no equipment, and res stays false when equip is null. dressEquip has the shape
    /// RejectDressEquip returns: instance ids worn by heroes.
    /// </summary>
    public bool IsHasEquipByEuipType(EquipItem equip, List<int> dressEquip)
    {
        if (ForgeDataMgr.Instance.HasEquip())
        {
            // The level gate uses the current hero's level from HeroMgr, not the player's account
            // level that AttainItemLv uses.
            int level = HeroMgr.Instance.CurrentHeroInfo.heroLevel;
            bool res = false;
            ForgeDataMgr.Instance.ForeachEquip((int k, EquipmentInfo v) =>
            {
                if (equip == null)
                {
                    return false;
                }

                // A match on instance id counts even when the type or level test below would not
                // pass.
                if (equip.EquipItemInstId == v.ins_id)
                {
                    res = true;
                    return true;
                }
                uint temp = v.item_id;
                Dictionary<string, string> line = ConfigMgr.Instance.getLine(temp + string.Empty, "item_equipment");
                if (line != null)
                {
                    int type = int.Parse(line["type"]);
                    // Example: equip.type 2, a row with type 2 and equip_level 10, hero level 12,
                    // and an ins_id not in dressEquip gives true; with hero level 9 that row is
                    // passed over. The indexer throws if type or equip_level is missing, and
                    // int.Parse throws if either is not numeric.
                    if ((type == (int)equip.type) && (level >= int.Parse(line["equip_level"])) && !dressEquip.Contains((int)v.ins_id))
                    {
                        res = true;
                        return true;
                    }
                }
                return true;
            });
            return res;
        }
        return false;
    }

    /// <summary>
    /// Gathers instance ids of equipment in HeroMgr.EquipmentGroupInHeroBody, which is keyed by
    /// hero id. The current hero's slots are skipped unless containsSelf is true, so by default the
    /// result lists what other heroes wear. Slots whose equip is null add nothing.
    /// </summary>
    public List<int> RejectDressEquip(bool containsSelf = false)
    {
        List<int> res = new List<int>();
        // The keys are copied into a list so the loop can index them by position.
        List<int> dressEquipHero = new List<int>(HeroMgr.Instance.EquipmentGroupInHeroBody.Keys);
        for (int i = 0, max = dressEquipHero.Count; i < max; i++)
        {
            if (HeroMgr.Instance.CurrentHeroID == dressEquipHero[i] && !containsSelf)
            {
                continue;
            }
            List<EquipData> equips = HeroMgr.Instance.EquipmentGroupInHeroBody[dressEquipHero[i]];
            for (int j = 0, jmax = equips.Count; j < jmax; j++)
            {
                if (equips[j].equip != null)
                    res.Add((int)equips[j].equip.ins_id);
            }
        }
        return res;
    }

    /// <summary>
    /// Column names used in the item_bag table.
    /// </summary>
    public class BagTableFields
    {
        public const string key_name = "key_name";
        public const string rare = "rare";
        public const string key_description = "key_description";
        public const string useable = "useable";
        public const string showLv = "lv";
    }
    /// <summary>
    /// Same numbers as the first four ItemType members.
    /// </summary>
    public enum GetItemType
    {
        backpack = 1,
        material = 2,
        equipment = 3,
        gem = 4,
    };
    /// <summary>
    /// Starts loading the item card template via GetItemRes, then groups item_bag rows by funtype.
    /// GetItemObjList reads both _commonItem and BagTable_ItemGroupByFuntType, so this has to run
    /// before it.
    /// </summary>
    public void ItemMgrInst()
    {
        GetItemRes();
        DisPoseBagTableByFuntType();//根据ITEMID去读我们的ITEM_BAG表中的道具，和bp的是重合的，我们要截取出我们想要的那部分
    }
    /// <summary>
    /// 将商品表的道具分离出来
    /// </summary>
    public void RechangeShopTableData()
    {
        // Rebuilds the level-filtered copy of item_shop: a row is kept when the player's Level is
        // at or above its player_level, and DisposeShopData then splits the kept rows by category.
        // Example: at level 10, rows with player_level 5 and 12 leave only the first. The call has
        // to be repeated after a level-up for newly reached rows to appear.
        _rechangeItemShopTableData.Clear();
        var strs = ConfigMgr.Instance.get_All_key("item_shop");//将所有的ITEMSHOP中的ITEMID全部赋值到strs数组中
        for (int i = 0; i < strs.Count; i++)
        {
            int x = strs[i];
            Dictionary<string, string> temp = ConfigMgr.Instance.getLine(x, "item_shop");
            // Each item_shop row must hold a numeric player_level, or the indexer or int.Parse
            // throws and the rebuild stops half done.
            int player_level = int.Parse(temp["player_level"]);
            if (DataMgr.Instance.UserData.Level >= player_level)
            {
                _rechangeItemShopTableData.Add(x, temp);
            }
        }
        DisposeShopData();
    }

    public string GetEquipmentIcon(int equipmentId)
    {
        return ConfigMgr.Instance.getValue(equipmentId, "icon", "item_equipment");
    }
    /// <summary>
    /// 将_rechangeItemShopTableData中的数据分开类型
    /// </summary>
    public void DisposeShopData()
    {
        // Clears the six shop category dictionaries and refills them from
        // _rechangeItemShopTableData. The category comes from the shop row's "type", while the
        // value stored is the item_bag row, so names, icons and descriptions are later read from
        // item_bag. Rows with no item_bag entry are skipped, and a type outside bpItemTypeByUIShow
        // is logged and dropped. Add cannot meet a duplicate because the source keys are unique.
        _functionItemShop.Clear();
        _getResourcesItemShop.Clear();
        _speedUpItemShop.Clear();
        _warItemShop.Clear();
        _valuableBoxItemShop.Clear();
        _magicBoxItemShop.Clear();

        KeyValuePair<int, Dictionary<string, string>> kv;		
		Dictionary<int, Dictionary<string, string>>.Enumerator iter = _rechangeItemShopTableData.GetEnumerator();
        while(iter.MoveNext())
        {
            kv = iter.Current;
            int key = kv.Key;
            // item shop表里面的ID不一定和item bag 表里面的一致，item shop 表的出售价格不一定一致
            Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, "item_bag");
            if (line == null) {
                continue;
            }
            // int.Parse throws on a missing or non-numeric shop "type", leaving the categories
            // partly filled.
            int itemType = int.Parse(kv.Value["type"]);
            if (itemType == (int)bpItemTypeByUIShow.Function)
            {
                _functionItemShop.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.GetResources)
            {
                _getResourcesItemShop.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.SpeedUp)
            {
                _speedUpItemShop.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.War)
            {
                _warItemShop.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.valuableBox)
            {
                _valuableBoxItemShop.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.magicBox)
            {
                _magicBoxItemShop.Add(key, line);
            }
            else
            {
                Debug.LogError("ItemType=" + itemType);
            }
        }
    }

    /// <summary>
    /// 更新道具表里面data数据，按照功能类型分开，配合GetItemObjList方法用
    /// </summary>     
    public void DisPoseBagTableByFuntType()
    {
        // Groups every item_bag id by its funtype value into BagTable_ItemGroupByFuntType,
        // creating a list the first time a funtype is seen. Ids with an empty funtype are left
        // out. The ItemInfo objects carry only Item_Id; GetItemObjList reads held counts from
        // ItemGroupInBag instead. magic_box is rebuilt in the same pass, and both collections are
        // cleared first so repeated calls do not duplicate entries.
        BagTable_ItemGroupByFuntType.Clear();
        magic_box.Clear();
        var AllKeys = ConfigMgr.Instance.get_All_key("item_bag");//读出表中所有ID存在AllKeys中
        for (int i = 0, max = AllKeys.Count; i < max; i++)
        {
            int temp = AllKeys[i];
            ItemInfo item = new ItemInfo();
            item.Item_Id = (uint)temp;
            string item_funtype_key = ConfigMgr.Instance.getValue(temp, "funtype", "item_bag");
            if (!string.IsNullOrEmpty(item_funtype_key))
            {
                if (BagTable_ItemGroupByFuntType.ContainsKey(item_funtype_key))
                {
                    BagTable_ItemGroupByFuntType[item_funtype_key].Add(item);
                }
                else
                {
                    List<ItemInfo> tempItems = new List<ItemInfo>();
                    tempItems.Add(item);
                    BagTable_ItemGroupByFuntType.Add(item_funtype_key, tempItems);
                }

                // These ids also sit in the "magic_box" group; UseItem_Response checks this list
                // to decide whether to show its reward popup.
                if (item_funtype_key == "magic_box")
                {
                    magic_box.Add(temp);
                }
            }
        }
    }

    /// <summary>
    /// 将背包数据按功能类型分开
    /// </summary>
    public void DisposeBagData()
    {
        // Splits the items currently in ItemGroupInBag into the six bag category dictionaries by
        // the item_bag "type" column. The dictionaries are cleared before the emptiness check, so
        // an empty bag leaves every category empty. Ids missing from item_bag, or with a type
        // outside bpItemTypeByUIShow, are logged and skipped.
        _functionItemBag.Clear();
        _getResourcesItemBag.Clear();
        _speedUpItemBag.Clear();
        _warItemBag.Clear();
        _valuableBoxItemBag.Clear();
        _magicBoxItemBag.Clear();

        if (ItemGroupInBag.Count == 0)
        {
            Log.ETag("cfg", "ItemGroup No data!");
            return;
        }

        // Reorders ItemGroupInBag by ascending id before the walk, so each category dictionary is
        // filled in id order. That order rests on Dictionary enumerating in insertion order after
        // a Clear followed only by adds.
        SortLittleToBig(ItemGroupInBag);//将剧本数据从小到大的排序接口SortItemGroupInBag中


        KeyValuePair<int, ItemInfo> kv;
        Dictionary<int, ItemInfo>.Enumerator iter = ItemGroupInBag.GetEnumerator();
        while (iter.MoveNext())
        {
            kv = iter.Current;
            int key = kv.Key;
            Dictionary<string, string> line = ConfigMgr.Instance.getLine(key, "item_bag");
            if (line == null)
            {
                Log.ETag("cfg", "StrKey NoFind In Table" + key);
                continue;
            }
            // int.Parse throws on a missing or non-numeric "type", which stops the split partway
            // with some categories filled.
            int itemType = int.Parse(line["type"]);
            if (itemType == (int)bpItemTypeByUIShow.Function)
            {
                _functionItemBag.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.GetResources)
            {
                _getResourcesItemBag.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.SpeedUp)
            {
                _speedUpItemBag.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.War)
            {
                _warItemBag.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.valuableBox)
            {
                _valuableBoxItemBag.Add(key, line);
            }
            else if (itemType == (int)bpItemTypeByUIShow.magicBox)
            {
                _magicBoxItemBag.Add(key, line);
            }
            else
            {
                Log.ETag("cfg", "Unknown ItemType=" + itemType);
            }
        }
    }

    /// <summary>
    /// 道具排序
    /// </summary>
    public void SortLittleToBig(Dictionary<int, ItemInfo> ItemGroupInBag)
    {
        // Rewrites the given dictionary in ascending key order: entries are copied into the
        // SortedDictionary field, the dictionary is cleared, and the entries are added back from
        // the sorted copy. Example: keys 305, 12, 100 come back as 12, 100, 305. The parameter
        // shadows the ItemGroupInBag field; DisposeBagData passes that field, so the same object
        // is reordered in place, and SortItemGroupInBag keeps the copy until the next call.
        SortItemGroupInBag.Clear();

        KeyValuePair<int, ItemInfo> kv;
        Dictionary<int, ItemInfo>.Enumerator iter1 = ItemGroupInBag.GetEnumerator();
        while (iter1.MoveNext())
        {
            kv = iter1.Current;
            SortItemGroupInBag.Add(kv.Key, kv.Value);			
        }
       

        ItemGroupInBag.Clear();


        KeyValuePair<int, ItemInfo> hv;
        SortedDictionary<int, ItemInfo>.Enumerator iter2 = SortItemGroupInBag.GetEnumerator();
        while (iter2.MoveNext())
        {
            hv = iter2.Current;
            ItemGroupInBag.Add(hv.Key, hv.Value);
        }        
    }

    protected void Awake()
    {
        // Registers this component as the shared instance returned by Instance.
        Inst = this;
    }

    /// <summary>
    /// 是否已经到达获得道具时的等级
    /// </summary>     
    public bool AttainItemLv(int itemID)
    {
        // Compares the player's Level with the item's player_level in item_bag. The table indexers
        // throw if itemId or the column is missing, so callers must pass ids present in item_bag.
        int level = DataMgr.Instance.UserData.Level;
        int level1 = int.Parse(ConfigMgr.Instance.getTable("item_bag")[itemID.ToString()]["player_level"]);
        return level >= level1;
    }

    /// <summary>
    /// Returns false when item_shop has no player_level for the id, so an item with no shop row
    /// counts as not reachable; otherwise true when the player's Level is at or above it.
    /// </summary>
    private bool AttainItemShopLv(int itemId)
    {
        bool res = false;
        string val = ConfigMgr.Instance.getValue(itemId + string.Empty, "player_level", "item_shop", false);
        if (string.IsNullOrEmpty(val))
        {
            return res;
        }
        int userLevel = DataMgr.Instance.UserData.Level;
        int itemLv = int.Parse(val);
        res = userLevel >= itemLv;
        return res;
    }

    /// <summary>
    /// 请求道具列表数据
    /// </summary>     
    private bool IsRequestBP;

    /// <summary>
    /// Sends a list request for one ItemType, using the enum value as the type number. For backpack
    /// it first sets IsRequestBP, so UpdateBags treats the next backpack reply as a baseline and
    /// flags nothing in it as new. No reply callback is passed here; RespPlayerItems is the method
    /// in this class that decodes s2c_getplayeritem_response.
    /// </summary>
    public void ReqPlayerItems(ItemMgr.ItemType type)
    {
        if (type == ItemMgr.ItemType.backpack)
        {
            IsRequestBP = true;
        }
        var req = new c2s_getplayeritem_request
        {
            type = (uint)type
        };

        byte[] bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr(Cmd.eCmd_Get_PlayerItem_Request, bytes, null);
    }
    /// <summary>
    /// Makes dic mirror items and reports the difference. Keys in dic that no longer appear in
    /// items go to DeleteList and are removed; each incoming item replaces the stored object and
    /// goes to AddList if its id was absent, else to ChangeList whether or not its count changed.
    /// Example: dic {1, 2} and items {2, 3} give DeleteList [1], ChangeList [2], AddList [3]. For
    /// the backpack the category split is rebuilt before NotifyAnyItemInfoChanged is dispatched, so
    /// listeners read up-to-date category dictionaries.
    /// </summary>
    private void UpdateList(ref Dictionary<int, ItemInfo> dic, List<ItemInfo> items, ItemType type)
    {
        ItemInfoContext args = new ItemInfoContext();
        args.AddList = new List<ItemInfo>();
        args.DeleteList = new List<ItemInfo>();
        args.ChangeList = new List<ItemInfo>();
        args.Type = type;
        // The keys are copied first because removing from dic while enumerating its Keys would
        // throw.
        List<int> index = dic.Keys.ToList();
        for (int i = 0, max = index.Count; i < max; i++)
        {
            int key = index[i];
            // Linear search for each stored key, so the cost grows with the product of both sizes.
            int res = items.FindIndex(item => ((long)item.Item_Id) == key);
            if (res == -1)
            {
                args.DeleteList.Add(dic[key]);
                dic.Remove(key); //使用掉的，移除
            }
        }

        for (int i = 0; i < items.Count; i++)
        {
            int id = (int)items[i].Item_Id;
            if (!dic.ContainsKey(id))
            {
                // If items repeats an id, the first copy lands in AddList and later copies, now
                // present, go to ChangeList, with the last one stored.
                dic[id] = items[i];
                args.AddList.Add(items[i]);
            }                 
            else
            {
                dic[id] = items[i];  //更新数量
                args.ChangeList.Add(items[i]);
            }
        }
        // Only the backpack has category dictionaries to rebuild; materials and gems are stored as
        // they arrive.
        if (type == ItemType.backpack)
        {
            DisposeBagData();
        }
        EventMgr.Instance.DispatchEvent<ItemInfoContext>(new CoreEvent<ItemInfoContext>((int)Events.EventId.NotifyAnyItemInfoChanged, args));
    }

    // 更新仓库中道具列表信息
    private void UpdateMaterials(List<ItemInfo> materials)
    {
        UpdateList(ref MaterialGroupInWarehouse, materials, ItemType.material);
    }
    private void UpdateGems(List<ItemInfo> gems)
    {
        UpdateList(ref GemGroupInWarehouse, gems, ItemType.gem);
    }

    /// <summary>
    /// Decides which ids count as newly gained before the bag is updated. The first reply after a
    /// backpack request adds every id to the _logicItem baseline and clears IsRequestBP. Any other
    /// reply flags an id as new when it is not in the baseline, not already flagged and not yet in
    /// the bag; the flag count is saved to PlayerPrefs and the bag button badge event fires.
    /// UseItem_Response also requests the backpack, so the reply to that request takes the baseline
    /// branch.
    /// </summary>
    private void UpdateBags(List<proto.new_message.ItemInfo> items)
    {
        if (IsRequestBP)
        {
            for (int i = 0; i < items.Count; i++)
            {
                int id = (int)items[i].Item_Id;
                if (!_logicItem.Contains(id))
                {
                    _logicItem.Add(id);
                }
            }
            IsRequestBP = false;
        }
        else
        {
            for (int i = 0; i < items.Count; i++)
            {
                int id = (int)items[i].Item_Id;
                // This check must run before UpdateList, because UpdateList adds the incoming ids
                // to ItemGroupInBag and after that no id would look new.
                if (!_logicItem.Contains(id) && !NewGetItem.Contains(id) && !ItemGroupInBag.ContainsKey(id))
                {
                    NewGetItem.Add(id);
                    PlayerPrefs.SetInt("newGetItem", NewGetItem.Count);
                    EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>((int)Events.EventId.ButtonNewCount, EButton.BtnBag));
                }
            }
        }
        UpdateList(ref ItemGroupInBag, items, ItemType.backpack);
    }

    /// <summary>
    /// Decodes a player item list and routes it by the type echoed back. Equipment replies do not
    /// store items here; they only raise RaiseGetHeroEquipList. A type with no branch, such as
    /// debris or treasureMap, is logged. A nonzero error_code opens the server error dialog and
    /// leaves local data untouched.
    /// </summary>
    public void RespPlayerItems(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_getplayeritem_response>(msg);
        if (resp.error_code == 0)
        {
            if (resp.type == (int)ItemType.backpack)
            {
                UpdateBags(resp.ItemGroup);
            }
            else if (resp.type == (int)ItemType.material)
            {
                UpdateMaterials(resp.ItemGroup);
            }
            else if (resp.type == (int)ItemType.equipment)
            {
                EventSysteam.RaiseGetHeroEquipList();
            }
            else if (resp.type == (int)ItemType.gem)
            {
                UpdateGems(resp.ItemGroup);
            }
            else if (resp.type == (int)ItemType.card)  //bp95
            {
                // Cards are diffed here rather than through UpdateList: counts from the previous
                // CardItem are saved into CardsCount, CardItem is rebuilt from the reply, and
                // ItemCard fires for each card that is new or whose count differs. Example: old
                // {7: 3}, new {7: 4, 9: 1} fires for 7 and for 9; a card that vanished fires
                // nothing.
                CardsCount.Clear();

                foreach (var key in CardItem.Keys)
                {
                    CardsCount.Add(key, CardItem[key].Item_count);
                }
                CardItem.Clear();

                for (int i = 0; i < resp.ItemGroup.Count; i++)
                {
                    int tempKey = (int)resp.ItemGroup[i].Item_Id;
                    uint curCount = resp.ItemGroup[i].Item_count;
                    // Add throws if the reply lists the same card id twice.
                    CardItem.Add(tempKey, resp.ItemGroup[i]);
                    if (!CardsCount.ContainsKey(tempKey) || curCount != CardsCount[tempKey])
                    {
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>((int)Events.EventId.ItemCard, tempKey));
                    }
                }
            }
            else
            {
                Debug.LogError("No Find the type:" + resp.type);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    /// <summary>
    /// 使用道具sent to gs
    /// </summary>     
    //index：道具ID
    //usenum：使用数量
    public void UseItem_Request(int itemId, int usenum, string param = "{}")
    {
        // The energy gate is checked first; when it fails, the current bag count is re-broadcast
        // through RaiseNotifyItemUpdata so listeners can restore their display. Then the bag must
        // hold at least usenum of the item, or a dialog is shown and nothing is sent.
        if (!JudgeUseCondition(itemId))
        {
            EventSysteam.RaiseNotifyItemUpdata(itemId, GetHaveCountByItemID_Bag(itemId));
            return;
        }
        if (IsIn_Bag(itemId, usenum) == false)  //背包数量大于发来的服务器的数量  //数据是从发来服务器的数据
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), //--弹窗标题字符串   //使用道具时，背包数量要大于使用的时的数量才行。要不弹窗
                I18N.T("research_16"), //--弹窗正文字符串   //item数量不足
                string.Format(I18N.T("prompt_info_48"), //--弹窗按钮字符串   //道具不足！请先购买道具
                I18N.T("prompt_info_49"))); //--购买道具
            return;
        }

        // The expression event is raised before the request goes out, with 1 where
        // buyitem_use_Request passes 2. The request has no callback; UseItem_ResponseEx is the
        // decoder for its reply.
        EventSysteam.RaiseAdvanceSpeedExpression(itemId, 1);//向服务器发送使用道具的事件，不用服务器的反馈。发送事件，不等返回
        Log.I(funtype_speedup, "itemid {0} count {1} param {2}", itemId, usenum, param);
        var req = new c2s_useitem_request
        {
            item_id = (uint) itemId,
            usenum = (uint) usenum,
            param = param
        };
        byte[] bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr(Cmd.eCmd_Use_Item_Request, bytes, null);
    }

    private void ProcessUseItemSuc(s2c_useitem_response resp)
    {
        // Items whose item_bag effect is "7" bypass UseItem_Response and only dispatch
        // ItemUseSuccess, so no bag refresh, toast or op_Item_Handle follows for them.
        // GetAllCityDressItem lists ids with the same effect value.
        int itemId = (int) resp.item_id;
        string effect = ConfigMgr.Instance.getValue(itemId, "effect", "item_bag");
        if (effect == "7")
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>((int)Events.EventId.ItemUseSuccess, itemId));
            return;
        }
        UseItem_Response(resp);
    }

    private void ProcessUseItemFail(s2c_useitem_response resp)
    {
        // For effect "7" items the error dialog is shown here; other failures go to
        // UseItem_Response, whose failure branch also raises RaiseUseItemFailure before the
        // dialog.
        int itemId = (int)resp.item_id;
        string effect = ConfigMgr.Instance.getValue(itemId, "effect", "item_bag");
        if (effect == "7")
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
            return;
        }
        UseItem_Response(resp);
    }

    public void UseItem_ResponseEx(byte[] msg)
    {
        // Entry point for a raw use-item reply; it splits by error_code and hands the decoded
        // message to the success or failure path.
        var resp = Serialize.Gamelogic_Deserialize<s2c_useitem_response>(msg);
        if (resp.error_code == 0)
        {
            ProcessUseItemSuc(resp);
        }
        else
        {
            ProcessUseItemFail(resp);
        }
    }

    /// <summary>
    /// 使用道具from gs
    /// </summary>     
    public void UseItem_Response(s2c_useitem_response resp)  //被接受的道具先到背包
    {
        // On success the remaining count from the server is broadcast, and for items whose
        // item_bag type is 5 the backpack, card and equipment lists are requested again and the
        // reward text in resp.param is shown through the OpenBox event, unless the id is in
        // magic_box. Then a toast, per-id follow-ups, op_Item_Handle, the wait-event completion
        // and the relic popup run in that order. On failure RaiseUseItemFailure fires and the
        // server error dialog opens.
        if (resp.error_code == 0)  //表示接受协议正确，接受背包、装备、消息物品中的物品信息
        {
            EventSysteam.RaiseNotifyItemUpdata((int)resp.item_id, (int)resp.leftnum);
            if (IsShowResponsePanel((int)resp.item_id))
            {
                // This backpack request sets IsRequestBP, so the refreshed list becomes the
                // new-item baseline in UpdateBags.
                ReqPlayerItems(ItemMgr.ItemType.backpack);  //c2s_getplayeritem_request   服务器
                ReqPlayerItems(ItemMgr.ItemType.card);
                ReqPlayerItems(ItemMgr.ItemType.equipment);
                ////bp131
                if (magic_box.Contains((int)resp.item_id))
                {
                    Log.ETag("item", "打开的道具是法术宝箱！！！！！！！！！不应该从这里打开啊");
                }
                else
                {
                    // ParseItems throws if resp.param is not JSON or lacks the expected fields,
                    // and every step below would then be skipped.
                    List<ItemMgr.ItemStrByItemUse> reward = ParseItems(resp.param);  //resp.param 道具获得信息

                    EventMgr.Instance.DispatchEvent(new CoreEvent<List<ItemStrByItemUse>>((int)Events.EventId.OpenBox, reward));
                }
            }
            UIMgr.Instance.AddMainUINotify(I18N.T("item_info_9"), false);  //游戏界面使用道具成功！的字符串

            // This runs apart from the type-5 branch, so an item meeting both conditions sends two
            // equipment list requests.
            if (resp.item_id == 100002 || resp.item_id == 100003)
            {
                ReqPlayerItems(ItemMgr.ItemType.equipment);
            }

            if (resp.item_id == 12003)  //重命名道具成功
            {
                HeroMgr.Instance.Send_c2s_get_hero_request();
                EventSysteam.Raise_Hero_Rename();
            }
            Op_Item_event();

            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, Cmd.eCmd_GS2C_Item_Use_Response, (int)resp.item_id);//完成道具

            RelicsDataMgr.Instance.OpenHolyPop((int)resp.item_id, resp.param);
        }
        else
        {
            EventSysteam.RaiseUseItemFailure();
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    /// <summary>
    /// 购买道具表(道具购买请求)
    /// </summary>
    //					k3.—>  int costs_type      -- 使用什么资源购买物资, 1 表示使用 gold, 2 表示使用 diamond
    //					k1.—>  int item_id          --购买的道具数量
    //				    k2.—>  int item_count    --使用类型 1 代表直接购买，不使用     2 代表直接购买并使用
    public void BuyItem_Request(int costs_type, int item_id, int item_count, string extend = "{}")
    {
        // Stamps the request with m_order_number and increments it only after sending, so
        // consecutive buy and buy-and-use requests carry 10000, 10001 and so on from one shared
        // counter. BuyItem_Response is passed as the reply callback.
        byte[] bytes = null;
        var req = new c2s_buyitem_request
        {
            order_number = m_order_number,
            costs_type = (uint) costs_type,
            item_id = (uint) item_id,
            item_count = (uint)item_count,
            extend = extend
        };

        bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr(Cmd.eCmd_Buy_Item_Request, bytes, BuyItem_Response);
        ++m_order_number;
    }
    /// <summary>
    /// 购买神秘道具
    /// </summary>
    public void BuyMyStical_Request(int Id)
    {
        // Sends only the item id, with no order number, and passes BuyMyStical_Response as the
        // reply callback.
        var req = new c2s_buy_mshop_item_request
        {
            item_id=(uint)Id
        };

        byte[] bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr(Cmd.CMD_MShop_item_req, bytes, BuyMyStical_Response);
    }

    public void BuyMyStical_Response(byte[] msg)
    {
        // On success it re-splits the bag, shows the reward page with one entry of count 1, posts
        // the purchase toast and raises the item count, purchase, mystery-item exp and level, and
        // after-purchase events. The category split reads ItemGroupInBag as it stands; this method
        // does not change it. Failure is carried in error_id here rather than error_code.
        var resp = Serialize.Gamelogic_Deserialize<s2c_buy_mshop_item_response>(msg);
        if (resp.error_id == 0)
        {
            Log.E("收到购买神秘商店物品后的服务器反馈");
            DisposeBagData();
            List<RewardListItem> list = new List<RewardListItem>()
            {
                new RewardListItem() { RewardType=ItemMgr.RewardType.Item, ItemId=(int)resp.item_id,ItemCount=1}
            };
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Get_LiveNessBox, list);
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_24"), false);  //游戏界面购买完成！的字符串
            EventSysteam.RaiseNotifyItemUpdata((int)resp.item_id, GetHaveCountByItemID_Bag((int)resp.item_id));
            EventSysteam.RaiseNotifyItemUpdata2((int)resp.item_id, 1);
            EventSysteam.RaiseNotifyMycticalItemUpdata((int)resp.item_id, resp.exp, resp.level);
            EventSysteam.RaiseAfterMySctical(); //完成神秘商店购买后的事件广播
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// Values sent as the list request type and compared with resp.type in RespPlayerItems.
    /// GetItemLine maps backpack, material, equipment and gem to tables; other values get no row.
    /// </summary>
    public enum ItemType
    {
        backpack = 1,
        material = 2,
        equipment = 3,
        gem = 4,
        debris = 5,
        card = 6, //bp95
        treasureMap = 11, //藏宝图
        fragmentTreasureMap = 12 //碎片图
    };
    /// <summary>
    /// 将使用到的小类型分开。
    /// </summary>
    /// <param name="itemType"></param>
    /// <param name="openType"></param>
    /// <returns></returns>
    public Dictionary<int, Dictionary<string, string>> GetItems(UIItemMain_ItemType itemType, OpenItemType openType)
    {
        // Picks one category for the shop or the bag view. The live dictionaries are returned, not
        // copies, so their contents change whenever the split is rebuilt. A UIItemMain_ItemType
        // value not listed leaves res null, and the magic box categories cannot be reached through
        // this method.
        Dictionary<int, Dictionary<string, string>> res = null;

        switch (itemType)
        {
            case UIItemMain_ItemType.Func_Item:
                res = openType == OpenItemType.Shop ? _functionItemShop : _functionItemBag;
                break;
            case UIItemMain_ItemType.Resource_Item:
                res = openType == OpenItemType.Shop ? _getResourcesItemShop : _getResourcesItemBag;
                break;
            case UIItemMain_ItemType.Speed_Item:
                res = openType == OpenItemType.Shop ? _speedUpItemShop : _speedUpItemBag;
                break;
            case UIItemMain_ItemType.War_Item:
                res = openType == OpenItemType.Shop ? _warItemShop : _warItemBag;
                break;
            case UIItemMain_ItemType.Box_Item:
                res = openType == OpenItemType.Shop ? _valuableBoxItemShop : _valuableBoxItemBag;
                break;
        }
        return res;
    }

    public Dictionary<string, Dictionary<int, Dictionary<string, string>>> GetShopItems()
    {
        // Keys are UI button names and the values are the bag category dictionaries, not the shop
        // ones. A new outer dictionary is built per call, but the inner dictionaries are the live
        // ones.
        Dictionary<string, Dictionary<int, Dictionary<string, string>>> res = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();
        res["Btn_func"] = _functionItemBag;
        res["Btn_resource"] = _getResourcesItemBag;
        res["Btn_speedup"] = _speedUpItemBag;
        res["Btn_war"] = _warItemBag;
        res["Btn_box"] = _valuableBoxItemBag;
        return res;
    }

    public Dictionary<int, Dictionary<string, string>> GetItems(UIItemMain_ItemType itemType)
    {
        // Bag-only counterpart of the two-argument GetItems; unlisted types return null.
        Dictionary<int, Dictionary<string, string>> res = null;

        switch (itemType)
        {
            case UIItemMain_ItemType.Func_Item:
                res = _functionItemBag;
                break;
            case UIItemMain_ItemType.Resource_Item:
                res = _getResourcesItemBag;
                break;
            case UIItemMain_ItemType.Speed_Item:
                res = _speedUpItemBag;
                break;
            case UIItemMain_ItemType.War_Item:
                res = _warItemBag;
                break;
            case UIItemMain_ItemType.Box_Item:
                res = _valuableBoxItemBag;
                break;
        }
        return res;
    }

    public void BuyItem_Response(byte[] msg)  //返回买到数据
    {
        // Success handling runs only when costs_type is 1: the bag is re-split, a toast is posted
        // and the count, purchase and ShopRefresh events are raised. The split reads
        // ItemGroupInBag as it stands; this method does not add the purchase to it.
        var resp = Serialize.Gamelogic_Deserialize<s2c_buyitem_response>(msg);
        if (resp.error_code == 0)
        {
            if (resp.costs_type == 1)
            {
                DisposeBagData();
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_24"), false);  //游戏界面购买完成！的字符串
                EventSysteam.RaiseNotifyItemUpdata((int)resp.item_id, GetHaveCountByItemID_Bag((int)resp.item_id));
                EventSysteam.RaiseNotifyItemUpdata2((int)resp.item_id, (int) resp.item_count);
                EventMgr.Instance.DispatchEvent(new CoreEvent<proto.new_message.s2c_buyitem_response>((int)Events.EventId.ShopRefresh, resp));
            }
            else if (resp.costs_type == 2)
            {
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    
    /// <summary>
    /// 购买道具后直接使用道具协议三
    /// </summary>
    public void buyitem_use_Request(int costs_type, int item_id, int item_count, string param = "{}")
    {
        // Unlike UseItem_Request, a failed energy gate returns without any notification, and no
        // bag count check is made. The order counter is shared with BuyItem_Request.
        if (!JudgeUseCondition(item_id))
        {
            return;
        }

        // The expression event is raised with 2, against 1 in UseItem_Request.
        EventSysteam.RaiseAdvanceSpeedExpression(item_id, 2);

        byte[] bytes = null;
        
        var req = new c2s_buyitem_use_request
        {
            order_number = m_order_number,
            costs_type = (uint)costs_type,
            item_id = (uint) item_id,
            usenum = (uint)item_count,
            param = param
        };

        bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr(Cmd.eCmd_Buy_And_Use_Item_Request, bytes, buyitem_use_Response);

        ++m_order_number;
    }

    private void buyitem_use_Response(byte[] msg)
    {
        // On success it posts the buy-and-use toast, refreshes heroes for item 12003, raises
        // ShopRefresh with the reply and fires op_Item_Handle; no item lists are requested here.
        s2c_buyitem_use_response resp = Serialize.Gamelogic_Deserialize<s2c_buyitem_use_response>(msg);
        if(resp.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_25"), false);  
            if (resp.item_id == 12003)  //重命名道具成功
            {
                HeroMgr.Instance.Send_c2s_get_hero_request();
                EventSysteam.Raise_Hero_Rename();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<proto.new_message.s2c_buyitem_use_response>((int)Events.EventId.ShopRefresh, resp));
            Op_Item_event();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    // 使用道具请求 s-s 

    // int start_node_id                 
    // int costs_type               //1：金钻， 2：金叶， 3：免费体力
    // int item_id                    
    // int item_count 
    // 


    /// <summary>
    /// 表示获取的item类型
    /// </summary>     
    public enum bpItemTypeByUIShow
    {
        /// <summary>
        /// Values of the "type" column, read by DisposeBagData from item_bag and by DisposeShopData
        /// from item_shop.
        /// </summary>
        Function = 1,
        GetResources = 2,
        SpeedUp = 3,
        War = 4,
        valuableBox = 5,
        magicBox = 6,
    }

    /// <summary>
    /// 将_rechangeItemShopTableData中的数据更改按钮类型
    /// </summary>     
    private readonly Dictionary<int, Dictionary<string, string>> _rechangeItemShopTableData = new Dictionary<int, Dictionary<string, string>>();  //这里的8个字典很容易混淆
    /// <summary>
    /// This and the next five shop category dictionaries hold item_bag rows keyed by shop id;
    /// _rechangeItemShopTableData above holds the level-filtered item_shop rows they are split
    /// from.
    /// </summary>
    private readonly Dictionary<int, Dictionary<string, string>> _functionItemShop = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _getResourcesItemShop = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _speedUpItemShop = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _warItemShop = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _valuableBoxItemShop = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _magicBoxItemShop = new Dictionary<int, Dictionary<string, string>>();

    /// <summary>
    /// Values are item_bag rows for ids present in ItemGroupInBag, added in ascending id order.
    /// </summary>
    private readonly Dictionary<int, Dictionary<string, string>> _functionItemBag = new Dictionary<int, Dictionary<string, string>>();    //具体可以看下方函数DisposeBagData()
    private readonly Dictionary<int, Dictionary<string, string>> _getResourcesItemBag = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _speedUpItemBag = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _warItemBag = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _valuableBoxItemBag = new Dictionary<int, Dictionary<string, string>>();
    private readonly Dictionary<int, Dictionary<string, string>> _magicBoxItemBag = new Dictionary<int, Dictionary<string, string>>();

    /// <summary>
    /// Bag contents keyed by item id; UpdateList replaces its entries and SortLittleToBig reorders
    /// it.
    /// </summary>
    public Dictionary<int, ItemInfo> ItemGroupInBag = new Dictionary<int, ItemInfo>();//从剧本得到的数据
    /// <summary>
    /// 采集资源到仓库
    /// </summary>         
    public Dictionary<int, ItemInfo> MaterialGroupInWarehouse = new Dictionary<int, ItemInfo>();

    /// <summary>
    /// Ids seen in a backpack reply that followed a backpack request; UpdateBags adds to it and
    /// nothing in this class removes from it.
    /// </summary>
    private readonly List<int> _logicItem = new List<int>();
    /// <summary>
    /// Ids flagged as newly gained by UpdateBags; its Count is what gets saved under "newGetItem".
    /// Nothing in this class removes entries.
    /// </summary>
    public List<int> NewGetItem = new List<int>();    //所有剧本数组数据  //剧本所有的道具信息字典
    /// <summary>
    /// Gem list keyed by id, kept in step with server replies by UpdateGems.
    /// </summary>
    public Dictionary<int, ItemInfo> GemGroupInWarehouse = new Dictionary<int, ItemInfo>();
    /// <summary>
    /// key为卡ID，value为数量
    /// </summary>     
    public Dictionary<int, ItemInfo> CardItem = new Dictionary<int, ItemInfo>(); //bp43

    /// <summary>
    /// Card counts taken from CardItem just before the latest card reply, used to decide which
    /// ItemCard events to fire. ChangeCountByItemID_CardItem lowers CardItem counts locally, so the
    /// next diff compares against those lowered counts.
    /// </summary>
    private readonly Dictionary<int, uint> CardsCount = new Dictionary<int, uint>();
    //将背包里的数据按功能类型分开
    public Dictionary<string, List<ItemInfo>> BagTable_ItemGroupByFuntType = new Dictionary<string, List<ItemInfo>>(); //按ITEM属性进行加载！ //这里的key是itemfuntype属性
    /// <summary>
    /// Ids whose item_bag funtype is "magic_box", rebuilt by DisPoseBagTableByFuntType.
    /// </summary>
    public List<int> magic_box = new List<int>();
    /// <summary>
    /// 排序后的itemgroup  剧本中数据link表
    /// </summary>     
    private readonly SortedDictionary<int, ItemInfo> SortItemGroupInBag = new SortedDictionary<int, ItemInfo>();

    /// <summary>
    /// One reward entry produced by ParseItems; Type keeps the raw ItemType string and ItemType
    /// holds its mapped enum.
    /// </summary>
    public struct ItemStrByItemUse
    {
        public ItemMgr.ItemType ItemType;
        public int ItemId;
        public int ItemCount;
        public string Value;
        public string Type;
    };

    //receiving s2c_useitem_response{"error_code":0,"item_id":100002,"leftnum":0,"param":"{
    //\"reward\": [{\"ItemType\":\"item\",\"Param\":null,\"Item\":\"101\",\"Count\":12},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"102\",\"Count\":10},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"103\",\"Count\":8},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"104\",\"Count\":6},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"105\",\"Count\":10},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"106\",\"Count\":8},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"107\",\"Count\":6},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"108\",\"Count\":4},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"109\",\"Count\":6},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"110\",\"Count\":4},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"111\",\"Count\":2},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"112\",\"Count\":4},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"113\",\"Count\":2},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"114\",\"Count\":2},
    //               {\"ItemType\":\"item\",\"Param\":null,\"Item\":\"115\",\"Count\":2},
    //               {\"ItemType\":\"equip\",\"Param\":null,\"Item\":1200004,\"Count\":1}]}
    //
    private uint m_order_number = 10000;
    /// <summary>
    /// Reused result list of GetItemObjList, cleared on each call.
    /// </summary>
    private readonly List<UIItem> _uiItemGroup = new List<UIItem>();

    /// <summary>
    /// 使用道具返回的消息
    /// </summary>     
    public bool IsShowResponsePanel(int ItemID)
    {
        // True when the item_bag "type" of the id is 5, the same number
        // bpItemTypeByUIShow.valuableBox has; false when the id has no type. UseItem_Response uses
        // it to decide on list refreshes and the reward popup.
        bool res = false;
        string str = ConfigMgr.Instance.getValue(ItemID, "type", "item_bag");
        if (string.IsNullOrEmpty(str))
        {
            return res;
        }
        res = int.Parse(str) == 5;
        return res;
    }

    /// <summary>
    /// True only when the bag holds the id with a count of at least itemCount. Example: holding 3,
    /// asking for 3 is true and asking for 4 is false; an id not in the bag is false.
    /// </summary>
    public bool IsIn_Bag(int itemId, int itemCount)
    {
        bool res = false;
        if (!ItemGroupInBag.ContainsKey(itemId))
        {
            return res;
        }
        if (ItemGroupInBag[itemId].Item_count < itemCount)
        {
            return res;           
        }
        res = true;
        return res;
    }

    /// <summary>
    /// 根据ITEMid得到数量
    /// </summary>         
    public int GetHaveCountByItemID_Bag(int itemId)
    {
        // Returns 0 for ids not in the bag; the uint count is cast to int.
        if (ItemGroupInBag.ContainsKey(itemId))
        {
            return (Int32)ItemGroupInBag[itemId].Item_count;
        }
        return 0;
    }

    //bp43
    public int GetHaveCountByItemID_CardItem(int itemId)
    {
        // Card counterpart of the bag count; 0 when the card is not held.
        if (CardItem.ContainsKey(itemId))
        {
            return (int)CardItem[itemId].Item_count;
        }
        return 0;
    }

    //                   bp83
    public List<int> GetAllCityDressItem()
    {
        // Scans every item_bag id and keeps those whose effect is "7"; the Contains check keeps
        // each id once. ProcessUseItemSuc and ProcessUseItemFail treat the same effect value
        // specially.
        List<int> res = new List<int>();
        var ItemList = ConfigMgr.Instance.get_All_key("item_bag");
 
        foreach(var i in ItemList)
        {
            string invoker = ConfigMgr.Instance.getValue(i, "effect", "item_bag");
            if (invoker == "7" && !res.Contains(i)) { res.Add(i); }
        }
        return res;
    }

    /// <summary>
    /// Lowers a card's count locally without a server round trip; ids not held are ignored. num
    /// must not exceed the current count, because the subtraction is done on uint and would wrap to
    /// a large value.
    /// </summary>
    public void ChangeCountByItemID_CardItem(int itemId,int num)
    {
        if(CardItem.ContainsKey(itemId))
        {
            CardItem[itemId].Item_count -= (uint)num;
        }
    }

    /// <summary>
    /// Counts how many times itemId appears in magic_box, not how many of it the player holds.
    /// </summary>
    public int GetHaveCountByItemID_MagicBox(int itemId)
    {
        int res = 0;
        for (int i = 0, max = magic_box.Count; i < max; i++)
        {
            if (magic_box[i] == itemId)
            {
                res++;
            }
        }
        return res;
    }
    /// <summary>
    /// Reads the "item_id" field of a JSON object; LitJson or int.Parse throws when the text is not
    /// an object or the field is missing or not numeric.
    /// </summary>
    public int ParseEquipRrtonJson(string property)
    {
        string str = property;
        LitJson.JsonData vals = LitJson.JsonMapper.ToObject(str);
        int id = int.Parse(vals["item_id"].ToString());
        return id;
    }
    /// <summary>
    /// Expects parse to be a JSON array of {ItemType, Item, Count}, or an object holding that array
    /// under "reward". "res", "army" and "reserve" are
    /// mapped to backpack. Unknown types are logged but still added with ItemId 0 and ItemCount 0.
    /// </summary>
    private List<ItemMgr.ItemStrByItemUse> ParseItems(string parse)
    {
        // Example from the reply shown above:
        // {"reward":[{"ItemType":"equip","Item":1200004,"Count":1}]} unwraps to the array and
        // yields one entry with Type "equip", ItemType equipment, ItemId 1200004 and ItemCount 1.
        // Item may be a JSON string or number, since both pass through ToString before int.Parse.
        List<ItemMgr.ItemStrByItemUse> res_list = new List<ItemMgr.ItemStrByItemUse>();

        string str = parse;
        LitJson.JsonData vals = LitJson.JsonMapper.ToObject(str);
        if (vals.IsObject)
        {
            vals = vals["reward"];
        }
        for (int i = 0; i < vals.Count; i++)
        {
            var res_temp = new ItemMgr.ItemStrByItemUse();
            string type = vals[i]["ItemType"].ToString();
            res_temp.Type = type;
            switch (type)
            {
                case "item":
                    res_temp.ItemType = ItemMgr.ItemType.backpack;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount = int.Parse(vals[i]["Count"].ToString());
                    break;
                case "equip":
                    res_temp.ItemType=ItemMgr.ItemType.equipment;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount=int.Parse(vals[i]["Count"].ToString());
                    break;
                case "res":
                    res_temp.ItemType = ItemMgr.ItemType.backpack;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount = int.Parse(vals[i]["Count"].ToString());
                    break;
                case "army":
                case "reserve":
                    res_temp.ItemType = ItemMgr.ItemType.backpack;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount = int.Parse(vals[i]["Count"].ToString());
                    break;
                case "material":
                    res_temp.ItemType = ItemMgr.ItemType.material;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount = int.Parse(vals[i]["Count"].ToString());
                    break;
                case "gem":
                    res_temp.ItemType = ItemMgr.ItemType.gem;
                    res_temp.ItemId = int.Parse(vals[i]["Item"].ToString());
                    res_temp.ItemCount = int.Parse(vals[i]["Count"].ToString());
                    break;
                default:
                    Log.ETag("item", "ParseItemReturnJson unknown type {0}", type);
                    break;
            }
            res_list.Add(res_temp);
        }

        return res_list;
    }

    public enum RewardType
    {
        Res = 0,
        Army = 1,
        Item = 2,
        Equipment = 3,
        Material = 4,
        MagicBox = 5,
        Gem = 6
    }

    /// <summary>
    /// Maps a reward type string to RewardType; an unknown string is logged and yields Res, the
    /// same result as "res".
    /// </summary>
    public RewardType GetRewardType(string type)
    {
        RewardType res = RewardType.Res;
        switch (type)
        {
            case "res":
                res = RewardType.Res;
                break;
            case "army":
                res = RewardType.Army;
                break;
            case "item":
                res = RewardType.Item;
                break;
            case "equip":
                res = RewardType.Equipment;
                break;
            case "material":
                res = RewardType.Material;
                break;
            case "magicbox":
                res = RewardType.MagicBox;
                break;
            case "gem":
                res = RewardType.Gem;
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return res;
    }


    #region 道具公共方法找到对应的表

    // @table 是传入ItemType
    private ItemType GetItemTypes(string table)
    {
        // Maps a config table name to ItemType; an unknown name falls back to backpack without a
        // log.
        ItemType type = ItemType.backpack;
        switch (table)
        {
            case "item_bag":
                type = ItemType.backpack;
                break;
            case "item_equipment":
                type = ItemType.equipment;
                break;
            case "item_material":
                type = ItemType.material;
                break;
            case "item_gem":
				type = ItemType.gem;
                break;
            default:
                break;
        }
        return type;
    }

    public string GetItemIcon(int itemId, string table)
    {
        // Lets callers pass a table name instead of an ItemType; an unknown name resolves to
        // backpack through GetItemTypes.
        return GetItemIcon(itemId, GetItemTypes(table));
    }


    /// <summary>
    /// Returns the row's icon column, or an empty string after a log when the row or the column is
    /// missing.
    /// </summary>
    public string GetItemIcon(int itemId, ItemType type)
    {
        string icon = string.Empty;
        Dictionary<string, string> line = GetItemLine(itemId, type);
        if (line == null)
        {
            Log.ETag("item", "cant found the line id {0} type {1}", itemId, type);
            return icon;
        }
        string key = GetItemIconField(type);
        if (!line.ContainsKey(key))
        {
            Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", key, type, itemId);
            return icon;
        }
        icon = line[key];
        return icon;
    }

    public string GetItemQuality(int itemId, string table)
    {
        return GetItemQuality(itemId, GetItemTypes(table));
    }


    public string GetItemQuality(int itemId, ItemType type)
    {
        // The quality column is "rare" for backpack and equipment and "quality" for material and
        // gem. The raw value is turned into a sprite name: Utils.GetQ for backpack, material and
        // gem, Utils.GetEquipQ on the parsed integer for equipment, which throws if the value is
        // not numeric. An empty string comes back when the row or column is missing.
        string quality = string.Empty;
        Dictionary<string, string> line = GetItemLine(itemId, type);
        if (line == null)
        {
            Log.ETag("item", "cant found the line id {0} type {1}", itemId, type);
            return quality;
        }
        string key = GetItemQualityField(type);
        if (!line.ContainsKey(key))
        {
            Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", key, type, itemId);
            return quality;
        }
        quality = line[key];
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.material:
            case ItemType.gem:
                quality = Utils.GetQ(quality);
                break;
            case ItemType.equipment:
                quality = Utils.GetEquipQ(int.Parse(quality));
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }      
        return quality;
    }

    public string GetItemName(int itemId, ItemType type)
    {
        // Translates the key_name column. Material names receive the row's "lv" and gem names the
        // row's "level" as format argument {0}; a missing level column is logged and an empty
        // string is used instead. Example: translated text "Ore Lv.{0}" with lv "3" yields "Ore
        // Lv.3". Backpack and equipment names are translated without formatting.
        string name = string.Empty;
        Dictionary<string, string> line = GetItemLine(itemId, type);
        if (line == null)
        {
            Log.ETag("item", "cant found the line id {0} type {1}", itemId, type);
            return name;
        }
        string key = GetItemNameField(type);
        if (!line.ContainsKey(key))
        {
            Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", key, type, itemId);
            return name;
        }
        name = line[key];
        string lv;
        string str;
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.equipment:
                name = I18N.T(name);
                break;
            case ItemType.material:
                 lv = string.Empty;
                if (line.ContainsKey("lv"))
                {
                    lv = line["lv"];
                }
                else
                {
                    Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", "lv", type, itemId);
                }
                name = string.Format(I18N.T(name), lv);
                break;
            case ItemType.gem:
                 str = string.Empty;
                if (line.ContainsKey("level"))
                {
                    str = line["level"];
                }
                else
                {
                    Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", "level", type, itemId);
                }
                name = string.Format(I18N.T(name), str);
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }

        return name;
    }

    public string GetItemName(int itemId, string table)
    {
        return GetItemName(itemId, GetItemTypes(table));
    }

    public string GetItemDescription(int itemId, ItemType type)
    {
        // Returns the translated key_description, or an empty string when the row or column is
        // missing.
        string name = string.Empty;
        Dictionary<string, string> line = GetItemLine(itemId, type);
        if (line == null)
        {
            Log.ETag("item", "cant found the line id {0} type {1}", itemId, type);
            return name;
        }
        string key = GetItemDescriptionField(type);
        if (!line.ContainsKey(key))
        {
            Log.ETag("item", "the line does not contains the field {0} type {1} id {2}", key, type, itemId);
            return name;
        }
        name = I18N.T(line[key]);               
        return name;
    }
    #endregion

    #region 道具公用方法

    /// <summary>
    /// 得到道具行相关信息
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public Dictionary<string, string> GetItemLine(int itemId, ItemType type)
    {     
        // Looks up one row by id, as a string key, in the table for the type: item_bag,
        // item_material, item_equipment or item_gem. Other types are logged and return null, so
        // the icon, name, quality and description helpers return an empty string for them.
        Dictionary<string, string> line = null;
        if (type == ItemType.backpack)
        {
            line = ConfigMgr.Instance.getLine(itemId + string.Empty, "item_bag");
        }
        else if (type == ItemType.material)
        {
            line = ConfigMgr.Instance.getLine(itemId + string.Empty, "item_material");
        }
        else if (type == ItemType.equipment)
        {
            line = ConfigMgr.Instance.getLine(itemId + string.Empty, "item_equipment");
        }
        else if (type == ItemType.gem)
        {
            line =ConfigMgr.Instance.getLine(itemId + string.Empty, "item_gem");
        }
        else
        {
            Log.ETag("item", "unknown type {0}", type);
        }
        return  line;
    }
    #endregion
    private string GetItemIconField(ItemType type)
    {
        // Every listed type uses "icon", and the fallback is "icon" as well.
        string field = "icon";
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.material:
            case ItemType.equipment:
            case ItemType.gem:
                field = "icon";
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return field;
    }

    private string GetItemQualityField(ItemType type)
    {
        // The only field helper whose column differs by type: "rare" for backpack and equipment,
        // "quality" for material and gem.
        string field = "quality";
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.equipment:
                field = "rare";
                break;
            case ItemType.material:
            case ItemType.gem:
                field = "quality";
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return field;
    }

    private string GetItemNameField(ItemType type)
    {
        // "key_name" for every listed type and as the fallback.
        string field = "key_name";
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.material:
            case ItemType.equipment:
            case ItemType.gem:
                field = "key_name";
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return field;
    }

    private string GetItemDescriptionField(ItemType type)
    {
        // "key_description" for every listed type and as the fallback.
        string field = "key_description";
        switch (type)
        {
            case ItemType.backpack:
            case ItemType.material:
            case ItemType.equipment:
            case ItemType.gem:
                field = "key_description";
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return field;
    }

    public ItemType GetItemTypeByType(string type)
    {
        // Maps a reward type string to the ItemType used for table lookups. "res", "army", "item"
        // and "magicbox" all map to backpack; unknown strings are logged and also give backpack.
        ItemType res = ItemType.backpack;
        switch (type)
        {
            case "res":
            case "army":
            case "item":
            case "magicbox":
                res = ItemType.backpack;
                break;
            case "equip":
                res = ItemType.equipment;
                break;
            case "material":
                res = ItemType.material;
                break;
            case "gem":
                res = ItemType.gem;
                break;
            default:
                Log.ETag("item", "unknown type {0}", type);
                break;
        }
        return res;
    }


    #region ItemCommon测试

    public void GetItemRes()
    {
        // Requests the item card template; ItemCommonFunc receives the loaded objects.
        AssetsMgr.Instance.GetAsset(ItemCommonFunc, "ui.ab", CommonItem);
    }
    private Transform _commonItem;

    private void ItemCommonFunc(List<GameObject> gos)
    {
        // An empty result leaves _commonItem unset, and GetItemObjList then has no template to
        // clone.
        if (gos.Count < 1)
        {
            return;
        }
        _commonItem = gos[0].transform;
        // The template is parented under the effect root and hidden so it stays out of view;
        // GetItemObjList clones it for each shown item.
        _commonItem.SetSafeActive_Parent(false, KindomSceneMgr.Instance.m_EffectRoot);
        _commonItem.SetActive(false);
    }

    public List<UIItem> GetItemObjList(string itemType, UIGrid grid, string param = "{}",string tipInfo="")
    {
        // Builds one item card under grid for each item of the given funtype that is held or can
        // be bought at the player's level; items missing from item_bag, or neither held nor
        // buyable, are skipped. Held items show the Use button, others the Buy button with
        // IsBuyAndUse 1. Example: not held, listed in item_shop, shop level reached gives a Buy
        // card with IsBuyAndUse 1 and IsCanByInShop 0. Only the returned list is cleared here;
        // cards created by earlier calls are not destroyed by this method.
        _uiItemGroup.Clear();
        if (!BagTable_ItemGroupByFuntType.ContainsKey(itemType))
        {
            Log.ETag("cfg", "No find thie Funtype {0}", itemType);
            return _uiItemGroup;
        }

        List<ItemInfo> tempItems = BagTable_ItemGroupByFuntType[itemType];
        for (int i = 0; i < tempItems.Count; i++)
        {
            ItemInfo item = tempItems[i];
            int itemid = (int)item.Item_Id;
            Dictionary<string, string> itembagLine = ConfigMgr.Instance.getLine(itemid + string.Empty, "item_bag", true);
            if (itembagLine == null)  //item_bag表里没有该ITEM信息
            {
                continue;
            }
            bool isHavetem = ItemGroupInBag.ContainsKey(itemid);  //背包是否有该ITEM信息

            Dictionary<string, string> itemshopline = ConfigMgr.Instance.getLine(itemid + string.Empty, "item_shop", false);  //item_shop表里没有该ITEM信息
            bool isCanByInShop = !(itemshopline == null);

            bool isAttainItemShopLv = AttainItemShopLv(itemid);
            // An item qualifies when it is held, or when it has an item_shop row and the shop
            // player_level is reached.
            bool isSel = isHavetem || (isCanByInShop && isAttainItemShopLv);

            if (!isSel)  //背包和商店都没有
            {
                continue;
            }
            Transform trans = _commonItem.InstantiateObj();
            if (!trans)
            {
                Log.ETag("ui", "commonItem ins fail");
                continue;
            }
            trans.name = itemid.ToString();
            trans.SetGridChild(grid.transform);

            UIItem uiitem = trans.GetComponent<UIItem>();
            if (uiitem == null)
            {
                Log.ETag("ui", "commonItem does not contains UIItem Component");
                continue;
            }
            // GetItemTypes("item_bag") yields ItemType.backpack.
            uiitem.m_ItemType = (uint)GetItemTypes("item_bag");
            uiitem.ItemID = itemid;
            uiitem.param = param;
            uiitem.TipInfo = tipInfo;
            uiitem.Icon.spriteName = itembagLine["icon"];
            uiitem.Side.spriteName = Utils.GetQ(itembagLine["rare"]);
            Utils.CreateItemCount(uiitem.Side, itembagLine, false);
            uiitem.NameLable.text = I18N.T(itembagLine["key_name"]);
            uiitem.InfoLable.text = I18N.T(itembagLine["key_description"]);
            uiitem.Num.text = GetHaveCountByItemID_Bag(itemid).ToString();
            // No price label is set when item_shop has no pricegold for the id.
            string pricegold = ConfigMgr.Instance.getValue(itemid + string.Empty, "pricegold", "item_shop", false);
            if(!string.IsNullOrEmpty(pricegold))
            {
                uiitem.pricegold.text = pricegold.ToPermil();
            }

            uiitem.UseButton.SetActive(isHavetem);      //背包有该物品，设置UseButton可见
            uiitem.BuyButton.SetActive(!isHavetem);     //背包没有，设置BuyButton可见
            uiitem.InfoButton.SetActive(false);

            uiitem.IsButtonChangeTypeMark = (uint)(isHavetem ? 1 : 0);
            // 1 only when the item is held, sold in the shop and the shop level is reached; 0 in
            // every other case.
            uiitem.IsCanByInShop = (uint)((!isHavetem || !isCanByInShop || !isAttainItemShopLv) ? 0 : 1);
            uiitem.IsBuyAndUse = (uint)(isHavetem ? 0 : 1);  //这个值为1时就是买并使用

            UIWidget widget = trans.GetComponent<UIWidget>();
            if (widget)
            {
                // NGUI SetAnchor takes target, left, bottom, right and top offsets: the card's
                // left and right edges sit 10 units inside the panel's edges, and clearing the top
                // and bottom targets afterwards leaves only the horizontal anchors, so the card
                // keeps its height.
                widget.SetAnchor(grid.GetComponentInParent<UIPanel>().gameObject, 10, 0, -10, 0);//设置Button的大小，在画面中
                widget.topAnchor.target = null;
                widget.bottomAnchor.target = null;
            }

            _uiItemGroup.Add(uiitem);
        }
        // Asks the UIGrid to lay out its children again, including the cards just added.
        grid.repositionNow = true;
        return _uiItemGroup;
    }
    #endregion

    public bool JudgeUseCondition(int itemId)
	{
		// Only items whose funtype equals funtype_res_energy are gated: when the hero energy
		// CurrentNum has reached StoreNum, a "full" toast is shown and false is returned. Example:
		// CurrentNum 100 and StoreNum 100 gives false; 99 gives true. Every other funtype passes.
		// The table indexers throw if the id or its funtype column is missing.
		string funtype = ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()]["funtype"];
		if(funtype == ItemMgr.funtype_res_energy)
		{
            if ((int)DataMgr.Instance.UserData.HeroPoint.CurrentNum >= DataMgr.Instance.UserData.HeroPoint.StoreNum)
			{
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_energy_full"),false);
				return false;
			}
            else
            {
                return true;
            }
		}
        return true;
	}

    public int GetWarehouseMaterialNum(int materiaId)
    {
        // 0 when the material is not in the warehouse.
        int num = 0;
        ItemInfo info;
        if (MaterialGroupInWarehouse.TryGetValue(materiaId, out info))
        {
            num = (int)info.Item_count;
        }
        return num;
    }

    public int GetWarehouseGemNum(int gemId)
    {
        // 0 when the gem is not in the warehouse.
        int num = 0;
        ItemInfo info;
        if (GemGroupInWarehouse.TryGetValue(gemId, out info))
        {
            num = (int)info.Item_count;
        }
        return num;
    }

    public static void Op_Item_event()
    {
        // The event field is null while nothing has subscribed, hence the check before raising
        // op_Item_Handle.
        if(op_Item_Handle != null)
        {
            op_Item_Handle();
        }
    }

    /// <summary>
    /// 已装备装备的评分，当前选择装备评分
    /// </summary>  
    public string GetEquipPower(EquipItemBase curEquipitme, EquipItemBase willEquItem)
    {
        // Builds an NGUI colour-tagged power string comparing worn and candidate equipment. Equal
        // powers, including both 0, show the current value; a current power of 0 shows the
        // candidate's. Otherwise the current power is shown with the difference: (+d) inside the
        // first colour tag when the candidate is stronger, or (-d) in a second colour tag when it
        // is weaker. Example: current 1500, candidate 1200 gives value -300, so the text carries
        // 1500 followed by (-300).
        int curPower = curEquipitme.GetEquipPower();
        int willPower =willEquItem.GetEquipPower();
        if (curPower == willPower)
        {
            const string format = "[{0}]{1}[-]";
            return string.Format(format, "00F600",  curPower.ToPermil());
        }
        if (curPower == 0)
        {
            const string format = "[{0}]{1}[-]";
            return string.Format(format, "00F600", willPower.ToPermil());
        }

        int value = willPower - curPower;
        if (value > 0)
        {
            const string format = "[{0}]{1}(+{2})[-]";
            return string.Format(format, "00F600", curPower.ToPermil(), value.ToPermil());
        }
        else
        {
            const string format = "[{0}]{1}[-][{3}](-{2})[-]";
            return string.Format(format, "00F600", curPower.ToPermil(), (-value).ToPermil(), "FF2200");

        }
    }
}
