/*
 * Shows earned items as a group that pops in, waits, then shrinks and slides away. Lists come from
 * the open argument or from ADD_ProductionShow events. Each list gets its own copy of the Grid
 * template, with the first four items in Grid0 and the rest in Grid1, and icons and frames looked
 * up by item type. list_item holds every live group, and the page closes when the last tween
 * finishes, so overlapping lists keep it open.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIRewardShow : UIBase
{
    #region  属性数据
    private UIPanel m_RewardGrid;
    private Vector3 pos_to;
    private float m_duration_S;//周期
    private Transform m_Reward_item;

    private List<Transform> list_item;
    private Transform rewardGrid;

    private readonly string UIAssetName = "RewardPanel";
    #endregion

    #region  生命周期函数

    public UIRewardShow()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<ItemMgr.ItemStrByItemUse>>(EventMgr.EventType.ADD_ProductionShow, UpAwardData);
    }

    protected override void fillContent()
    {
        BindShowGetReward();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<ItemMgr.ItemStrByItemUse>>(EventMgr.EventType.ADD_ProductionShow, UpAwardData);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #endregion


    public override void ClickReturnBack()
    {
    }


    /// <summary>
    /// 绑定
    /// </summary>
    void BindShowGetReward()
    {
        var data = GetArgData<List<ItemMgr.ItemStrByItemUse>>();
        m_RewardGrid = m_PageUI.GetComponent<UIPanel>();
        // Raises this panel's depth by 2 when the UI_Empty page exists, so the rewards draw above
        // panels of lower depth. The callback returns false once the panel is gone.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!m_RewardGrid)
                return false;
            if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
                m_RewardGrid.depth += 2;
            return true;
        });
        this.m_Reward_item = getElement<Transform>("RewardItem");

        rewardGrid = getElement<Transform>("Grid");
        Show_Reward_Items(data);
    }

    void UpAwardData(CoreEvent<List<ItemMgr.ItemStrByItemUse>> e)
    {
        if (e.Data == null)
            return;
        Show_Reward_Items(e.Data);//显示奖励
    }

    private void Show_Reward_Items(List<ItemMgr.ItemStrByItemUse> taskItemData)
    {
        if (taskItemData == null)
        {
            return;
        }
        // i counts the items placed; with six items, 0–3 go to Grid0 and 4–5 to Grid1.
        int i = 0;
        if (list_item == null)
        {
            list_item = new List<Transform>();
        }
        Transform grid = rewardGrid.InstantiateObj();
        grid.SetParent(m_RewardGrid.transform, false);
        Transform grid0 = getElement<Transform>(grid, "Grid0");
        Transform grid1 = getElement<Transform>(grid, "Grid1");

        for (int j = 0; j < taskItemData.Count; j++)
        {
            Transform reward_item = m_Reward_item.InstantiateObj();
            UISprite spr_con = getElement<UISprite>(reward_item.transform, "Icon");
            UILabel lbl_count = getElement<UILabel>(reward_item.transform, "lbl_Des");
            UISprite bg = getElement<UISprite>(spr_con.transform, "bg0");
            spr_con.gameObject.SetActive(true);

            string spr_con_name = string.Empty;
            string item_name = string.Empty;
            switch (taskItemData[j].ItemType)
            {
                case ItemMgr.ItemType.backpack:
                case ItemMgr.ItemType.material:
                    spr_con_name = ConfigMgr.Instance.getValue(taskItemData[j].ItemId, "icon_show", "item_bag");
                    // Prefers icon_show and falls back to icon when icon_show is empty.
                    item_name = string.IsNullOrEmpty(spr_con_name) ? ConfigMgr.Instance.getValue(taskItemData[j].ItemId, "icon", "item_bag") : spr_con_name;
                    spr_con.spriteName = item_name;
                    bg.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(taskItemData[j].ItemId, "rare", "item_bag"));
                    // The item_bag table is indexed by the id as a string.
                    Utils.CreateItemCount(bg, ConfigMgr.Instance.getTable("item_bag")[taskItemData[j].ItemId.ToString()]);
                    break;
                // Types without a case keep the template's sprites.
                case ItemMgr.ItemType.equipment:
                    item_name = ConfigMgr.Instance.getValue(taskItemData[j].ItemId, "icon", "item_equipment");
                    spr_con.spriteName = item_name;
                    bg.spriteName = ItemMgr.Instance.GetItemQuality(taskItemData[j].ItemId, taskItemData[j].ItemType);
                    break;
            }
            // Counts are shown with a plus sign, so 5 becomes "+5".
            lbl_count.text = string.Format("+{0}", taskItemData[j].ItemCount);
            if (i <= 3)
            {
                UIUsefulTool.SetGridChild(reward_item, grid0.transform, true);
            }
            else
            {
                UIUsefulTool.SetGridChild(reward_item, grid1.transform, true);
            }

            i++;
        }
        // The group is tracked until its exit tween finishes.
        list_item.Add(grid);

        grid0.GetComponent<UIGrid>().Reposition();
        grid1.GetComponent<UIGrid>().Reposition();

        Larger_item_Effect(grid);
    }

    /// <summary>
    /// 由小到大显示图标
    /// </summary>
    /// <param name="rewardGrid"></param>
    private void Larger_item_Effect(Transform rewardGrid)
    {
        // Grows from zero to full size over 0.4 s. After a 1.4 s delay it shrinks to 0.6 and moves
        // to y -700 over 0.4 s, and then the group is removed and destroyed.
        rewardGrid.localScale = Vector3.zero;
        m_duration_S = 0.4f;
        rewardGrid.DOScale(Vector3.one, m_duration_S);
        rewardGrid.localPosition = Vector3.zero;

        rewardGrid.DOScale(new Vector3(0.6f, 0.6f, 1), m_duration_S).SetDelay(1.4f);
        rewardGrid.DOLocalMove(new Vector3(0, -700, 0), 0.4f).SetDelay(1.4f).OnComplete(() =>
        {
            list_item.Remove(rewardGrid);
            rewardGrid.DestroyObj();
            // Closes the page only after the last live group is gone.
            if (list_item.Count <= 0)
            {
                Close();
            }
        });
    }
}
