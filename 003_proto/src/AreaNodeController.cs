/*
 * Sends the map area-node requests to the game server and handles the replies through one lazily
 * created AreaNodeData instance. Each public method builds a protobuf request, serialises it and
 * passes NetMgr a message id plus a response handler. Each handler deserialises the reply, acts
 * only when the error field is 0, and otherwise shows the server error dialog. The shop is a
 * two-step flow: OpenAreaShop records the node id, and BuyAreaNodeShopItem later sends that stored
 * id, so a purchase is tagged with the node whose shop was opened last. Results reach the rest of
 * the client through UI pages, award popups and EventMgr events.
 */
using UnityEngine;
using proto.new_message;
using System.Collections.Generic;

public class AreaNodeData{
	public long ZoneMinContribution{get;set;}
	
	static AreaNodeData inst;
	/// <summary>
	/// Node whose shop was opened last; it stays 0 until OpenAreaShop runs.
	/// </summary>
	int curAreaNodeId;
	
	AreaNodeData(){}
	/// <summary>
	/// Created on first access and reused afterwards. The constructor is private, so this property
	/// is the only way to obtain an instance.
	/// </summary>
	public static AreaNodeData Instance{
		get{
			if(inst == null) inst = new AreaNodeData();
			return inst;
		}
	}
	
