/*
 * Shows a rally pop-up in one of two modes, chosen in fillContent from
 * BattleMassDataMgr.Instance.MassItemType. In the march-speed mode, OnInit builds a row for each
 * bag item whose funtype is march_time and lets the player pick a count of one item type.
 * ComputeMarchTime turns that count into a fraction of march time saved. Confirming writes the
 * choice back to BattleMassDataMgr and dispatches EventConst.Mass. In the other mode, AttackOnInt
 * shows the rally target and how many of item 43211 are needed, and it sends a UserItem mass
 * operation when the held count covers that need.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIUserBattleMassItem : UIBase {
    UIButton black;
    UILabel title;
    UILabel warning;
    UILabel lastTimer;
    UISlider barSlider;
    UILabel predictLastTimer;
    UISprite meetTimer;
    UIButton close;
    UIButton sure;
    UIGrid gridList;
    Transform item;
    UILabel targetName;
    UILabel targetPos;
    UILabel itemDes;
    UILabel itemDes2;
    UILabel itemNum;
    UISprite itemIcom;
    UISprite itemIcomBox;
    readonly string UIAssetName = "Select_acceleratorPOP";
    /// <summary>
    /// Count chosen for the selected item type. The add handler stops raising it once it reaches
    /// that row's owned count, and the sub handler resets it to 0, together with selectItemId, when
    /// it falls to zero.
    /// </summary>
    int selectItmeNum;
    /// <summary>
    /// Id of the item type whose count is being chosen, or 0 when none is. Only one type can be
    /// chosen at a time, because the add and sub handlers ignore other rows while this is set.
    /// </summary>
    int selectItemId;
    private BattleMassMessage massMessage;

    /// <summary>
    /// Fraction of march time removed by the chosen items, from 0 up toward 1. ComputeMarchTime
    /// sets it, and the confirm button copies it into itemLastMarchTime.
    /// </summary>
    float itemMarchTimer;
    public UIUserBattleMassItem() {}

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the layout prefab named UIAssetName from the ui.ab bundle, with onLoadRes as
        // the callback that receives the loaded objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        
    }

    public override void ClickReturnBack()
    {
        //防止未加载完成，点击关闭
        if (!IsMax())
        {
            return;
        }
        Close();
    }

    protected override void fillContent()
    {
        // Each init hides the other section's root (POP_bg or Attack_bg), so only one section
        // shows. The black background is wired after either branch and closes the panel on click.
        if (BattleMassDataMgr.Instance.MassItemType == MassItemType.AddMarchSpeed)
        {
            OnInit();
        }
        else
        {
            AttackOnInt();
        }
        black = getElement<UIButton>("Bg_black");
        black.onClick.Add(new EventDelegate(Close));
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

    public override void Dispose()
    {
        base.Dispose();
    }

    void OnInit()
    {
        getElement<Transform>("Attack_bg").gameObject.SetActive(false);
        getElement<Transform>("POP_bg").gameObject.SetActive(true);
        title = getElement<UILabel>("POP_bg/Title");
        warning = getElement<UILabel>("POP_bg/Bg_warning/Lbl_warning");
        lastTimer = getElement<UILabel>("POP_bg/Top_info/Lbl_num");
        barSlider = getElement<UISlider>("POP_bg/Top_info/Bar");
        predictLastTimer = getElement<UILabel>("POP_bg/Top_info/Lbl_lastTimer");
        meetTimer = getElement<UISprite>("POP_bg/Top_info/Icon_gou");
        close = getElement<UIButton>("POP_bg/Bottom_btn/close");
        sure = getElement<UIButton>("POP_bg/Bottom_btn/sure");
        gridList = getElement<UIGrid>("POP_bg/Mid_info/itemScroll/grid");
        item = getElement<Transform>("POP_bg/Mid_info/item");


        // Below, title is reused as a scratch reference to set several labels in turn. After this
        // block it points at the sure button's label, not at POP_bg/Title.
        title.text = I18N.T("mass_36");
        warning.text = I18N.T("mass_37");
        title = getElement<UILabel>("POP_bg/Top_info/Lbl_countdown");
        title.text = I18N.T("mass_38");
        title = getElement<UILabel>("POP_bg/Top_info/Lbl_predict");
        title.text = I18N.T("mass_39");
        title = getElement<UILabel>("POP_bg/Bottom_btn/close/Lbl_1hours");
        title.text = I18N.T("research_17");
        title = getElement<UILabel>("POP_bg/Bottom_btn/sure/Lbl_8hours");
        title.text = I18N.T("research_16");
        close.onClick.Add(new EventDelegate(Close));
        sure.onClick.Add(new EventDelegate(() =>
        {
            // Stores the chosen id, count and saved-time fraction in BattleMassDataMgr, so OnInit
            // and CreateAddSpeedItem restore them the next time the panel opens. Then it raises
            // EventConst.Mass with true and closes.
            BattleMassDataMgr.Instance.ItemBattleMass.itemId = selectItemId;
            BattleMassDataMgr.Instance.ItemBattleMass.userItemNum = selectItmeNum;
            BattleMassDataMgr.Instance.itemLastMarchTime = itemMarchTimer;
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventConst.Mass, true));
            Close();
        }));
        // Starts from the previously confirmed fraction. Example: lastMarchTime 600 and
        // itemLastMarchTime 0.19 give (int)(600 * 0.81) = 486 seconds, shown with (+19.00%). A
        // fraction of 0 leaves the suffix empty.
        itemMarchTimer = BattleMassDataMgr.Instance.itemLastMarchTime;
        predictLastTimer.text = string.Format("{0}{1}" ,UIUsefulTool.FormatTimeStr((int)(BattleMassDataMgr.Instance.lastMarchTime * (1 - itemMarchTimer))),
            itemMarchTimer > 0 ? string.Format("(+{0:N2}%)", itemMarchTimer * 100) : string.Empty);
        // pro_cha is used when the predicted march time is at least the rally's remaining time,
        // and pro_gou when it is shorter. The timer callback and ComputeMarchTime repeat the same
        // test.
        meetTimer.spriteName = BattleMassDataMgr.Instance.lastMarchTime * (1 - BattleMassDataMgr.Instance.itemLastMarchTime) >= 
            BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer ? "pro_cha" : "pro_gou";
        // Sets the bar to the part of the rally time already spent, then tweens it to 1 over
        // totalTimer seconds. Example: totalTimer 300 and leftTimer 120 give 0.6.
        barSlider.value = (BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer - BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer) * 1.0f / BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer;
        DOTween.To(() => barSlider.value, x => barSlider.value = x, 1f,(float)BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer);
        // Refreshes the countdown text and reruns the sprite test using the current
        // itemMarchTimer. It returns false once lastTimer is null or destroyed, as Unity's bool
        // conversion of the label reports, and true otherwise.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (lastTimer)
            {
                lastTimer.text = UIUsefulTool.FormatTimeStr(BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer);
                meetTimer.spriteName = BattleMassDataMgr.Instance.lastMarchTime *
                            (1 - itemMarchTimer) >=
                            BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer
                                ? "pro_cha"
                                : "pro_gou";
            }
            else
            {
                return false;
            }
            return true;
        },0,1);
        // The count starts at 0 and the id at the stored choice. CreateAddSpeedItem then restores
        // the stored count on the matching row, so both must be set before it runs.
        selectItmeNum = 0;
        selectItemId = BattleMassDataMgr.Instance.ItemBattleMass.itemId;
        CreateAddSpeedItem();
    }

    void CreateAddSpeedItem()
    {
        // Scans every item_bag key and builds a row only for entries whose funtype is march_time,
        // cloning the item template for each.
        var indexlist = ConfigMgr.Instance.get_All_key("item_bag");
        int len = indexlist.Count;
        for (int i = 0; i < len; i++)
        {
            string type = ConfigMgr.Instance.getValue(indexlist[i], "funtype", "item_bag");
            if (type == "march_time")
            {
                Transform tran = item.InstantiateObj();
                UISprite icon = getElement<UISprite>(tran.transform,"Icon");
                icon.spriteName = ConfigMgr.Instance.getValue(indexlist[i], "icon", "item_bag");
                icon = getElement<UISprite>(tran.transform,"Icon/itemIcon");
                icon.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(indexlist[i], "rare", "item_bag"));
                icon.CreateItemCount(ConfigMgr.Instance.getTable("item_bag")[indexlist[i].ToString()], false);
                UILabel itemName = getElement<UILabel>(tran.transform,"Lbl_name");
                itemName.text = I18N.T(ConfigMgr.Instance.getValue(indexlist[i], "key_name", "item_bag"));
                itemName = getElement<UILabel>(tran.transform,"Lbl_Num");
                int itemNum = ItemMgr.Instance.GetHaveCountByItemID_Bag(indexlist[i]);
                itemName.text = itemNum.ToString();
                // From here, itemName refers to Icon_kuang/Lbl_num, the chosen-count label that
                // the button closures below capture and update.
                itemName = getElement<UILabel>(tran.transform,"Icon_kuang/Lbl_num");
                UIButton addButton = getElement<UIButton>(tran.transform,"Icon_abb");
                UIButton subButton = getElement<UIButton>(tran.transform,"Icon_sub");
                var useName = getElement<UILabel>(tran.transform,"Lbl_NumName");
                useName.text = I18N.T("union_50");
                // itemId is a fresh local for each row, so each closure keeps its own id instead
                // of sharing the loop index. itemNum is captured the same way as that row's owned
                // count.
                int itemId = indexlist[i];
                // Only the row matching the stored choice gets the stored count back; every other
                // row shows 0.
                if (itemId == BattleMassDataMgr.Instance.ItemBattleMass.itemId)
                {
                    selectItmeNum = BattleMassDataMgr.Instance.ItemBattleMass.userItemNum;
                    itemName.text = selectItmeNum.ToString();
                }
                else
                {
                    itemName.text = "0";
                }
                // With none owned, both buttons are disabled, so the row can't be chosen.
                if (itemNum <= 0)
                {
                    addButton.isEnabled= false;
                    subButton.isEnabled = false;
                }
                addButton.onClick.Add(new EventDelegate(() =>
                {
                    // C# binds && tighter than ||, so a click is ignored when another item type is
                    // already chosen, or when the count has reached the owned count. Example:
                    // owning 3 with selectItmeNum already 3 ignores the click.
                    if(selectItemId != 0 &&
                        selectItemId != itemId || selectItmeNum >= itemNum)
                        return;
                    selectItemId = itemId;
                    selectItmeNum++;
                    ComputeMarchTime(selectItmeNum, itemId);
                    itemName.text = selectItmeNum.ToString();

                }));

                subButton.onClick.Add(new EventDelegate(() =>
                {
                    // By the same precedence, a click is ignored while another item type is
                    // chosen. Otherwise the count drops, and the prediction and label are redone
                    // for the new count.
                    if (selectItemId != 0 &&
                        selectItemId != itemId || selectItmeNum < 0)
                        return;
                    // When the count reaches 0, the selection is released through selectItemId = 0 so
                    // that another item type can be chosen.
                    selectItmeNum--;
                    if (selectItmeNum <= 0)
                    {
                        selectItemId = 0;
                        selectItmeNum = 0;
                    }
                    ComputeMarchTime(selectItmeNum, itemId);
                    itemName.text = selectItmeNum.ToString();

                }));

                tran.transform.SetParent(gridList.transform, false);
            }
        }
        // Lays out the rows once all of them have been parented to the grid.
        gridList.Reposition();
    }

    /// <summary>
    /// Items stack on the time still left, so the total stays below 1. With effect_value 10 (speed
    /// 0.1) and count 2, dValue goes 0.1, then 0.1 + 0.9 * 0.1 = 0.19. A count of 0 gives 0 and an
    /// empty suffix.
    /// </summary>
    void ComputeMarchTime(int count,int item)
    {
        // int.Parse throws if effect_value is not an integer string.
        float speed = int.Parse(ConfigMgr.Instance.getValue(item, "effect_value", "item_bag")) * 0.01f;
        float dValue = 0;
        for (int i = 0; i < count; i++)
        {
            dValue += ((1 - dValue) * speed);
        }
        itemMarchTimer = dValue;
        predictLastTimer.text = string.Format("{0}{1}", UIUsefulTool.FormatTimeStr((int)(BattleMassDataMgr.Instance.lastMarchTime * (1 - dValue))),
            dValue > 0 ? string.Format("(+{0:N2}%)", dValue * 100) : string.Empty);
        meetTimer.spriteName = BattleMassDataMgr.Instance.lastMarchTime * (1 - dValue) >=
            BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer
                ? "pro_cha"
                : "pro_gou";
    }

    void AttackOnInt()
    {
        // Reads the BattleMassMessage passed as the panel argument, then shows the Attack_bg
        // section instead of POP_bg.
        massMessage = GetArgData<BattleMassMessage>();
        getElement<Transform>("POP_bg").gameObject.SetActive(false);
        getElement<Transform>("Attack_bg").gameObject.SetActive(true);
        title = getElement<UILabel>("Attack_bg/Title");
        warning = getElement<UILabel>("Attack_bg/Lbl_info");
        itemDes2 = getElement<UILabel>("Attack_bg/Lbl_desc");
        sure = getElement<UIButton>("Attack_bg/Btn_attack");
        targetName = getElement<UILabel>("Attack_bg/Mid_info/Lbl_targetName");
        getElement<UILabel>("Attack_bg/Mid_info/Lbl_targerTitle").text = I18N.T("mass_15");
        getElement<UILabel>("Attack_bg/Mid_info/Lbl_targerTitlePos").text = I18N.T("move_3");
        getElement<UILabel>("Attack_bg/Bottom_info/tips").text = I18N.T("mass_47");
        targetPos = getElement<UILabel>("Attack_bg/Mid_info/Lbl_targetPos");
        itemDes = getElement<UILabel>("Attack_bg/Bottom_info/Lbl_info");
        itemNum = getElement<UILabel>("Attack_bg/Bottom_info/Icon_Box/Lbl_info/Lbl_Num");
        itemIcom = getElement<UISprite>("Attack_bg/Bottom_info/Icon_Box/Icon");
        itemIcomBox = getElement<UISprite>("Attack_bg/Bottom_info/Icon_Box");

        targetName.text = massMessage.beMassRoleInfo.name;
        targetPos.text = string.Format("K:{0}X:{1}Y:{2}",massMessage.beMassRoleInfo.kingdom,
            massMessage.beMassRoleInfo.grid.x,massMessage.beMassRoleInfo.grid.y);
        // One item is needed per started 300 seconds of the rally's remaining time. Example:
        // leftTimer 601 gives 3, 600 gives 2, and 0 gives 0.
        int needItem = Mathf.CeilToInt(massMessage.leftTimer*1.0f/300f);
        getElement<UILabel>("Attack_bg/Bottom_info/Icon_Box/Lbl_info").text = string.Format("/{0}",needItem);
        itemDes.text = I18N.T(ConfigMgr.Instance.getValue(43211, "key_name", "item_bag"));
        itemDes.text = I18N.T("mass_41_1");
        // haveItem is read once, here. The count turns red when short and green otherwise, and the
        // satisfy marker shows only when haveItem is at least needItem.
        int haveItem = ItemMgr.Instance.GetHaveCountByItemID_Bag(43211);
        itemNum.text = haveItem.ToString();
        itemNum.color = haveItem < needItem ? Color.red : Color.green;
        var satifyObject = getElement<Transform>("Attack_bg/Bottom_info/Icon_Box/satisfy");
        satifyObject.gameObject.SetActive(haveItem >= needItem);
        itemIcomBox.spriteName = ConfigMgr.Instance.getValue(43211, "icon", "item_bag");
        itemIcom.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(43211, "rare", "item_bag"));
        itemIcom.CreateItemCount(ConfigMgr.Instance.getTable("item_bag")["43211"], false);

        title.text = I18N.T("mass_40");
        warning.text = I18N.T("mass_41");
        title = getElement<UILabel>("Attack_bg/Btn_attack/Lbl_attack");
        title.text = I18N.T("mass_42");
        // On success, sends a UserItem operation for this rally with item 43211 and closes. The
        // bag count is read again on click, while haveItem keeps the value read when the panel was
        // filled.
        sure.onClick.Add(new EventDelegate(() =>
        {
            // The request is refused when the bag holds none of the item or fewer than needed.
            if (ItemMgr.Instance.GetHaveCountByItemID_Bag(43211) <= 0 || haveItem < needItem)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_9"));
                return;
            }
            BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.UserItem, massMessage.massId, 43211);
            Close();
        }));
    }
}
