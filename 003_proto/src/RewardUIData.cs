/*
 * RewardItem holds what one reward entry shows: it is either created with only a type, or filled
 * from a numeric message type, an id and a count by reading icons, names and other fields from
 * config tables and localizing the text. RewardUIData groups such items under an operation type
 * and value, and starts with an empty list so callers can add items straight away.
 */
using System.Collections.Generic;

public class RewardItem{

    public  RewardItemType RType;
    public int RItemId;
    public int RItemCount;
    public string RWordValue;
    public string IconName;

    public string Rare;
    public string Value;
    public string LeftCorner;
    public string Des;
    public bool IsItem;

    public RewardItem(RewardItemType type)
    {
        this.RType = type;
    }

    /// <summary>
    /// Types 1 and 2 use fixed icons and texts and ignore id. Type 3 takes its icon from a fixed
    /// config row and its name from the item table. Type 4 reads every display field from the
    /// item_bag row for id and marks the entry as an item. Any other type leaves all fields at
    /// their defaults, and this constructor does not set RType.
    /// </summary>
    public RewardItem(int reMsgType, int id, int count) {
        switch (reMsgType)
        { 
            case 1:
                IconName = "Union_Resources_9";
                RItemCount = count;
                RWordValue = I18N.T("resources_11");
                Rare = "2";
                break;
            case 2:
                IconName = "Union_Resources_8";
                RItemCount = count;
                RWordValue = I18N.T("resources_12");
                break;
            case 3:
                IconName = ConfigMgr.Instance.getValue("levelup_btn_2","name","appkeyicon", true);
                RItemCount = count;
                RWordValue = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag"));
                break;
            case 4:
                IconName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
                RItemCount = count;
                // The item's key_name text is used as a format string, with the item's lv value
                // inserted into it.
                RWordValue = string.Format(I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag")), ConfigMgr.Instance.getValue(id, "lv", "item_bag"));
                Des = I18N.T(ConfigMgr.Instance.getValue(id, "key_description", "item_bag"));
                Rare = ConfigMgr.Instance.getValue(id, "rare", "item_bag");
                Value = ConfigMgr.Instance.getValue(id, "value", "item_bag");
                LeftCorner = ConfigMgr.Instance.getValue(id, "left_corner", "item_bag");
                IsItem = true;
                break;
        }
    }
}

public class RewardUIData{

    public int ROprType;
    public int ROprValue;
    public List<RewardItem> RItemList;

    public RewardUIData(int opType)
    {
        ROprType = opType;
        RItemList = new List<RewardItem>();
    }
}
