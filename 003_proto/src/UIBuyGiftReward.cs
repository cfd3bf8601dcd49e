/*
 * Shows a short-lived popup listing what a purchase grants. Open starts loading the "TaskReWardUI"
 * asset. fillContent then reads the pay id passed as the argument, looks up that purchase's type
 * and packet in the pay table, and maps the type to the package table that holds the packet's
 * price, gold and item list. The reward template's icon and label are rewritten and then cloned
 * into a fresh grid, once for the gold and once per item, so each clone captures the values set
 * just before it. The popup closes itself after RewardViewTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuyGiftReward : UIBase
{
    /// <summary>
    /// Seconds the reward grid stays on screen before Invoke runs Close_UI.
    /// </summary>
    private const float RewardViewTime = 2;
    private UnityEngine.Transform m_RewardPanel;
    private UnityEngine.Transform m_GridItem;
    private UnityEngine.Transform m_Reward_item;
    private UISprite m_Icon;
    private UILabel m_lbl_Count;
    private int payId;
    /// <summary>
    /// Left empty, so the back action does not close this popup; it closes through the Invoke timer
    /// in SetReWard.
    /// </summary>
    public override void ClickReturnBack() { }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TaskReWardUI");
    }
    protected override void fillContent()
    {
        payId = GetArgData<int>();
        m_RewardPanel = getChild("RewardPanel");
        m_GridItem = getChild("GridItem");
        m_Reward_item = getChild("RewardItem");
        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");
        SetReWard(payId);
    }
    void SetReWard(int id)
    {
        // Each call clones the GridItem template into a new grid, and all reward entries are
        // parented to that grid.
        var rewardGrid = UnityEngineExtends.InstantiateObj(m_GridItem);
        var m_Grid = rewardGrid.gameObject.GetComponent<UIGrid>();
        var table = GalveniaSDK.GetPayTable();
        string type = ConfigMgr.Instance.getValue(id, "type", table);
        string packetId = ConfigMgr.Instance.getValue(id, "packetID", table);
        string key = string.Empty;
        // The pay table's type picks the package table: "0" permanent, "1" package, "3" tehui, "4"
        // jijin_cz. Type "2" and unknown types leave key empty.
        switch (type)
        {
            case "0":
                key = "gold_package_permanent";
                break;
            case "1":
                key = "gold_package";
                break;
            case "2":
                key = string.Empty;
                break;
            case "3":
                key = "gold_tehui";
                break;
            case "4":
                key = "gold_jijin_cz";
                break;
            default:
                break;
        }
        // The stored price is in hundredths: 499 becomes 4.99. int.Parse throws if the price
        // column is empty or not a number.
        string price = (int.Parse(ConfigMgr.Instance.getValue(packetId, "price", key, true)) / 100f).ToString();
        string itemList = ConfigMgr.Instance.getValue(packetId, "item_list", key, true);
        if (string.IsNullOrEmpty(itemList))
        {
            // An empty or missing item list becomes "{}", so ParseItemData receives an empty
            // object instead of an empty string.
            itemList = "{}";
        }
        List<RewardListItem> m_ItemsLists = StringExtend.ParseItemData(itemList);
        string copper = ConfigMgr.Instance.getValue(packetId, "gold", key, true);
        UnityEngine.Transform reward_item = null;
        // A gold entry is added only when the package has a gold value. Its icon comes from the
        // "icon_show" column of item_bag row 6.
        if (!string.IsNullOrEmpty(copper))
        {
            var count = int.Parse(copper);
            InitRes(m_Icon, m_lbl_Count, 6, count);
            // The shared template is filled first and cloned after, so this order decides what the
            // clone shows.
            reward_item = UnityEngineExtends.InstantiateObj(m_Reward_item);
            UIUsefulTool.SetGridChild(reward_item, m_Grid.transform);
        }
        for (int i = 0, max = m_ItemsLists.Count; i < max; i++)
        {
            InitItem(m_Icon, m_lbl_Count, m_ItemsLists[i].ItemId, m_ItemsLists[i].ItemCount);
            reward_item = UnityEngineExtends.InstantiateObj(m_Reward_item);
            UIUsefulTool.SetGridChild(reward_item, m_Grid.transform);
        }
        // The grid is laid out only after every child is added, and only then moved under the
        // reward panel.
        m_Grid.Reposition();
        UIUsefulTool.SetGridChild(m_Grid.transform, m_RewardPanel.transform);
        m_Grid.gameObject.AddComponent<ReWardShowItem>().Init();
        // Invoke looks the method up by name, so renaming Close_UI would stop the timer without a
        // compile error.
        Invoke("Close_UI", RewardViewTime);
    }
    void InitRes(UISprite icon, UILabel lbl, int id, int count)
    {
        // Gold entries hide the bg0 rarity frame. The null check lets templates without a frame
        // pass.
        UISprite bg0 = getElement<UISprite>(icon.transform, "bg0");
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon_show", "item_bag");
        lbl.text = "+" + count;
        if (bg0)
        {
            bg0.gameObject.SetActive(false);
        }
    }
    void InitItem(UISprite icon, UILabel lbl, int id, int count)
    {
        // bg0 is switched back on because InitRes may have hidden it on the same template. There
        // is no null check here, so the template must contain a bg0 child.
        UISprite bg0 = getElement<UISprite>(icon.transform, "bg0");
        bg0.gameObject.SetActive(true);
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
        lbl.text = "+" + count;
        // The frame sprite comes from the item's "rare" value through Utils.GetQ. The item's whole
        // item_bag row is then passed to Utils.CreateItemCount under the frame.
        bg0.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(id, "rare", "item_bag"));
        Utils.CreateItemCount(bg0.transform, ConfigMgr.Instance.getTable("item_bag")[id.ToString()], false);
    }
    void Close_UI()
    {
        Close();
    }
}
