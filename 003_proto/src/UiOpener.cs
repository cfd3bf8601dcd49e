/*
 * Static shortcuts that open UI pages through UIMgr.
 */
using System.Collections.Generic;
using proto;
using proto.new_message;

public static class UiOpener
{
    public static  void OpenTechnology(int techType = 0, int techId = 0)
    {
        // Packs techType as the key and techId as the value; both default to 0 when omitted.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Technology, new KeyValuePair<int, int>(techType, techId));
    }

    public static void OpenRewardUi(List<Reward_Item_Data> datas)
    {
        // Converts each reward entry into a RewardListItem, with ItemMgr mapping item_type to both
        // an item type and a reward type.
        var list = new List<RewardListItem>();
        for (int i = 0, count = datas.Count; i < count; i++)
        {
            var data = datas[i];
            list.Add(new RewardListItem
            {
                ItemCount = data.item_num,
                ItemId = data.item_id,
                ItemType = ItemMgr.Instance.GetItemTypeByType(data.item_type),
                RewardType = ItemMgr.Instance.GetRewardType(data.item_type)
            });
        }

        UIMgr.Instance.OpenWithList(EUIPage.UI_Get_LiveNessBox, list);
    }
}
