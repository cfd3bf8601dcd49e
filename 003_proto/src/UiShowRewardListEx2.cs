/*
 * Shows a list of rewards in a popup, with an optional description and a single button that closes
 * it. After the base window opens, it asks for the "RewardCDKey_UI" prefab, then reads its
 * CommonRewardUiDataEx argument and finds its widgets. InitItems builds one row per reward by
 * cloning one of two template rows. It writes each reward into the template's own icon and labels
 * before cloning, so each clone copies those values. Closing by the button or by the back action
 * goes through CloseWindow, which may start the chapter guide.
 */
using System;
using UnityEngine;
using Logger = Log;
using Object = System.Object;

public class UiShowRewardListEx2 : UiShowReward
{
    /// <summary>
    /// Argument read in fillContent. InitFields reads its Desc, and CloseWindow reads its
    /// TriggerChapter flag.
    /// </summary>
    private CommonRewardUiDataEx _data;

    private UITable m_RewardPanel;
    /// <summary>
    /// Template row for resource, item, card, gem, equipment and material rewards. m_Icon and the
    /// two labels below live inside it.
    /// </summary>
    private Transform m_Reward_item;
    /// <summary>
    /// Template row for army rewards. The m_Army_* widgets live inside it.
    /// </summary>
    private Transform m_Army_item;
    private UISprite m_Icon;
    private UILabel m_lbl_Count;
    private UILabel m_lbl_Count2;
    private UISprite m_Army_Icon;
    private UILabel m_Army_lbl_Count;
    private UILabel m_Army_lbl_Count2;

    private UIWidget _bg;
    private Transform Fx_rays;
    private Transform Fx_sBullet;
    private GameObject smallReward;
    private UIButton btnGet;

    public UiShowRewardListEx2()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The prefab is loaded from the "ui.ab" bundle and handed to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "RewardCDKey_UI");
    }

    protected override void fillContent()
    {
        base.fillContent();
        // _data has to be set before InitFields, because InitFields reads Desc and then builds the
        // rows from Items.
        _data = GetArgData<CommonRewardUiDataEx>();
        InitFields();
    }

    public override void ClickReturnBack()
    {
        // Sends the back action through the same path as the button, so TriggerChapter is honoured
        // either way.
        CloseWindow();
    }

    void InitFields()
    {
        smallReward = getChild("SmallPop").gameObject;
        Fx_rays = getChild(smallReward.transform, "FX_Rays");
        Fx_sBullet = getChild(smallReward.transform, "FX_Bullet");

        m_RewardPanel = getElement<UITable>("SmallPop/Panel/Table");
        m_Reward_item = getChild("SmallPop/Panel/reward_1");
        m_Army_item = getChild("SmallPop/Panel/ArmyItem");
        var txtTitle = getElement<UILabel>("SmallPop/Panel/TitleBg/Title_Lab");
        txtTitle.text = I18N.T("tile_info_4");

        m_Icon = getElement<UISprite>(m_Reward_item.transform, "icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");
        m_lbl_Count2 = getElement<UILabel>(m_Reward_item.transform, "lbl_Des2");

        m_Army_Icon = getElement<UISprite>(m_Army_item.transform, "Icon");
        m_Army_lbl_Count = getElement<UILabel>(m_Army_item.transform, "lbl_Des");
        m_Army_lbl_Count2 = getElement<UILabel>(m_Army_item.transform, "lbl_Des2");

        _bg = getElement<UIWidget>("SmallPop/Panel/BgScle");

        btnGet = getElement<UIButton>("SmallPop/Panel/btn_Get");
        var getLabel = getElement<UILabel>("SmallPop/Panel/btn_Get/Label");

        getLabel.text = I18N.T("research_16");

        var labelDesc = getElement<UILabel>("SmallPop/Panel/Label");
        // When the description is null or empty, its label is hidden so no blank line is left.
        if (string.IsNullOrEmpty(_data.Desc))
        {
            labelDesc.gameObject.SetActive(false);
        }
        else
        {
            labelDesc.text = _data.Desc;
        }


        SetButtonClickEvent(btnGet, CloseWindow);

        InitItems();
    }

    void CloseWindow()
    {
        Close();
        // The guide starts only after Close, and only when the caller set TriggerChapter on the
        // data.
        if (_data.TriggerChapter)
        {
            ChapterMoudle.StartGuide();
        }
    }

    void InitItems()
    {
        // Clears rows left from an earlier fill so that refilling does not duplicate them.
        m_RewardPanel.transform.RemoveAllChildImmediate(0);

        if (_data == null)
        {
            Logger.ETag("reward", "data is null");
            return;
        }

        var datas = _data.Items;
        if (datas != null && datas.Count > 0)
        {
            Transform lastTrans = null;
            // For each reward the matching template is filled first and cloned second. Reversing
            // that order would copy the previous reward's values into the row.
            for (int i = 0, imax = datas.Count; i < imax; i++)
            {
                var reward = datas[i];
                Transform tgo = null;
                if (reward.RewardType == ItemMgr.RewardType.Res)
                {
                    InitRes(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.Item)
                {
                    // Items, magic boxes, gems, equipment and materials all use InitItem with the
                    // same template and differ only in the ItemType passed in.
                    InitItem(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.backpack);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.Army)
                {
                    InitArmy(m_Army_Icon, m_Army_lbl_Count, m_Army_lbl_Count2, reward.ItemId, reward.ItemCount);
                    tgo = m_Army_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.MagicBox)
                {
                    InitItem(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.card);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.Gem)
                {
                    InitItem(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.gem);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.Equipment)
                {
                    InitItem(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.equipment);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else if (reward.RewardType == ItemMgr.RewardType.Material)
                {
                    InitItem(m_Icon, m_lbl_Count, m_lbl_Count2, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.material);
                    tgo = m_Reward_item.InstantiateObj();
                    UIUsefulTool.SetGridChild(tgo, m_RewardPanel.transform);
                }
                else
                {
                    // A reward type outside these branches is logged and gets no row, so tgo stays
                    // null for it.
                    Logger.ETag("ui", "unsupport RewardType {0}", reward.RewardType);
                }

                // Only the last reward's row becomes lastTrans. If that last reward has an
                // unsupported type, lastTrans stays null and the background keeps its old anchor.
                if (i == (datas.Count - 1))
                {
                    lastTrans = tgo;
                }
            }
            // Lays out the new rows before the background is anchored to the last one, so the
            // anchor follows its final position.
            m_RewardPanel.Reposition();

            if (_bg && lastTrans)
            {
                // Stretches the background so its bottom edge follows the last row, at an offset
                // of -190 from it. With three rewards, it follows the third row.
                _bg.bottomAnchor.target = lastTrans.transform;
                _bg.bottomAnchor.absolute = -190;
                _bg.ResetAndUpdateAnchors();
            }
        }

        // Turns the ray and bullet effects off if they are active and present in the prefab. This
        // also happens when the reward list is empty.
        if (Fx_rays && Fx_rays.gameObject.activeSelf)
        {
            Fx_rays.gameObject.SetActive(false);
        }


        if (Fx_sBullet && Fx_sBullet.gameObject.activeSelf)
        {
            Fx_sBullet.gameObject.SetActive(false);
        }
    }
}
