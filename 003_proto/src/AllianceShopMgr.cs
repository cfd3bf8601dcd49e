/*
 * Holds the alliance shop's item list as a scene singleton: Awake publishes the instance and
 * OnDestroy clears it. Each request method serializes a proto request and registers its response
 * handler with NetMgr. A successful response rebuilds the item groups through RechangeItem and
 * then raises an EventSysteam UI event. The list response also stores LeftTime.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
///     联盟商店界面管理类
/// </summary>
public class AllianceShopMgr : MonoBehaviour
{
    /// <summary>
    /// Set from a successful list response, or set to -1 when that response carries error code
    /// 2432.
    /// </summary>
    public int LeftTime;
    public int GroupPurchaseMaxTime = 2 * 60 * 60;
    private static AllianceShopMgr _instance;
    private readonly List<shop_item> _shopItemGroup = new List<shop_item>();
    /// <summary>
    /// Items grouped by the union_shop type column. An item goes into ItemGroupByGX when its
    /// res_type is 1 and into ItemGroupByType otherwise.
    /// </summary>
    public Dictionary<int, List<shop_item>> ItemGroupByType = new Dictionary<int, List<shop_item>>();
    public Dictionary<int, List<shop_item>> ItemGroupByGX = new Dictionary<int, List<shop_item>>();

    public static AllianceShopMgr Instance
    {
        get { return _instance; }
    }

    protected void Awake()
    {
        _instance = this;
    }

    protected void OnDestroy()
    {
        _instance = null;
    }

    public void c2s_league_build_shop_list_request()
    {
        var msg = new c2s_league_build_shop_list_request();
        msg.reverse = "{}";
        var data = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((short) message_id.MSG_ID_league_build_shop_list_request, data,
            s2c_league_build_shop_list_response);
    }

    public void c2s_league_shop_buy_item_request(int itemId, int count)
    {
        var msgRequest = new c2s_league_shop_buy_item_request {item_id = (uint) itemId, item_count = count};
        var data = Serialize.GetProtocolBuffer(msgRequest);
        NetMgr.Instance.SendMessageToGameSvr((short) message_id.MSG_ID_league_shop_buy_item_request, data,
            s2c_league_shop_buy_item_response);
    }

    private void s2c_league_build_shop_list_response(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_league_build_shop_list_response>(msg);
        // Any other nonzero error code leaves LeftTime and the groups unchanged.
        if (response.error_code == 0)
        {
            LeftTime = response.left_time;
            RechangeItem(response.item_list);
            EventSysteam.Raises_UptateAShopUI();
        }
        else if (response.error_code == 2432)
        {
            LeftTime = -1;
        }
    }

    private void s2c_league_shop_buy_item_response(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_league_shop_buy_item_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_24"), false);
            Log.I("联盟商店", "购买后返回最新的商店道具列表{0}", s2c_league_shop_buy_item_responseExtend.ToJson(response));
            RechangeItem(response.item_list);
            EventSysteam.Raises_ABuyReturn();
        }
        else
        {
            UnityEngine.Debug.LogError("ResponseMsg.error_code=" + response.error_code);
        }
    }

    private void RechangeItem(List<shop_item> items)
    {
        // Both dictionaries are cleared before filling, so no list from an earlier response
        // survives the rebuild.
        _shopItemGroup.Clear();
        _shopItemGroup.AddRange(items);
        ItemGroupByType.Clear();
        ItemGroupByGX.Clear();
        for (int i = 0; i < _shopItemGroup.Count; i++)
        {
            int id = (int) _shopItemGroup[i].item_id;
            string type = ConfigMgr.Instance.getValue(id, "type", "union_shop");
            string key = ConfigMgr.Instance.getValue(id, "res_type", "union_shop");
            // Items with no type in union_shop are left out of both groups.
            if (string.IsNullOrEmpty(type))
                continue;
            int typeKey = int.Parse(type);
            int resType = int.Parse(key);
            // Example: A (type 2, res_type 1) and B (type 2, res_type 0) give ItemGroupByGX[2] =
            // [A] and ItemGroupByType[2] = [B].
            if (resType == 1)
            {
                if (ItemGroupByGX.ContainsKey(typeKey))
                {
                    ItemGroupByGX[typeKey].Add(_shopItemGroup[i]);
                }
                else
                {
                    List<shop_item> tempList = new List<shop_item> {_shopItemGroup[i]};
                    ItemGroupByGX.Add(typeKey, tempList);
                }
            }
            else
            {
                if (ItemGroupByType.ContainsKey(typeKey))
                {
                    ItemGroupByType[typeKey].Add(_shopItemGroup[i]);
                }
                else
                {
                    List<shop_item> tempList = new List<shop_item> {_shopItemGroup[i]};
                    ItemGroupByType.Add(typeKey, tempList);
                }
            }
        }
    }
}
