/*
 * Keeps the client's cache of owned equipment, keyed by instance id, and turns configuration rows
 * into forge costs and attribute values. Server responses come in through GetEquipInfosResponse,
 * CreateEquipResponse and EquipRefineOrEnchantmenResponse. These update the cache through
 * AddEquipmentList or UpdateEquipment, raise equipment, timer and refresh events, and open or
 * close forge pages. Requests go out from CreateEquip and EquipRefineOrEnchantmen, and each names
 * its response handler as the network callback. The static helpers keep no state of their own:
 * they read ConfigMgr tables, warehouse material counts and the current castle's silver to work
 * out makeable counts, refine and upgrade readiness, attribute lists and decompose rewards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;

public class ForgeDataMgr
{
    /// <summary>
    /// Single shared instance; the cache below lives for as long as it does and is shared by every
    /// caller.
    /// </summary>
    public static readonly ForgeDataMgr Instance = new ForgeDataMgr();

    public EquipOperationType OperationType;

    /// <summary>
    /// Keyed by each item's ins_id cast to int. A key can briefly map to null, and GetEquip drops
    /// such an entry the first time it is read.
    /// </summary>
    private readonly Dictionary<int, EquipmentInfo> _equipmentInfos = new Dictionary<int, EquipmentInfo>();

    /// <summary>
    /// Visits each cached equipment in key order as returned by GetEquipKeys and stops as soon as
    /// the callback returns false. The keys are copied first, so the callback may add or remove
    /// entries without breaking the loop. An entry removed before its turn is passed as null,
    /// because GetEquip returns null for a missing key.
    /// </summary>
    public void ForeachEquip(Func<int, EquipmentInfo, bool> func)
    {
        if (func == null)
        {
            return;
        }

        var tmpListKey = GetEquipKeys();
        for(int i = 0, imax = tmpListKey.Count; i < imax; ++i)
        {
            var tmpItem = GetEquip(tmpListKey[i]);
            if(!func(tmpListKey[i], tmpItem))
            {
                break;
            }
        }
    }
    /// <summary>
    /// True only when GetEquip finds a non-null entry. Reading a key that holds null also removes
    /// that key from the cache.
    /// </summary>
    public bool HasEquip(int equipId)
    {
        return GetEquip(equipId) != null;
    }
    public bool HasEquip()
    {
        return _equipmentInfos != null && _equipmentInfos.Count > 0;
    }

    /// <summary>
    /// Makes the cache match a full list sent by the server. Cached keys that are missing from the
    /// list are deleted, and each list item is then either added or overwritten. One EquipChange
    /// event carries all three lists, so listeners can update once per sync. A null list throws.
    /// </summary>
    private void AddEquipmentList(List<EquipmentInfo> items)
    {
        var channel = new EquipEventContext();

        channel.AddList = new List<EquipmentInfo>();
        channel.DeleteList = new List<EquipmentInfo>();
        channel.ChangeList = new List<EquipmentInfo>();
        // The keys are copied with ToList because entries are removed inside the loop, and a
        // Dictionary cannot be changed while its live key collection is being enumerated.
        var keys = _equipmentInfos.Keys.ToList();
        for (var i = 0; i < keys.Count; i++)
        {
            var key = keys[i];
            // This is a linear search of the incoming list for each cached key, so the cost grows
            // with cached count times list length.
            var index = items.FindIndex(item => item.ins_id == key);
            if (index == -1)
            {
                channel.DeleteList.Add(_equipmentInfos[key]);
                _equipmentInfos.Remove(key);
            }
        }
        // If the list repeats an ins_id, the first copy is recorded as added, the later copy
        // overwrites it and is also recorded in ChangeList.
        for (int i = 0; i < items.Count;++i )
        {
            var key = (int) items[i].ins_id;
            if (!_equipmentInfos.ContainsKey(key))
            {
                _equipmentInfos[key] = items[i];
                channel.AddList.Add(items[i]);
            }
            else
            {
                _equipmentInfos[key] = items[i];
                channel.ChangeList.Add(items[i]);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<EquipEventContext>((int)EventTypes.EquipChange, channel));
    }
    /// <summary>
    /// Replaces a cached entry and raises EquipUpdate with the new object. A key that is not cached
    /// yet is stored only when add is true; otherwise the call logs and returns false, and nothing
    /// is stored or dispatched.
    /// </summary>
    public bool UpdateEquipment(EquipmentInfo equip,bool add = false)
    {
        var key = (int)equip.ins_id;
        if (_equipmentInfos.ContainsKey(key) || add)
        {
            _equipmentInfos[key] = equip;
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipmentInfo>((int)EventTypes.EquipUpdate, equip));
            return true;
        }
        else
        {
            Log.ETag("equip", "cant found the equipmentinfo {0}", equip.ins_id);
            return false;
        }
    }
    /// <summary>
    /// Returns a new list, so callers may change it without touching the cache. The entries
    /// themselves are the cached objects.
    /// </summary>
    public List<EquipmentInfo> GetEquips()
    {
        return _equipmentInfos.Values.ToList();
    }
    /// <summary>
    /// Returns a copied key list instead of the live key collection, which lets ForeachEquip and
    /// GetSuiteNum read entries while the cache changes.
    /// </summary>
    public List<int> GetEquipKeys()
    {
        var tmpList = new List<int>();
        if(_equipmentInfos == null)
        {
            Log.ETag("equip", "EquipmentInfos is null");
            return tmpList;
        }
        tmpList.AddRange(_equipmentInfos.Keys);
        return tmpList;
    }
    /// <summary>
    /// Returns null for an unknown id. If a key is present but holds null, it logs, removes that
    /// key and returns null, so every later lookup simply misses.
    /// </summary>
    public EquipmentInfo GetEquip(int equipId)
    {
        EquipmentInfo equip = null;

        if (_equipmentInfos == null)
        {
            Log.ETag("equip", "EquipmentInfos is null");
        }else if(_equipmentInfos.ContainsKey(equipId))
        {
            equip = _equipmentInfos[equipId];
            if (equip == null)
            {
                Log.ETag("equip", "the equip info is null id {0}", equipId);
                _equipmentInfos.Remove(equipId);
            }
        }

        return equip;
    }
    /// <summary>
    /// Handles the full equipment list. An error_code of 0 replaces the cache through
    /// AddEquipmentList; any other code opens the server error dialog and leaves the cache as it
    /// was.
    /// </summary>
    public void GetEquipInfosResponse(byte[] msg)
    {
        var data = Serialize.Gamelogic_Deserialize<s2c_Get_Equipment_list_response>(msg);
        if (data.error_code == 0)
        {
            AddEquipmentList(data.equipment_list);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, data.error_code);
        }
    }
    /// <summary>
    /// Sends one operation request. The same message serves every EquipOperationType, and
    /// CreateEquipResponse switches on the operation_type the server sends back.
    /// </summary>
    public void CreateEquip(int equipId, EquipOperationType operationType)
    {
        var msg = new c2s_Operation_Equip_Request { equip_id = (uint)equipId, operation_type = (uint)operationType };

        byte[] pb = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Operation_Equip_Request, pb, CreateEquipResponse);
    }
    /// <summary>
    /// 装备精炼
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="enchatLevel"></param>
    public void EquipRefineOrEnchantmen(int equipId, int enchatLevel)
    {
        // Both ids are cast to uint for the message. A negative int would wrap to a large unsigned
        // value.
        var msg = new c2s_equipment_enchantment_request
        {
            equip_id = (uint)equipId,
            enchat_level = (uint)enchatLevel
        };

        byte[] pb = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_equipment_enchantment_request, pb, EquipRefineOrEnchantmenResponse);
    }
    /// <summary>
    /// 精炼装备上次的属性  新增添加
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="quality"></param>
    /// <returns></returns>
    public List<StringFloatPair> GetEquipLastAttribute(int equipId, int quality)
    {
        // Sums the value for each attribute key across every group in the equip's group_data. A
        // missing equip gives an empty list. The quality argument is not read.
        var equipAttriList = new List<StringFloatPair>();
        EquipmentInfo equip = GetEquip(equipId);
        if (equip == null)
        {
            return equipAttriList;
        }
        var tmpItemId = (int) equip.item_id;
        var equipAttrs = GetEquip(equipId).group_data;

        for (int i = 0, imax = equipAttrs.Count; i < imax; ++i )
        {
            // The per-attribute level value is looked up with this group id, not with the equip's
            // own groupID.
            var groupId = ConfigMgr.Instance.getValue((int)equipAttrs[i].groupID, "attribute_group", "enchanting_group");
            var upgrade = ConfigMgr.Instance.getValue(tmpItemId, "item_upgrade", "suit_upgrade");
            // The level key comes from the item that suit_upgrade points to, not from the equip's
            // own item row.
            var lvKey = ConfigMgr.Instance.getValue(upgrade, "item_level", "item_equipment", true);
            var posId = ConfigMgr.Instance.getValue(tmpItemId, "type", "item_equipment");
            var attri = ConfigMgr.Instance.getValue(groupId, "attribute", "attribute_group", true);
            // The parentheses are stripped, then the string is split on ';' into entries and each
            // entry on ':'. For example "(k:5000)" gives key "k" and 5000 × 0.0001 = 0.5. An entry
            // without ':' or with a non-integer value throws.
            attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);

            var attriArry = attri.Split(';');
            for (int j = 0, jmax = attriArry.Length; j < jmax; j++)
            {
                var attriKey = attriArry[j].Split(':');
                var attriKeyName = attriKey[0];
                var attriVal = int.Parse(attriKey[1]) * 0.0001f;
                var lvConfigVal = ConfigMgr.Instance.getValue(lvKey, groupId, "attribute_group_level", true);
                var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
                var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
                var posConfigFloat = int.Parse(posConfigVal) * 0.01f;

                // rValue is a percentage, so 100 becomes a factor of 1.0.
                var attrGroup = (float)equipAttrs[i].rValue * 0.01f;

                // Worked example: attriVal 0.5, level value 20000 → 2.0, position fix 100 → 1.0,
                // rValue 100 → 1.0. The product is 1.0; × 10000 = 10000, truncated to int, × 0.01
                // = 100. The value is scaled by 100 and cut, not rounded, to two decimals.
                var equipAttribute = new StringFloatPair(attriKeyName, (int)(attriVal * lvConfigFloat * posConfigFloat * attrGroup * 10000) * 0.01f);

                var findIndex = equipAttriList.FindIndex(x => x.Key == equipAttribute.Key);
                if (findIndex == -1)
                {
                    equipAttriList.Add(equipAttribute);
                }
                else
                {
                    // A key that is already present has this value added to its total. The list
                    // item is changed through the indexer, so StringFloatPair has to be a
                    // reference type for this line to compile.
                    equipAttriList[findIndex].Val += equipAttribute.Val;
                }
            }
        }
        return equipAttriList;
    }

    /// <summary>
    /// 获取附魔返回的属性相加
    /// </summary>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public List<EquipAttribute> GetEquipEnchantingAttribute(int equipId)
    {
        // Gives the same per-key totals as GetEquipLastAttribute, but returns EquipAttribute
        // entries.
        var equipAttriList = new List<EquipAttribute>();
        EquipmentInfo equip = GetEquip(equipId);
        if (equip == null)
        {
            return equipAttriList;
        }
        var tmpItemId = (int)equip.item_id;
        var equipAttrs = equip.group_data;

        for (int i = 0,imax = equipAttrs.Count; i < imax; ++i)
        {
            //找到的是附魔组数列【7147,7148】
            var enchantGroupId = ConfigMgr.Instance.getValue((int)equipAttrs[i].groupID, "attribute_group", "enchanting_group");
            //找到装备的升级相应的属性值（对应的等级）
            var upgrade = ConfigMgr.Instance.getValue(tmpItemId, "item_upgrade", "suit_upgrade");
            //找到装备强化等级
            var lvKey = ConfigMgr.Instance.getValue(upgrade, "item_level", "item_equipment", true);
            //根据附魔组查询到具体的属性，并分解（自增(0:0;1:5000)）
            var posId = ConfigMgr.Instance.getValue(tmpItemId, "type", "item_equipment");
            var attri = ConfigMgr.Instance.getValue(enchantGroupId, "attribute", "attribute_group", true);

            attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);
            var attriArry = attri.Split(';');
            for (int j = 0,jmax = attriArry.Length; j < jmax; j++)
            {
                var attriKey = attriArry[j].Split(':');
                var attriKeyName = attriKey[0];
                var attriVal = int.Parse(attriKey[1]) * 0.0001f;

                // The level lookup uses the enchant group id as its column, matching the attribute
                // source above.
                var lvConfigVal = ConfigMgr.Instance.getValue(lvKey, enchantGroupId, "attribute_group_level", true);
                var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
                var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
                var posConfigFloat = int.Parse(posConfigVal) * 0.01f;

                var attrGroup = (float)equipAttrs[i].rValue * 0.01f;

                var equipAttribute = new EquipAttribute { attriKey = attriKeyName, attriValue = (int)(attriVal * lvConfigFloat * posConfigFloat * attrGroup * 10000) * 0.01f };

                var findIndex = equipAttriList.FindIndex(x => x.attriKey == equipAttribute.attriKey);
                if (findIndex == -1)
                {
                    equipAttriList.Add(equipAttribute);
                }
                else
                {
                    // The earlier total is added to the new entry and the new entry replaces the
                    // old one in the list, so each key still ends up with exactly one summed
                    // entry.
                    equipAttribute.attriValue += equipAttriList[findIndex].attriValue;
                    equipAttriList[findIndex] = equipAttribute;
                }
            }
        }
        return equipAttriList;
    }

    /// <summary>
    /// Counts cached equipment whose item has the same type and suit values as the given item id.
    /// The two config values are joined without a separator before the two items are compared. The
    /// given item is counted too if a copy of it is cached.
    /// </summary>
    public uint GetSuiteNum(int equip)
    {
        var keys = GetEquipKeys();
        var curness = string.Format("{0}{1}", ConfigMgr.Instance.getValue(equip, "type", "item_equipment"), ConfigMgr.Instance.getValue(equip, "suit", "item_equipment"));
        uint num = 0;
        for(int i = 0; i < keys.Count; ++i)
        {
            // This assumes every key still resolves to an equip; a null result here would throw
            // when item_id is read.
            var value = GetEquip(keys[i]);
            var tmpItemId = (int)value.item_id;
            var tmpness = string.Format("{0}{1}", ConfigMgr.Instance.getValue(tmpItemId, "type", "item_equipment"), ConfigMgr.Instance.getValue(tmpItemId, "suit", "item_equipment"));
            if(curness.Equals(tmpness))
            {
                ++num;
            }
        }
        return num;
    }

    #region 针对装备的操作currentEquipInfo
    /// <summary>
    /// On success, the returned equip replaces the cached entry, a notice is shown and five forge
    /// and detail pages are closed. On failure only the error dialog is shown.
    /// </summary>
    private void EquipRefineOrEnchantmenResponse(byte[] msg)
    {
        var data = Serialize.Gamelogic_Deserialize<s2c_equipment_enchantment_response>(msg);
        if (data.error_code == 0)
        {
#region 精炼
            var pos = int.Parse(ConfigMgr.Instance.getValue((int)data.equip_info.item_id, "type", "item_equipment"));
            // Called without add, so an equip that is not already cached is only logged and is not
            // stored.
            UpdateEquipment(data.equip_info);
            // The cached entry is this same object, so the pos set here appears in the cache, but
            // only after the EquipUpdate listeners have already run with the old value.
            data.equip_info.pos = (uint)pos;

            UIMgr.Instance.AddMainUINotify(I18N.T("forge_62"));
            UIMgr.Instance.Close(EUIPage.UI_Equip_Make_Condition);
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            UIMgr.Instance.Close(EUIPage.UI_Equip_Details);
            UIMgr.Instance.Close(EUIPage.UI_Forge_Warehouse);
            UIMgr.Instance.Close(EUIPage.UI_Equip_Make);
#endregion
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, data.error_code);
        }
    }
    /// <summary>
    /// Applies the returned eqGroup to the cache, then takes operation-specific UI and timer steps.
    /// After that it always raises RefreshForgeDataMgr and closes the make page. A non-zero
    /// error_code shows the error dialog and skips everything else.
    /// </summary>
    private void CreateEquipResponse(byte[] msg)
    {
        var data = Serialize.Gamelogic_Deserialize<s2c_Operation_Equip_response>(msg);
        if (data.error_code == 0)
        {
            // Called without add, so an eqGroup whose ins_id is not cached is logged and not
            // stored, while the UI steps below still run.
            UpdateEquipment(data.eqGroup);

            switch ((EquipOperationType)data.operation_type)
            {
                //制造
                case EquipOperationType.CreateEquip:
                {
                    // The bar gets the total time and the elapsed time, total_time - left_time.
                    // For example, total 600 and left 200 give 400 elapsed. This case passes
                    // item_id as the first argument, while the upgrade and refine cases pass
                    // ins_id.
                    var bar = new EquipBar((int)data.eqGroup.item_id, DataMgr.CCastleGuid, data.total_time, data.total_time - data.left_time);
                    bar.equip = (int)data.eqGroup.item_id;
                    EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)EventTypes.AddTimer, bar));
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Make_Condition);
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_GetNewEquip, data.eqGroup); 
                    break;
                    }
                //淬火
                case EquipOperationType.EquipQuenching:
                    UIMgr.Instance.AddMainUINotify(I18N.T("forge_61"));
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Upgrade);

                    break;
                //装备升级
                case EquipOperationType.EquipUpgrade:
                {
                    // Same timer bar as the create case, keyed by the instance id, with item_id
                    // set on the bar afterwards.
                    var bar = new EquipBar((int)data.eqGroup.ins_id, DataMgr.CCastleGuid, data.total_time, data.total_time - data.left_time);
                    bar.equip = (int)data.eqGroup.item_id;
                    EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int)EventTypes.AddTimer, bar));
                    UIMgr.Instance.AddMainUINotify(I18N.T("forge_60"));
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Upgrade);
                    UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Details);
                    UIMgr.Instance.Close(EUIPage.UI_Forge_Warehouse);
                    //打开锻造界面
                    UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
                    break;
                }
                //精炼装备
                case EquipOperationType.Refine:
                    {
                    var bar = new EquipBar((int)data.eqGroup.ins_id, DataMgr.CCastleGuid, data.total_time, data.total_time - data.left_time);
                    bar.equip = (int)data.eqGroup.item_id;
                    EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>((int) EventTypes.AddTimer, bar));
                    UIMgr.Instance.AddMainUINotify(I18N.T("forge_59"));
                    UIMgr.Instance.Close(EUIPage.UI_Forging_Refining);
                    UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
                    UIMgr.Instance.Close(EUIPage.UI_Equip_Details);
                    UIMgr.Instance.Close(EUIPage.UI_Forge_Warehouse);
                    //打开锻造界面
                    UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
                    UIMgr.Instance.OpenWithObj(EUIPage.UIRefined_success, data.eqGroup);
                    // Tells listeners to switch the detail buttons, using a status whose Id is 1.
                    EventMgr.Instance.DispatchEvent(new CoreEvent<EquipDetailBtnStatus>((int)EventTypes.ChangeEquipState,new EquipDetailBtnStatus{Id=1}));
                    }
                    break;
            }

            // Raised for every successful operation type, including types the switch does not
            // handle.
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipOperationType>((int)EventTypes.RefreshForgeDataMgr, (EquipOperationType)data.operation_type));
            
            // This compares the raw number, not an enum member, and reopens the forge page for
            // that type after the switch. For types whose case already opens it, this is a second
            // Open call.
            if (data.operation_type == 2)
            {
                UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
            }

            UIMgr.Instance.Close(EUIPage.UI_Equip_Make);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, data.error_code);
        }
    }
    #endregion

    #region suitCraftTab表操作
    /// <summary>
    /// The equip id is turned into a string to look up its row in the suit_craft table. The result
    /// may be null when there is no row.
    /// </summary>
    public static Dictionary<string, string> GetSuitCraftLine(int equiupId)
    {
        return ConfigMgr.Instance.getLine(equiupId + string.Empty, "suit_craft", true);
    }
    /// <summary>
    /// Adds up, over six part rows at equipId, equipId + 10, … equipId + 50, how many of each part
    /// can be made. For each row it takes the smallest of owned ÷ needed across the suit, part and
    /// level materials and silver. Example: 25/10 = 2, 9/3 = 3, 100/10 = 10, silver 5000/1000 = 5 →
    /// 2 for that part. Rows that are missing are logged and skipped. A requirement of zero throws
    /// on the integer division.
    /// </summary>
    public static long GetCanMakeCount(int equipId)
    {
        long tmpLongRes = 0;
        var castleInfo = DataMgr.CurCastleInfo;
        //部件类型 枪 盾 甲 靴 盔 剑 
        for (int tmpI = 0; tmpI < 6; ++tmpI )  
        {
            var tmpEquipId = equipId + 10 * tmpI;
            var suitCraftDic = GetSuitCraftLine(tmpEquipId);
            if(suitCraftDic == null)
            {
                Log.ETag("forge", "suitCraftTab表中不存在这个装备:{0}", tmpEquipId);
                continue;
            }
            var materialTmp = int.Parse(suitCraftDic["material_suit"]); //材料
            var numTmp = int.Parse(suitCraftDic["num_suit"]);           //需求数量
            long resNum = ItemMgr.Instance.GetWarehouseMaterialNum(materialTmp); //拥有数量
            // Integer division, so leftovers are dropped: 25 owned with 10 needed gives 2.
            long material_1 = resNum / numTmp;                                 //可制造数量
            materialTmp = int.Parse(suitCraftDic["material_part"]);
            numTmp = int.Parse(suitCraftDic["num_part"]);
            resNum = ItemMgr.Instance.GetWarehouseMaterialNum(materialTmp);
            long material_2 = resNum / numTmp;
            if (material_2 < material_1)
            {
                material_1 = material_2;
            }
            materialTmp = int.Parse(suitCraftDic["material_level"]);
            numTmp = int.Parse(suitCraftDic["num_level"]);
            resNum = ItemMgr.Instance.GetWarehouseMaterialNum(materialTmp);
            material_2 = resNum / numTmp;
            if (material_2 < material_1)
            {
                material_1 = material_2;
            }
            numTmp = int.Parse(suitCraftDic["silver"]);
            resNum = castleInfo.GetResNum("sliver");
            material_2 = resNum / numTmp;
            if(material_2 < material_1)
            {
                material_1 = material_2;
            }
            tmpLongRes += material_1;
        }

        return tmpLongRes;
    }
#endregion

    #region 装备精炼
    /// <summary>
    /// Produces the key used for the suit_refine row. Each attribute entry computes a ratio, and
    /// only the last entry's value is kept. That value is then cut down to a multiple of 10, with
    /// 10 as the minimum: 37 → 30, 5 → 10, 0 → 10.
    /// </summary>
    public static int GetRefineProgress(int equipId)
    {
        var progress = 0;
        var quenching = ConfigMgr.Instance.getValue(equipId, "quenching", "item_equipment");
        var posId = ConfigMgr.Instance.getValue(equipId, "type", "item_equipment");
        var attri = ConfigMgr.Instance.getValue(quenching, "attribute", "attribute_group", true);
        attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);
        var attriArry = attri.Split(';');

        for (int i = 0, imax = attriArry.Length; i < imax; i++)
        {
            var attriKey = attriArry[i].Split(':');
            var attriVal = int.Parse(attriKey[1]) * 0.0001f;
            // The level row is always read with the fixed key "50", not the item's own level.
            var lvConfigVal = ConfigMgr.Instance.getValue("50", quenching, "attribute_group_level", true);
            //读配置表拿具体数值
            var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
            var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
            var posConfigFloat = int.Parse(posConfigVal) * 0.01f;

            var tmpFlaot = attriVal * lvConfigFloat * posConfigFloat * 1.8f;
            var tmpLong = int.Parse(attriKey[1]) * int.Parse(lvConfigVal) * int.Parse(posConfigVal) * 1.8f;
            progress = (int)(tmpFlaot / tmpLong);
        }
       
        var progress2 = progress / 10;
        return progress2 <= 0 ? 10 : progress2 * 10;
    }

    /// <summary>
    /// Checks are made in a set order. When both the material and the silver are short, the result
    /// is Both. When only silver is short it is Silder, when only material is short it is Refine,
    /// and otherwise it is None. The refine row is chosen by GetRefineProgress, so a missing row or
    /// column throws here.
    /// </summary>
    public static RefineConditionStatus GetRefineConditionStatus(int equipId)
    {
        RefineConditionStatus refineStatus;
        var refineProgress = GetRefineProgress(equipId);
        var refineValue = GetRefineData(refineProgress);

        var materialId = int.Parse(refineValue["material"]);
        var matNum = int.Parse(refineValue["num"]);
        var siliverNum = int.Parse(refineValue["siliver"]);

        var materialTotalNum = ItemMgr.Instance.GetWarehouseMaterialNum(materialId);
        var castleInfo = DataMgr.CurCastleInfo;
        var silverTotalNum = castleInfo.GetResNum("sliver");

        if (materialTotalNum < matNum && silverTotalNum < siliverNum)
        {
            refineStatus = RefineConditionStatus.Both;
        }
        else if (silverTotalNum < siliverNum)
        {
            refineStatus = RefineConditionStatus.Silder;
        }
        else if (materialTotalNum < matNum)
        {
            refineStatus = RefineConditionStatus.Refine;
        }
        else
        {
            refineStatus = RefineConditionStatus.None;
        }


        return refineStatus;
    }

    /// <summary>
    /// Uses the item id, not the instance id, so two equips of the same item always give the same
    /// answer.
    /// </summary>
    public static bool CanRefine(EquipmentInfo equipInfo)
    {
        return GetRefineConditionStatus((int)equipInfo.item_id) == RefineConditionStatus.None;
    }

    #endregion 装备精炼

    #region 装备升级

    /// <summary>
    /// True only when the suit_upgrade row for this id exists and the suit material, part material,
    /// level material and silver each meet their amounts. All four checks run even after one of
    /// them fails.
    /// </summary>
    public static bool CanEquipUp(int equip)
    {
        bool enough = false;
        var suitUpgradeTab = ConfigMgr.Instance.getLine(equip + string.Empty, "suit_upgrade", true);
        if (suitUpgradeTab == null)
        {
            return enough;
        }
        var silverNum = int.Parse(suitUpgradeTab["silver"]);
        int materialId = int.Parse(suitUpgradeTab["material_suit"]);
        int num = int.Parse(suitUpgradeTab["num_suit"]);
        var suitIsEnougt = CreateEquipConditionItem(materialId, num);
        materialId = int.Parse(suitUpgradeTab["material_part"]);
        num = int.Parse(suitUpgradeTab["num_part"]);
        var partIsEnougt = CreateEquipConditionItem(materialId, num);
        materialId = int.Parse(suitUpgradeTab["material_level"]);
        num = int.Parse(suitUpgradeTab["num_level"]);
        var levelIsEnougt = CreateEquipConditionItem(materialId, num);
        var silverIsEnougt = CreateEquipConditionSilver(silverNum);
        if (suitIsEnougt && partIsEnougt && levelIsEnougt && silverIsEnougt)
        {
            enough = true;
        }
        return enough;
    }

    #endregion 装备升级

    #region 拼合宝石

    public static void CompoundGemOrMaterial(CompoundData data)
    {
    }

    #endregion

    #region 加载主属性相加后的数值
    /// <summary>
    /// Builds one entry per attribute in the item's main attribute group; keys are not merged. The
    /// formula is attribute × level value × quality fix × position fix, scaled by 100 and cut to
    /// two decimals, the same way as in GetEquipLastAttribute.
    /// </summary>
    public static List<StringFloatPair> GetEquipMainAttribute(int equipId, int quality)
    {
        List<StringFloatPair> equipAttriList = new List<StringFloatPair>();

        var mainAttributeID = ConfigMgr.Instance.getValue(equipId, "main_attribute", "item_equipment");
        var lvKey = ConfigMgr.Instance.getValue(equipId, "item_level", "item_equipment");
        var posId = ConfigMgr.Instance.getValue(equipId, "type", "item_equipment");
        var attri = ConfigMgr.Instance.getValue(mainAttributeID, "attribute", "attribute_group", true);
        attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);
        var attriArry = attri.Split(';');
        for (int i = 0; i < attriArry.Length; i++)
        {
            var attriKey = attriArry[i].Split(':');
            var attriKeyName = attriKey[0];
            var attriVal = int.Parse(attriKey[1]) * 0.0001f;
            // Unlike the per-instance methods, the level key is the item's own item_level, read
            // directly from item_equipment.
            var lvConfigVal = ConfigMgr.Instance.getValue(lvKey, mainAttributeID, "attribute_group_level", true);
            //读配置
            var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
            var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
            var posConfigFloat = int.Parse(posConfigVal) * 0.01f;
            // Quality is a percentage here: a fix value of 120 gives a factor of 1.2.
            var qualityConfigVal = ConfigMgr.Instance.getValue(quality, "fix", "suit_quality_fix");
            var qualityConfigFloat = int.Parse(qualityConfigVal) * 0.01f;
            //公式
            var equipAttribute = new StringFloatPair(attriKeyName, (int)(attriVal * lvConfigFloat * qualityConfigFloat * posConfigFloat * 10000) * 0.01f);
            equipAttriList.Add(equipAttribute);
        }
        return equipAttriList;
    }
    #endregion

    #region 精炼装备属性

    /// <summary>
    /// Uses the item's quenching group with a fixed multiplier of 1.8 in place of a per-equip
    /// rValue. The result is cut to two decimals the same way as the main attributes. Duplicate
    /// keys stay as separate entries.
    /// </summary>
    public static List<EquipAttribute> GetEquipRefineAttribute(int equipId)
    {
        List<EquipAttribute> equipAttriList = new List<EquipAttribute>();

        var quenching = ConfigMgr.Instance.getValue(equipId, "quenching", "item_equipment");
        var lvKey = ConfigMgr.Instance.getValue(equipId, "item_level", "item_equipment");
        var posId = ConfigMgr.Instance.getValue(equipId, "type", "item_equipment");
        var attri = ConfigMgr.Instance.getValue(quenching, "attribute", "attribute_group", true);
        attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);
        var attriArry = attri.Split(';');
        for (int i = 0; i < attriArry.Length; i++)
        {
            var attriKey = attriArry[i].Split(':');
            var attriKeyName = attriKey[0];
            var attriVal = int.Parse(attriKey[1]) * 0.0001f;
            var lvConfigVal = ConfigMgr.Instance.getValue(lvKey, quenching, "attribute_group_level", true);
            //读配置
            var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
            var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
            var posConfigFloat = int.Parse(posConfigVal) * 0.01f;

            //公式
            var equipAttribute = new EquipAttribute { attriKey = attriKeyName, attriValue = (int)(attriVal * lvConfigFloat * posConfigFloat * 1.8f * 10000) * 0.01f };
            equipAttriList.Add(equipAttribute);
        }
        return equipAttriList;
    }

    #endregion

    #region 生成精炼的随机属性值实际为订单属性的一部分
    /// <summary>
    /// Uses the same formula as GetEquipRefineAttribute, but reads the level row with the fixed
    /// "50" key, as GetRefineProgress does. The raw float is returned with no scaling by 100 and no
    /// cut to two decimals.
    /// </summary>
    public static List<EquipAttribute> GetEquipRefineRandomAttribute(int equipId)
    {
        List<EquipAttribute> equipAttriList = new List<EquipAttribute>();

        var quenching = ConfigMgr.Instance.getValue(equipId, "quenching", "item_equipment");
        var posId = ConfigMgr.Instance.getValue(equipId, "type", "item_equipment");
        var attri = ConfigMgr.Instance.getValue(quenching, "attribute", "attribute_group", true);
        attri = attri.Replace("(", string.Empty).Replace(")", string.Empty);
        var attriArry = attri.Split(';');
        for (int i = 0; i < attriArry.Length; i++)
        {
            var attriKey = attriArry[i].Split(':');
            var attriKeyName = attriKey[0];
            var attriVal = int.Parse(attriKey[1]) * 0.0001f;
            var lvConfigVal = ConfigMgr.Instance.getValue("50", quenching, "attribute_group_level", true);
            //读配置
            var lvConfigFloat = int.Parse(lvConfigVal) * 0.0001f;
            var posConfigVal = ConfigMgr.Instance.getValue(posId, "fix", "suit_position_fix", true);
            var posConfigFloat = int.Parse(posConfigVal) * 0.01f;

            //公式
            var equipAttribute = new EquipAttribute { attriKey = attriKeyName, attriValue = attriVal * lvConfigFloat * posConfigFloat * 1.8f };
            equipAttriList.Add(equipAttribute);
        }
        return equipAttriList;
    }

    #endregion

    #region 锻造操作的场景材料的tips    
    /// <summary>
    /// Sets up press and drag handlers on an icon to show or hide a text tip built from name,
    /// description and owned count. The handlers are assigned, not added, so calling this again on
    /// the same icon replaces the earlier pair. tipsHidden is captured by both lambdas, and that
    /// shared variable is how the drag handler knows whether the tip is showing.
    /// </summary>
    public static void ShopMaterialTips(Transform itemIcon, int itemHaveNum, string name, string descri)
    {
        Vector2 tipsPostion;
        var tipsHidden = false;
        var tips = string.Format("{0}\n{1}\n{2}", name, descri, string.Format(I18N.T("move_6"), itemHaveNum));
        UIEventListener.Get(itemIcon).onPress = (go, state) =>
        {
            tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            // Moves the tip right of the press point, further when the point is left of screen x
            // 0: x -200 becomes -95, while x 150 becomes 210.
            tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x + 105 : tipsPostion.x + 60;
            tipsPostion.y += 35;
            // A press makes the tip visible and marks it shown; releasing marks it hidden.
            tipsHidden = !state;
            UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false);
        };
        UIEventListener.Get(itemIcon).onDrag = (go, ve) =>
        {
            // A drag of 2 or more on either axis hides the tip. Marking it hidden afterwards makes
            // later drag moves skip the hide call until the next press.
            if (Mathf.Abs(ve.x) >= 2 || Mathf.Abs(ve.y) >= 2)
            {
                if (!tipsHidden)
                {
                    UIMgr.Instance.ExplainTips(tips, false, Vector2.zero, TipDirection.Bottom2Top, true, Vector2.zero,
                        true);
                    tipsHidden = true;
                }
            }
        };
    }
    #endregion

    #region 装备分解获取奖励
    /// <summary>
    /// Lists decompose rewards with materials first and gems after. The size check runs after each
    /// Add, so the materials loop stops at 51 entries, and the gem loop still adds one more before
    /// its own check; the list can therefore hold up to 52 entries.
    /// </summary>
    public static List<RewardListItem> GetEquipDecomposeRewardList(List<EquipmentInfo> equipList)
    {
        var result = new List<RewardListItem>();
        var materialDictionary = GetEquipDecomposeMaterials(equipList);
        foreach (var item in materialDictionary)
        {
            result.Add(new RewardListItem { ItemCount = item.Value, ItemId = item.Key, RewardType = ItemMgr.RewardType.Material });
            //超过50项就截止
            if (result.Count > 50)
            {
                break;
            }
        }
        materialDictionary = GetEquipDecomposeGems(equipList);
        foreach (var item in materialDictionary)
        {
            result.Add(new RewardListItem { ItemCount = item.Value, ItemId = item.Key, RewardType = ItemMgr.RewardType.Gem });
            //超过50项就截止
            if (result.Count > 50)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts each gem id across the gem slots of every equip; every slot holding an id adds 1. Ids
    /// of zero or below are skipped. A null or empty list and any null equip are logged and
    /// skipped.
    /// </summary>
    private static Dictionary<int, int> GetEquipDecomposeGems(List<EquipmentInfo> equipList)
    {
        var gemDictionary = new Dictionary<int, int>();
        if (equipList == null || equipList.Count == 0)
        {
            Log.ETag("equip","equipList is null");
            return gemDictionary;
        }

        for (int i = 0, imax = equipList.Count; i < imax; i++)
        {
            var equip = equipList[i];
            if (equip == null)
            {
                Log.ETag("equip","equip is null");
                continue;
            }
            var equipData = ProtocolExtend.GetExtendData(equip);
            for (int j = 0; j < equipData.Infos.Count; j++)
            {
                GemInfo gemData = equipData.Infos[j];
                int gemId = gemData.GemId;
                if (gemId > 0)
                {
                    if (!gemDictionary.ContainsKey(gemId))
                    {
                        gemDictionary[gemId] = 0;
                    }
                    ++(gemDictionary[gemId]);
                }
            }
        }
        return gemDictionary;
    }

    /// <summary>
    /// Sums, across all equips, the materials listed in each equip's suit_decompose row. Equips are
    /// skipped when they are null, have no suit or equip_level value, or have no matching row.
    /// </summary>
    private static Dictionary<int, int> GetEquipDecomposeMaterials(List<EquipmentInfo> equipList)
    {
        var materialDictionary = new Dictionary<int, int>();
        if (equipList == null || equipList.Count == 0)
        {
            Log.ETag("equip","equipList is null");
            return materialDictionary;
        }
        for (int i = 0, imax = equipList.Count; i < imax; i++)
        {
            EquipmentInfo equip = equipList[i];
            if (equip == null)
            {
                Log.ETag("equip","equip is null");
                continue;
            }
            var item = (int)equip.item_id;
            var suit = ConfigMgr.Instance.getValue(item, "suit", "item_equipment");
            if(string.IsNullOrEmpty(suit))
            {
                continue;
            }
            var level = ConfigMgr.Instance.getValue(item, "equip_level", "item_equipment");
            if (string.IsNullOrEmpty(level))
            {
                continue;
            }

            // Packs the row key as quality × 100000 + suit × 1000 + (pos + 1) × 100 + level.
            // Example: quality 3, suit 12, pos 1, level 5 → 300000 + 12000 + 200 + 5 = 312205. The
            // key stays unique only while level is below 100, pos + 1 below 10 and suit below 100.
            var id = equip.quality * 100000 + int.Parse(suit) * 1000 + (equip.pos + 1) * 100 + int.Parse(level);
            
            var line = ConfigMgr.Instance.getLine(id.ToString(), "suit_decompose", true);
            if(line == null)
            {
                continue;
            }
            // Reads up to four material and count column pairs. An empty pair is skipped; it is
            // logged as a config error for slots 1 to 3, but the fourth slot may be empty without
            // a log.
            for(int j = 1; j <= 4; ++j)
            {
                var materialStr = line[string.Format("material_{0}",j)];
                var numStr = line[string.Format("num_{0}",j)];
                if (string.IsNullOrEmpty(materialStr) || string.IsNullOrEmpty(numStr))
                {
                    if (j != 4)
                    {
                        Log.ETag("cfg", "the config is err suit_decompose id {0}", id);
                    }
                    continue;
                }
                var materialId = int.Parse(materialStr);
                var num = int.Parse(numStr);
                if (!materialDictionary.ContainsKey(materialId))
                {
                    materialDictionary[materialId] = 0;
                }
                    materialDictionary[materialId] += num;
            }
        }
        return materialDictionary;
    }
    #endregion

    #region 按照进度
    /// <summary>
    /// Looks up the suit_refine row by the progress value from GetRefineProgress. This may be null
    /// when that value has no row.
    /// </summary>
    private static Dictionary<string, string> GetRefineData(int refineProgress)
    {
        var refineData = ConfigMgr.Instance.getLine(refineProgress, "suit_refine");
        return refineData;
    }
    #endregion
    
    #region 判断银币是否足够
    /// <summary>
    /// Compares the current castle's silver resource with the amount needed; an equal amount is
    /// enough.
    /// </summary>
    private static bool CreateEquipConditionSilver(int num)
    {
        var castleInfo = DataMgr.CurCastleInfo;
        var numTmp = castleInfo.GetResNum("sliver");
        return numTmp >= num;
    }
    #endregion

    #region 判断材料是否足够
    /// <summary>
    /// Compares the warehouse count of the material with the amount needed; an equal amount is
    /// enough.
    /// </summary>
    private static bool CreateEquipConditionItem(int itemId, int num)
    {
        var resNum = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        return resNum >= num;
    }
    #endregion
}
