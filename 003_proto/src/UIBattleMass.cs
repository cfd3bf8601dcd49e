/*
 * Shows one alliance mass from the BattleMassMessage passed when the page opens: its sponsor,
 * target, troop count, countdown, and a fixed grid of member slots. Open loads the prefab, and
 * fillContent then runs OnInit before ShowMassInfo. OnInit reads massMessage and wires the
 * buttons, and ShowMassInfo needs that data to draw the header and build the rows through
 * CreatMassItem. Join-mass events replace massMessage and fill the next empty row through
 * UpdateMarch, which relies on massitemList and itemList. The share button posts the mass to
 * alliance chat as a JSON flag, and listeners are added and removed in matching pairs.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using LitJson;
using UnityEngine;

public class UIBattleMass : UIBase 
{
    private UIButton close;
    private UILabel goldLabel;
    private Transform item;
    private UITable grid;

    private UIButton attack;
    private UIButton goAttack;
    private UIButton dissolve;
    private UIButton share;

    /// <summary>
    /// Maps the user id of each displayed march to its row, so UpdateMarch can skip users who are
    /// already shown.
    /// </summary>
    private Dictionary<int,Transform> massitemList; 
    private Transform armsItem;
    /// <summary>
    /// Holds every slot row in creation order, so the list index equals the slot index; UpdateMarch
    /// takes the next free row by position.
    /// </summary>
    private List<Transform> itemList;
    /// <summary>
    /// CreatMassItem creates this many rows whether or not they are filled.
    /// </summary>
    private const int MassPit = 21;

    /// <summary>
    /// Set from the open argument in OnInit and replaced on each join-mass event; the click lambdas
    /// read this field at click time, so they see the latest message.
    /// </summary>
    private BattleMassMessage massMessage;
    
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_expeditionUI");
    }

    #region event
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass, UpdateMarch);
        EventMgr.Instance.AddEventListener<ChatSytemData.ChatRequestDetails>(ECoreEventType.EID_Chat_Result, OnSendChat);
        EventSysteam.UpdateUserGold += ShowGold;
    }

    
    #endregion
    protected override void fillContent()
    {
        OnInit();
        ShowMassInfo();
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass, UpdateMarch);
        EventMgr.Instance.RemoveEventListener<ChatSytemData.ChatRequestDetails>(ECoreEventType.EID_Chat_Result, OnSendChat);
        EventSysteam.UpdateUserGold -= ShowGold;
    }
    public override void ClickReturnBack()
    {
        // Keeps the page open unless IsMax() is true; otherwise it resets ItemBattleMass just as
        // the return button does.
        if (!IsMax()) return;
        BattleMassDataMgr.Instance.ItemBattleMass = new JoinBattleMass();
        Close();
    }

    private void OnSendChat(CoreEvent<ChatSytemData.ChatRequestDetails> arg)
    {
        // Shows the same notice on every chat result and ignores the event's contents.
        UIMgr.Instance.AddMainUINotify(I18N.T("mail_22"));
    }
    private void OnInit()
    {

        massitemList = new Dictionary<int, Transform>();
        itemList = new List<Transform>();
        // This must be assigned before ShowMassInfo and any button handler read massMessage.
        massMessage = GetArgData<BattleMassMessage>();
        close = getElement<UIButton>("Top_title/Btn_Return");
        goldLabel = getElement<UILabel>("Top_title/Btn_Charge/Label");
        item = getElement<Transform>("Item");
        grid = getElement<UITable>("Drag_panel/Grid");
        attack = getElement<UIButton>("Top_info/Info/Btn_attack");
        goAttack = getElement<UIButton>("Top_info/Info/Btn_go");
        dissolve = getElement<UIButton>("Bottom_Btn/Btn_dissolution");
        share = getElement<UIButton>("Bottom_Btn/Btn_share");
        SetButtonClickEvent(share, ClickBtnShare);
        close.onClick.Add(new EventDelegate(() =>
        {
            BattleMassDataMgr.Instance.ItemBattleMass = new JoinBattleMass();
            Close();
        }));
        // Runs before CreatMassItem, so text set on the template Item is copied into every cloned
        // row.
        ShowKey();
        // Only the mass sponsor, meaning the local user whose id matches massRoleInfo.userId, gets
        // working attack and dissolve buttons; the handlers repeat the check and show a notice
        // instead.
        attack.isEnabled = massMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserId;
        attack.onClick.Add(new EventDelegate(() =>
        {
            if (massMessage.massRoleInfo.userId != DataMgr.Instance.UserData.UserId)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_6"));
                return;
            }

            // The item type is set before the user-item page opens, and that page receives the
            // current message.
            BattleMassDataMgr.Instance.MassItemType = MassItemType.AdvanceAttack;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Battle_Mass_User_Item,massMessage);
        }));
        goAttack.onClick.Add(new EventDelegate(() =>
        {
            // Jumps to the sponsor's position, then closes this page and the alliance war page.
            UnityEngineExtends.Click_Btn_GotoTar(massMessage.massRoleInfo.kingdom, massMessage.massRoleInfo.grid, true);
            Close();
            UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
        }));
        dissolve.isEnabled = massMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserId;
        dissolve.onClick.Add(new EventDelegate(() =>
        {
            if (massMessage.massRoleInfo.userId != DataMgr.Instance.UserData.UserId)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_7"));
                return;
            }

            // The dialog result is passed to DissolveMas.
            UIMgr.Instance.PopupDialog(DissolveMas,I18N.T("mass_43"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("mass_44"));
        }));
        // ShowGold ignores its argument, so 0 only fills the parameter.
        ShowGold(0);  
    }

    private void ClickBtnShare()
    {
        if (massMessage == null)
        {
            Log.ETag("mass","盟战信息为空");
            return;
        }
        // arg carries the mass id, flagContent joins the remaining-time text and a second
        // localized text with '^', and customContent ends with the target city name.
        ChatSytemData.ChatFlag chatFlag = new ChatSytemData.ChatFlag
        {
            flagType = ChatFlagType.ShareMass,
            arg = massMessage.massId,
            flagContent = string.Format("{0}^{1}", string.Format(I18N.T("chat_share_01"), UIUsefulTool.FormatTimeStr(massMessage.leftTimer)), I18N.T("chat_share_03")),
            customContent = string.Format(I18N.T("chat_share_04") + "{0}", massMessage.beMassRoleInfo.cityName),
        };

        // Nothing is sent if ChatSytemData reports that the send conditions fail.
        if (!ChatSytemData.Instance.CheckSendCondition()) return;
        // Removes the colour and underline markup fragments from the flag text before it is
        // serialised.
        chatFlag.flagContent = chatFlag.flagContent.Replace("[0a28b6][u]", string.Empty).Replace("[-][-]", string.Empty);
        ChatSytemData.ChatRequestDetails details = new ChatSytemData.ChatRequestDetails
        {
           chatContent = GetJson(chatFlag),
           chatType = ChatMessageType.Alliance,
           index = ChatSytemData.Instance.Index,
           role_name = string.Empty
        };
        ChatSytemData.Instance.Send_Chat_Request(details);
    }

    private void ShowGold(int gold)
    {
        // Always reads the current gold from user data and formats it with group separators, so
        // 12345 becomes "12,345" in an English culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    private string GetJson(ChatSytemData.ChatFlag chatFlag)
    {
        // The JSON holds flagType as an int, a K/X/Y position object only for SharePosition flags
        // (where arg must be a SharePosition), and arg as a string under warWoldId; for a mass
        // share that value is the mass id.
        JsonData json = new JsonData();
        json["flagType"] = (int)chatFlag.flagType;
        if (chatFlag.flagType == ChatFlagType.SharePosition)
        {
            JsonData pos = new JsonData();
            var position = (ChatSytemData.SharePosition)chatFlag.arg;
            pos["K"] = position.king;
            pos["X"] = position.x;
            pos["Y"] = position.y;
            json["position"] = pos;
        }

        json["warWoldId"] = chatFlag.arg + "";
        json["flagContent"] = chatFlag.flagContent;
        json["customContent"] = chatFlag.customContent;
        return json.ToJson();
    }

    private void DissolveMas(int ret)
    {
        // Only a dialog result of 1 sends the dissolve request; any other result does nothing.
        if (ret != 1) return;

        BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.DissolveMass, massMessage.massId);
    }

    private void ShowKey()
    {
        // These element paths must match the prefab, or getElement returns nothing and setting
        // text fails.
        var tit = getElement<UILabel>("Top_title/Bg/lbl_Title");
        tit.text = I18N.T("mass_13");
        tit = getElement<UILabel>("Top_info/Info/Top/Lbl_Assembly");
        tit.text = I18N.T("mass_14");
        tit = getElement<UILabel>("Top_info/Info/Lbl_target");
        tit.text = I18N.T("mass_15");
        tit = getElement<UILabel>("Top_info/Info/Lbl_city");
        tit.text = I18N.T("mass_16");
        tit = getElement<UILabel>("Top_info/Info/Btn_attack/Lbl");
        tit.text = I18N.T("mass_18");
        tit = getElement<UILabel>("Top_info/Info/Btn_go/Lbl");
        tit.text = I18N.T("mass_19");
        tit = getElement<UILabel>("Item/Btn_join/Lbl_join");
        tit.text = I18N.T("mass_27");
        tit = getElement<UILabel>("Bottom_Btn/Btn_dissolution/Lbl_War");
        tit.text = I18N.T("mass_28");
        tit = getElement<UILabel>("Item/massInfo/tools/Lbl_coordinate");
        tit.text = I18N.T("mass_24");
        tit = getElement<UILabel>("Mid_title/Lbl_Field");
        tit.text = I18N.T("mass_20");
        tit = getElement<UILabel>("Mid_title/Lbl_Member");
        tit.text = I18N.T("mass_21");
        tit = getElement<UILabel>("Mid_title/Lbl_State");
        tit.text = I18N.T("mass_22");
        tit = getElement<UILabel>("Bottom_Btn/Btn_share/Lbl_War");
        tit.text = I18N.T("mass_48");
    }

    private void ShowMassInfo()
    {
        UISlider massBar = getElement<UISlider>("Top_info/Info/Bar_right/Bar_right");
        UILabel massSponsor = getElement<UILabel>("Top_info/Info/Top/Lbl_name");
        massSponsor.text = massMessage.massRoleInfo.name;
        massSponsor = getElement<UILabel>("Top_info/Info/Lbl_targetName");
        // If the target has a league flag, it is put in parentheses before the name, so flag "AB"
        // and name "Lord" give "(AB)Lord"; with no flag only the name is shown.
        massSponsor.text = string.Format("{0}{1}",
            !string.IsNullOrEmpty(massMessage.beMassRoleInfo.leagueFlag)
                ? string.Format("({0})", massMessage.beMassRoleInfo.leagueFlag)
                : string.Empty, massMessage.beMassRoleInfo.name);
        massSponsor = getElement<UILabel>("Top_info/Info/Lbl_cityname");
        massSponsor.text = massMessage.beMassRoleInfo.cityName;
        massSponsor = getElement<UILabel>("Top_info/Info/Lbl_coordinate");
        massSponsor.text = string.Format("[u]K:{0}X:{1}Y:{2}[/u]", massMessage.beMassRoleInfo.kingdom,
            massMessage.beMassRoleInfo.grid.x, massMessage.beMassRoleInfo.grid.y);
        // Clicking the underlined coordinates jumps to the target, then closes this page and the
        // alliance war page.
        UIEventListener.Get(massSponsor.gameObject).onClick = delegate
        {
            UnityEngineExtends.Click_Btn_GotoTar(massMessage.beMassRoleInfo.kingdom,massMessage.beMassRoleInfo.grid, true);
            Close();
            UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
        };
        massSponsor = getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num");
        massSponsor.text = string.Format("{0:N0}/{1:N0}", massMessage.currentArms, massMessage.armsAllow);
        // From here on massSponsor points to the countdown label, which the timer lambda below
        // captures.
        massSponsor = getElement<UILabel>("Top_info/Info/Bar_right/Lbl_num");
        // The bar starts at the elapsed fraction, so total 300 and left 120 give 0.6, and the
        // tween then fills it to 1 over the remaining seconds.
        massBar.value = (massMessage.totalTimer - massMessage.leftTimer) * 1f/massMessage.totalTimer;
        DOTween.To(new DOGetter<float>(()=>massBar.value), x => { massBar.value = x; }, 1, massMessage.leftTimer);

        // Shares the mass timer through the data manager; the tick below keeps its leftTimer in
        // step.
        BattleMassDataMgr.Instance.JoinBattleMassTimer = new JoinBattleMassTimer
        {
            leftTimer = massMessage.leftTimer,
            totalTimer = massMessage.totalTimer
        };

        int marchTime = massMessage.leftTimer;
        // Each tick shows the remaining time and counts down by one; the callback returns false to
        // stop once the time reaches zero or the label has been destroyed.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (marchTime > 0 && massSponsor)
            {
                massSponsor.text = UIUsefulTool.FormatTimeStr(marchTime);
                marchTime--;
                BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer = marchTime;
                return true;
            }
            return false;
        }, 0, 1, 0);

        CreatMassItem();
    }

    private void CreatMassItem()
    {
        // Rows 0 to massMarch.Count-1 show marches and the rest show a join button; if cloning
        // fails, the loop exits and grid.Reposition is skipped.
        for (int i = 0; i < MassPit; i++)
        {
            Transform itemTrans = item.InstantiateObj();
            if (!itemTrans) return;
            Transform massInfo = itemTrans.transform.Find("massInfo");
            UIButton join = getElement<UIButton>(itemTrans.transform, "Btn_join");
            if (massMessage.massMarch == null || i >= massMessage.massMarch.Count)
            {
                massInfo.gameObject.SetActive(false);
                join.gameObject.SetActive(true);
                join.onClick.Add(new EventDelegate(() =>
                {
                    // Checks at click time against the current message and refuses if the local
                    // user already has a march in the mass or the troop limit is reached.
                    if (massMessage.massMarch.FindIndex(x=>x.UserID == DataMgr.Instance.UserData.UserId) >= 0)
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_8"));
                        return;
                    }

                    if (massMessage.currentArms >= massMessage.armsAllow)
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("mass_46"));
                        return;
                    }
                    march_pre_info info = new march_pre_info();
                    info.m_type = march_Type.march_massing_go;
                    // Offers only the remaining capacity, so an allowance of 50000 with 32000
                    // present gives 18000.
                    info.m_Count = massMessage.armsAllow - massMessage.currentArms;
                    info.KindomId = massMessage.massRoleInfo.kingdom;
                    info.Pos = massMessage.massRoleInfo.grid;
                    // 请求Buff信息
                    NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
                    // Buff info is requested first, but the march page only opens if a free march
                    // bar exists.
                    if (DataMgr.Instance.HasNotFreeMarchBar())
                    {
                        UIMgr.Instance.ShowNotHaveEnoughArmy();
                        return;
                    }
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, info);
                }));
            }
            else
            {
                massInfo.gameObject.SetActive(true); 
                join.gameObject.SetActive(false);
                ShowMarch(massMessage.massMarch[i],massInfo, i+1);
                // Records the row under its user id so UpdateMarch does not add that user again.
                massitemList[massMessage.massMarch[i].UserID] = itemTrans.transform;
            }

            // The split starts hidden, and LookMarch shows it when the row is expanded.
            Transform split = getElement<Transform>(itemTrans.transform, "Split");
            split.gameObject.SetActive(false);
            itemList.Add(itemTrans.transform);
            itemTrans.transform.SetParent(grid.transform, false);
        }
        grid.Reposition();
    }

    private void ShowMarch(marchinfo march,Transform massInfo, int order)
    {
        // order gives the shown slot number, 1-based, and is then reused to hold the troop total.
        UILabel orderLabel = getElement<UILabel>(massInfo, "Lbl_order");
        orderLabel.text = order.ToString();
        orderLabel = getElement<UILabel>(massInfo, "Lbl_name");
        // The tag comes from the local user's league data, not from the march.
        orderLabel.text = string.Format("({0}){1}", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueTag, march.UserName);
        orderLabel = getElement<UILabel>(massInfo, "Lbl_Dispatch");
        order = 0;
        // Sums the troops in Alist, so entries of 1000 and 500 show 1500.
        for (int i = 0; i < march.Alist.Count; i++)
        {
            order += march.Alist[i].ACount;
        }
        orderLabel.text = string.Format("{1}:{0}",order, I18N.T("mass_23")); 
        Transform tools = getElement<Transform>(massInfo, "tools");
        UISlider barSlider = getElement<UISlider>(massInfo, "Bar_right");
        tools.gameObject.SetActive(false);
        barSlider.gameObject.SetActive(false);
        UIToggle openToggle = getElement<UIToggle>(tools, "Btn_Open");
        // LookMarch is bound by name with three positional parameters, so its name and parameter
        // order must stay as they are.
        EventDelegate eventDelegate = new EventDelegate(this, "LookMarch");
        eventDelegate.parameters[0] = new EventDelegate.Parameter(massInfo);
        eventDelegate.parameters[1] = new EventDelegate.Parameter(openToggle);
        eventDelegate.parameters[2] = new EventDelegate.Parameter(march.Alist);
        openToggle.onChange.Add(eventDelegate);
        // Clicking anywhere on the row toggles expansion.
        UIEventListener.Get(massInfo.parent.gameObject).onClick = delegate
        {
            openToggle.value = !openToggle.value;
        };

        // A staying march shows its tools at once; a moving march shows a progress bar and
        // countdown instead.
        if (march.MType == march_Type.march_massing_stay)
        {
            tools.gameObject.SetActive(true);
            return;
        }

        barSlider.gameObject.SetActive(true);
        // With total 60 and left 15, the bar starts at 0.75.
        barSlider.value = (march.total_time - march.left_time)*1f/march.total_time;
        DOTween.To(new DOGetter<float>(()=>barSlider.value), x => { barSlider.value = x; }, 1, march.left_time);

        orderLabel = getElement<UILabel>(barSlider.transform, "Lbl_num");
        int marchTime = march.left_time;
        TimerMgr.Instance.AddTimer(() =>
        {
            if (marchTime > 0 && orderLabel)
            {
                orderLabel.text = UIUsefulTool.FormatTimeStr(marchTime);
                marchTime--;
                return true;
            }
            // When the countdown ends and the label still exists, the bar is swapped for the
            // tools.
            if (orderLabel) {tools.gameObject.SetActive(true); barSlider.gameObject.SetActive(false);}
            return false;
        }, 0, 1, 0);
    }

    private void LookMarch(Transform items, UIToggle open, List<Army_Info> alist)
    {
        // Expanding clones one arms row per Army_Info, with its localized name from the fight_arms
        // config and its count. It anchors the row's bottom to the last clone, offset by 42 per
        // entry, so three entries give -126. Collapsing removes the clones and re-anchors to the
        // split at -8.
        UITable armsTable = getElement<UITable>(items, "armsTable");
        Transform split = getElement<Transform>(items.parent, "Split");
        UIWidget massInfoWidget = items.parent.GetComponent<UIWidget>();
        if (open.value)
        {
            split.gameObject.SetActive(true);
            armsItem = getElement<Transform>(items, "arms");
            if (alist != null)
            {
                for (int i = 0; i < alist.Count; ++i)
                {
                    Transform arms = armsItem.InstantiateObj();
                    UILabel armsLabel = getElement<UILabel>(arms.transform, "Lbl_arms");
                    armsLabel.text =
                        I18N.T(ConfigMgr.Instance.getValue(alist[i].AID, "key_name", "fight_arms"));
                    armsLabel = getElement<UILabel>(arms.transform, "Lbl_num");
                    armsLabel.text = alist[i].ACount.ToString();
                    arms.SetActive(true);
                    arms.transform.SetParent(armsTable.transform, false);
                    massInfoWidget.bottomAnchor.target = arms.transform;
                }
                massInfoWidget.bottomAnchor.absolute = -42*alist.Count;
            }
            open.transform.localRotation = Quaternion.identity;
        }
        else
        {
            armsTable.transform.RemoveAllChild(true);
            massInfoWidget.bottomAnchor.target = split;
            massInfoWidget.bottomAnchor.absolute = -8;
            open.transform.localRotation = Quaternion.Euler(0, 0, 90);
            split.gameObject.SetActive(false);
        }
        // The anchors are refreshed before both tables are repositioned, so the rows below move to
        // match the new height.
        massInfoWidget.UpdateAnchors();
        armsTable.Reposition();
        grid.Reposition();
    }

    private void UpdateMarch(CoreEvent<BattleMassMessage> data)
    {
        // Replaces the message, refreshes the troop count, and fills rows for users not yet shown,
        // leaving out the sponsor.
        if (data.Data == null)  return;

        massMessage = data.Data;
        UILabel massSponsor = getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num");
        massSponsor.text = string.Format("{0:N0}/{1:N0}", massMessage.currentArms, massMessage.armsAllow);
        // The next free row index equals the number of rows already filled, so with 3 filled the
        // next march goes to itemList[3] with order 4.
        int itemCount = massitemList.Count;

        for (int i = 0; i < massMessage.massMarch.Count; i++)
        {
            if (!massitemList.ContainsKey(massMessage.massMarch[i].UserID) && massMessage.massMarch[i].UserID != massMessage.massRoleInfo.userId)
            {
                Transform item = itemList[itemCount];
                Transform massInfo = item.transform.Find("massInfo");
                UIButton join = getElement<UIButton>(item.transform, "Btn_join");
                massInfo.gameObject.SetActive(true);
                // The hidden join button keeps its click handler from CreatMassItem.
                join.gameObject.SetActive(false);
                ShowMarch(massMessage.massMarch[i], massInfo,  itemCount + 1);
                massitemList[massMessage.massMarch[i].UserID] = item;
                itemCount++;
            }
        }
    }
}
