/*
 * Keeps the group-purchase list as static state. Parse clears the list and, when errcode is 0,
 * adds one GroupPurchaseItemData per server entry. It then raises OnLeagueShopRespEvt with the
 * error code, so listeners read GroupPurchaseItemDatas after it is filled. A failed response
 * leaves the list empty.
 */
using System.Collections.Generic;
using proto.new_message;

public class GroupPurchaseItemData //团购数据
{
    public int EndTime { get; set; }

    public int ItemCount { get; set; } //数量

    public long CurPrice { get; set; } //折扣价格

    public List<int> Joins { get; set; } //已参与者

    /// <summary>
    /// Stored as text, which Parse builds from the server's numeric members value.
    /// </summary>
    public string MinMember { get; set; } //最少成员要求

    public int ItemId { get; set; } //道具ID
}

public static class AllianceShopDataModel
{
    public static List<GroupPurchaseItemData> GroupPurchaseItemDatas { get; private set; }

    static AllianceShopDataModel()
    {
        GroupPurchaseItemDatas = new List<GroupPurchaseItemData>();
    }

    /// <summary>
    ///     联盟商店团购列表更新
    /// </summary>
    public static event IntegerHandler OnLeagueShopRespEvt;

    //响应请求团购列表
    public static bool Parse(s2c_league_group_shop_response resp)
    {
        if (GroupPurchaseItemDatas == null)
        {
            GroupPurchaseItemDatas = new List<GroupPurchaseItemData>();
        }

        GroupPurchaseItemDatas.Clear();

        if (resp.errcode == 0)
        {
            LeagueShopInfo tLeagueShopInfo = resp.gpshopRecords;
            List<LeagueGroupShopInfo> lLeagueGroupShopInfos= tLeagueShopInfo.gp;
            int max = lLeagueGroupShopInfos.Count;
            for (int i = 0;i<max;i++)
            {
                LeagueGroupShopInfo tLeagueGroupShopInfo = lLeagueGroupShopInfos[i];
                // Each server entry is copied field by field. members becomes text, so 5 becomes
                // "5", and the joins ids are cast to int for the HasIn check.
                GroupPurchaseItemDatas.Add(new GroupPurchaseItemData
                {
                    EndTime = tLeagueGroupShopInfo.end_time,
                    ItemId = (int) tLeagueGroupShopInfo.item_id,
                    ItemCount = tLeagueGroupShopInfo.item_count,
                    Joins = tLeagueGroupShopInfo.joins.ConvertAll(it => (int) it),
                    MinMember = string.Empty + tLeagueGroupShopInfo.members,
                    CurPrice = tLeagueGroupShopInfo.price
                });
            }
        }

        if (OnLeagueShopRespEvt != null)
        {
            OnLeagueShopRespEvt(resp.errcode);
        }

        // Returns errcode == 0; the event has already fired on success and on failure.
        return resp.errcode == 0;
    }
}
