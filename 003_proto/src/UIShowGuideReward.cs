/*
 * Shows a short reward popup for a gift id passed as the open argument. The gift's item string is
 * read from the plot_send_item table and parsed into reward entries. Each entry is drawn by
 * filling a template slot and cloning it into a cloned grid. The grid is placed in the reward
 * panel and given a ReWardShowItem, and after two seconds the window raises the
 * guide-reward-complete event and closes itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShowGuideReward : UIBase
{
    private const float RewardViewTime = 2.0f;
    private readonly string UIAssetName = "ShowGuideRewardUI";

    private Transform  m_RewardPanel;
    private Transform  m_GridItem;
    private Transform  m_Reward_item;
    private Transform  m_Reward_army;

    private UISprite m_Icon;
    private UISprite m_IconArmy;
    private UILabel m_lbl_Count;
    private UILabel m_lbl_Count_Army;

    private int giftId; 

    /// <summary>
    /// Back does nothing here, so the popup is left to its timed close.
    /// </summary>
    public override void ClickReturnBack()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        // The open argument is read as an int gift id.
        giftId = this.GetArgData<int>();
        m_RewardPanel = getChild("RewardPanel");      
        m_GridItem = getChild("GridItem");
        m_Reward_item = getChild("RewardItem");
        m_Reward_army = getChild("ArmyItem");
        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_IconArmy = getElement<UISprite>(m_Reward_army.transform, "Icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");
        m_lbl_Count_Army = getElement<UILabel>(m_Reward_army.transform, "lbl_Des");
        SetReWard(giftId);
    }

    protected override void handleLanguage()
    {
    }


    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    private void SetReWard(int id)
    {
        // Entries are added to a clone of the grid template, not to the template itself.
        Transform itemItem = UnityEngine.UnityEngineExtends.InstantiateObj(m_GridItem);
        UIGrid itemGrid = itemItem.gameObject.GetComponent<UIGrid>();
        string useItemId = "plot_send_item";
        string gift = ConfigMgr.Instance.getValue(id, "item", useItemId);
        List<RewardListItem> itemReward = gift.ParseItemData();

        for (int i = 0; i < itemReward.Count; i++)
        {
            Transform obj = null;
            var itemData = itemReward[i];
            if (itemData.RewardType == ItemMgr.RewardType.Army)
            {
                // The shared template icon and label are filled first and then cloned, so each
                // clone keeps the values set for its own entry. Army entries use the army template
                // and all others the item template.
                InitArmy(m_IconArmy, m_lbl_Count_Army, itemData.ItemId, itemData.ItemCount);
                obj = UnityEngine.UnityEngineExtends.InstantiateObj(m_Reward_army);
            }
            else
            {
                InitItem(m_Icon, m_lbl_Count, itemData.ItemId, itemData.ItemCount);
                obj = UnityEngine.UnityEngineExtends.InstantiateObj(m_Reward_item);
            }
            UIUsefulTool.SetGridChild(obj, itemGrid.transform);
        }
        // The children are laid out once all are added, and the grid is then moved under the
        // reward panel.
        itemGrid.Reposition();
        UIUsefulTool.SetGridChild(itemGrid.transform, m_RewardPanel.transform);
        itemGrid.gameObject.AddComponent<ReWardShowItem>().Init(true);

        // Invoke calls Close_UI by name after RewardViewTime seconds.
        Invoke("Close_UI", RewardViewTime);
    }


    /// <summary>
    /// Fills an icon from the item_bag icon_show column with a +count label, and hides its bg0
    /// frame when one exists.
    /// </summary>
    private void InitRes(UISprite icon, UILabel lbl, int id, int count)
    {
        var bg0 = getElement<UISprite>(icon.transform, "bg0");
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon_show", "item_bag");
        lbl.text = "+" + count;
        if (bg0)
        {
            bg0.gameObject.SetActive(false);
        }    
    }
    /// <summary>
    /// Unlike InitRes, this dereferences bg0 without a check. The frame is shown, its sprite chosen
    /// from the item's rare value, and the item count built from the whole item_bag row.
    /// </summary>
    private void InitItem(UISprite icon, UILabel lbl, int id, int count)
    {
        var bg0 = getElement<UISprite>(icon.transform, "bg0");
        bg0.gameObject.SetActive(true);
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
        lbl.text = "+" + count;
        bg0.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(id, "rare", "item_bag"));
        Utils.CreateItemCount(bg0.transform, ConfigMgr.Instance.getTable("item_bag")[id.ToString()]);
    }
    private void InitArmy(UISprite icon, UILabel lbl, int id, int count)
    {
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "fight_arms");
        lbl.text = "+" + count;
    }

    private void Close_UI()
    {
        // The completion event is raised before the window closes.
        EventSysteam.RaiseCompleteGuideReward();
        Close();
    }

}