	public void GetAreaNodeInfo(int areaNodeId){
		c2s_get_magic_point_info_request request = new c2s_get_magic_point_info_request();
		request.area_id = (uint)areaNodeId;
		byte[] bytes = Serialize.GetProtocolBuffer(request);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Point_Info_request, bytes, GetAreaNodeInfoResponse);
	}
	
	/// <summary>
	/// On success, converts the reply into a MagicPointInfo and opens the node info page with it as
	/// the page object.
	/// </summary>
	void GetAreaNodeInfoResponse(byte[] msg){
		s2c_get_magic_point_info_response response =Serialize.Gamelogic_Deserialize<s2c_get_magic_point_info_response>(msg);
		if(response.error == 0){
			MagicPointInfo magicPoint = GetMagicPointInfo(response);
			UIMgr.Instance.OpenWithObj(EUIPage.UI_Magic_Point_Info, magicPoint);
		}else{
			UIMgr.Instance.PopupServerErrorDialog(null, response.error);
		}
	}
	
	public void GetAreaNodeRevenue(int areaNodeId){
		c2s_Get_Magic_Goods_request request = new c2s_Get_Magic_Goods_request();
		request.area_id = (uint)areaNodeId;
		byte[] bytes = Serialize.GetProtocolBuffer(request);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Goods_request, bytes, GetAreaNodeRevenueResponse);
	}
	
	/// <summary>
	/// Shows the collected goods and contribution as two backpack awards with fixed item ids. It
	/// then raises EID_Up_Magic_Point_Goods with a MagicGoods whose goods and contribution are both
	/// 0.
	/// </summary>
	void GetAreaNodeRevenueResponse(byte[] msg){
		s2c_Get_Magic_Goods_response response = Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Goods_response>(msg);
		if(response.error_code == 0){
			MagicGoods mg = new MagicGoods(){goods = 0, contribution=0};
			List<ItemMgr.ItemStrByItemUse> item = new List<ItemMgr.ItemStrByItemUse>();
			item.Add(new ItemMgr.ItemStrByItemUse{ItemId = 111, ItemCount = (int)response.goods_info.goods, ItemType = ItemMgr.ItemType.backpack});
			item.Add(new ItemMgr.ItemStrByItemUse{ItemId = 110, ItemCount = (int)response.goods_info.contribution, ItemType = ItemMgr.ItemType.backpack});
			
			UIMgr.Instance.ShowAward(item);
			EventMgr.Instance.DispatchEvent(new CoreEvent<MagicGoods>(ECoreEventType.EID_Up_Magic_Point_Goods, mg));
		}else
			UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
	}
	
	public void SetAreaNodeArray(int areaNodeId, int arrayId){
		c2s_get_change_zone_circle_request request = new c2s_get_change_zone_circle_request();
		request.zone_id = (uint)areaNodeId;
		request.circle_id = (uint)arrayId;
		byte[] msg = Serialize.GetProtocolBuffer(request);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Change_Zone_Circle_request, msg, SetAreaNodeArrayResponse);
	}
	
	/// <summary>
	/// The circle's remaining time comes from the map_zone_circle config's duration_time for the
	/// returned circle_id, not from the reply. uint.Parse throws if that entry is not a
	/// non-negative integer.
	/// </summary>
	void SetAreaNodeArrayResponse(byte[] msg){
		s2c_get_change_zone_circle_response response = Serialize.Gamelogic_Deserialize<s2c_get_change_zone_circle_response>(msg);
		if(response.error == 0){
			MagicArray m = new MagicArray(){ma_id = response.circle_id, left_time = uint.Parse(ConfigMgr.Instance.getValue((int)response.circle_id, "duration_time", "map_zone_circle"))};
			EventMgr.Instance.DispatchEvent(new CoreEvent<MagicArray>(ECoreEventType.EID_User_Node_Circle, m));
		}else{
			UIMgr.Instance.PopupServerErrorDialog(null, response.error);
		}
	}
	
	public void OpenAreaShop(int areaNodeId){
		curAreaNodeId = areaNodeId;
		// shop_id comes from the node's map_zone_node row and must parse as an int, or int.Parse
		// throws before the page opens.
		int shopId = int.Parse(ConfigMgr.Instance.getValue(curAreaNodeId, "shop_id", "map_zone_node"));
		UIMgr.Instance.OpenWithInt(EUIPage.UI_Magic_Point_Shop, shopId);
	}
	
	/// <summary>
	/// itemCount is narrowed from long to uint for the request; the zone comes from curAreaNodeId.
	/// </summary>
	public void BuyAreaNodeShopItem(int itemId, long itemCount){
		c2s_get_magic_point_buy_request request = new c2s_get_magic_point_buy_request();
		request.zone_id = (uint)curAreaNodeId;
		request.item_id = (uint)itemId;
		request.item_count = (uint)itemCount;
		byte[] msg = Serialize.GetProtocolBuffer(request);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Point_Buy_request, msg, BuyAreaNodeShopItemResponse);
	}
	
	void BuyAreaNodeShopItemResponse(byte[] msg){
		s2c_get_magic_point_buy_response response = Serialize.Gamelogic_Deserialize<s2c_get_magic_point_buy_response>(msg);
		if(response.error == 0){
			UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_24"), false);
			// The reply's item_id names a map_zone_shop row. Its item column gives the inventory
			// item id, which is passed to RaiseNotifyItemUpdata together with the bought count.
			int itemId = int.Parse(ConfigMgr.Instance.getValue((int)response.item_id, "item", "map_zone_shop"));
			EventSysteam.RaiseNotifyItemUpdata(itemId, (int)response.item_count);
		}else{
			UIMgr.Instance.PopupServerErrorDialog(null, response.error);
		}
	}
	
	/// <summary>
	/// Copies the reply into a MagicPointInfo. When arrayInfo.left_time is positive, the current
	/// server time is subtracted from it, so 1000100 with a server time of 1000000 becomes 100.
	/// buffInfo.left_time is only logged and keeps its raw value.
	/// </summary>
	MagicPointInfo GetMagicPointInfo(s2c_get_magic_point_info_response response){
		MagicPointInfo magicPoint = new MagicPointInfo(){
			areaId = (int)response.area_id,
			arrayInfo = response.array_info,
			buffInfo = response.buff_info,
			goodsInfo = response.goods_info,
			leagueInfo = response.league_info,
			state = (int)response.state,
			time = response.time};
		Debug.LogError(magicPoint.time+"\t"+magicPoint.state);
		if(magicPoint.arrayInfo != null && magicPoint.arrayInfo.left_time > 0)
			magicPoint.arrayInfo.left_time -= (uint)DateTimeUtil.ServerTime;
		if(magicPoint.buffInfo != null && magicPoint.buffInfo.left_time > 0)
			Log.ETag("magicPointInfo.buffInfo.left_time", "++{0}", magicPoint.buffInfo.left_time);
		return magicPoint;
	}
}

/// <summary>
/// 魔力节点信息，用于显示在魔力界面
/// </summary>
public class MagicPointInfo{
	/// <summary>
	/// areaId and state are cast to int from the reply in GetMagicPointInfo; the other fields hold
	/// the reply's message objects directly.
	/// </summary>
	public int areaId, state;
	public uint time;
	public MagicLeague leagueInfo;
	public MP_BUFF buffInfo;
	public MagicArray arrayInfo;
	public MagicGoods goodsInfo;
}
