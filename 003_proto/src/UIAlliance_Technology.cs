/*
 * Runs the alliance research page. It shows a target research with its progress, up to three
 * system researches with their reward and silver cost, a countdown to the next system refresh, the
 * player's contribution figures, and a badge counting the technologies that can level up. Open
 * loads the prefab, and fillContent caches the widgets and sends the info requests. The page is
 * filled by event handlers: Update_Alliance_Technology replaces _mBaseInfo, then rebuilds the
 * target panel, the timer and the three system slots. The refresh and level-up events later update
 * parts of the page. Dispose clears the flag and the shared tech info held in AlliaCasDataMgr.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_Technology : UIBase
{
    /// <summary>
    /// Name of the prefab that Open requests from the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "Alliance_TechnologyUI";

    /// <summary>
    /// Row used for the "donate_base" lookup in Update_System_item. It is read from Build_Dic[6] in
    /// fillContent. If that read throws, the exception is reported and the field keeps its old
    /// value, which is 0 on a fresh instance.
    /// </summary>
    private int _mTechnologyBuildLevel;

    /// <summary>
    /// Update_Alliance_Technology replaces this whole object. Open_Donate_Item and the panel
    /// builders read the target tech and lis_sys_tech from whatever instance is current.
    /// </summary>
    private Alliance_Tech_Base_Info _mBaseInfo = new Alliance_Tech_Base_Info();

    /// <summary>
    /// Hint shown in place of _mTarGetinfo when there is no target research.
    /// </summary>
    private Transform _mTargertTips;
    private Transform _mTarGetinfo;
    private UISprite _mTartgertIcon;
    private UILabel _mTartgertName;
    private UISlider _mTartgertSlid;
    private UILabel _mTartgertNum;
    private UILabel _mTargertLevel;
    private Transform _mTartgertBtn;

    /// <summary>
    /// Holds exactly three slot wrappers, rebuilt by Init_SystemPanle. Slot i displays
    /// lis_sys_tech[i].
    /// </summary>
    private List<Alliance_Tech_Sys_Item> _listSystemItem = new List<Alliance_Tech_Sys_Item>();

    private UILabel _mLblTime;
    /// <summary>
    /// Seconds left until the system research refresh. It starts from _refresh_time and Update_Time
    /// lowers it once per second.
    /// </summary>
    private int _mLeftTime;
    private UILabel _mLblToday;
    private UILabel _mLblWeek;
    private UILabel _mLblRank;

    private UIButton _btnClose;

	public UIAlliance_Technology()
	{
	}

	/// <summary>
	/// Requests the page prefab from the "ui.ab" bundle, with onLoadRes as the load callback.
	/// </summary>
	public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new[] { UIAssetName });
    }

    /// <summary>
    /// Five subscriptions. removeEventListener must remove the same five with matching generic
    /// types, or handlers would outlive the page.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<AllianceTechnologyItemInfo>>(EventTag.Update_Alliance_Technology_System, Upodate_Alliance_Technology_System);
        EventMgr.Instance.AddEventListener<Alliance_Tech_Base_Info>(EventTag.Update_Alliance_Technology, Update_Alliance_Technology);
        EventMgr.Instance.AddEventListener<int>(EventTag.Event_Init_My_Rank, Event_Init_My_Rank);
        EventMgr.Instance.AddEventListener<bool>(EventTag.Update_Alliance_Technology_List, OnRefresh_Alliance_Technology_List);
        EventMgr.Instance.AddEventListener<AllianceTechnologyItemInfo>(EventTag.Update_Alliance_Technology_LevelUp, OnUpdate_Alliance_Technology_LevelUp);
    }

    protected override void fillContent()
    {
        // Set to true here and back to false in Dispose, so the data manager can tell the page is
        // open.
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_Technology_Opened = true;
        try
        {
            // A failure here is reported and not rethrown, so the page still builds. Costs then
            // use whatever level the field already held.
            _mTechnologyBuildLevel = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6];
        }
        catch (System.Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("获取联盟科技建筑等级失败,{0}", e.Message));
        }


        _btnClose = getChild("Top/Btn_Return").GetComponent<UIButton>();
        SetButtonClickEvent(_btnClose, Close_Page);

        this.getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_95");

        // Target Research
        this.getElement<UILabel>("TopInfo/Sprite_bg/lbl_Title").text = I18N.T("union_96");
        _mTargertTips = getChild("TopInfo/Tips");

        _mTarGetinfo = getChild("TopInfo/InfoBg");
        this.getElement<UILabel>(_mTarGetinfo, "Info_top/Label").text = I18N.T("union_97");
        _mTartgertIcon = this.getElement<UISprite>(_mTarGetinfo, "Icon");
        _mTartgertName = this.getElement<UILabel>(_mTarGetinfo, "Lbl_Name");

        _mTartgertSlid = this.getElement<UISlider>(_mTarGetinfo, "SliderInfo");
        _mTargertLevel = this.getElement<UILabel>(_mTarGetinfo, "Icon/Grade/Label");
        _mTartgertNum = this.getElement<UILabel>(_mTarGetinfo, "SliderInfo/Lbl_Num");

        // onClickTransform passes this transform to Open_Donate_Item, which switches on its name.
        // The name "Btn_Donate0" routes the click to the target tech.
        _mTartgertBtn = _mTarGetinfo.FindChild("Btn_Donate0");
        this.getElement<UILabel>(_mTarGetinfo, "Btn_Donate0/Lbl_Name").text = I18N.T("btn_world_19");
        UIEventListener.Get(_mTartgertBtn).onClickTransform = Open_Donate_Item;

        // SystemResearch
        Transform _sys = getChild("MidInfo");
        this.getElement<UILabel>(_sys, "Sprite_bg/CityLabel").text = I18N.T("union_89");
        this.getElement<UILabel>(_sys, "Info_top/Lbl_Des").text = I18N.T("union_90");

        // Only members with LeagueRank 4 or higher get a working refresh button. For everyone else
        // the button is hidden.
        if (DataMgr.Instance.UserData.LeagueRank >= 4)
        {
            var _sysBtn = this.getElement<UIButton>(_sys, "Btn_Reflash");
            SetButtonClickEvent(_sysBtn, Send_Reflush_SystemTech_Request);
        }
        else
            _sys.FindChild("Btn_Reflash").gameObject.SetActive(false);

        _mLblTime = this.getElement<UILabel>(_sys, "Info_top/Lbl_Time");

        Transform _bottom = getChild("Bottom");
        _mLblToday = this.getElement<UILabel>(_bottom, "Info_Label_1");
        _mLblWeek = this.getElement<UILabel>(_bottom, "Info_Label_2");
        _mLblRank = this.getElement<UILabel>(_bottom, "Info_Label_3");

        var _btn_CheckAll = this.getElement<UIButton>(_bottom, "Btn_CheckAll");
        SetButtonClickEvent(_btn_CheckAll, Btn_Check_ALL_Tech);
        _btn_CheckAll.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_94");

        var er_1 = getChild("TopInfo/InfoBg/Info_top/help");
        // The tip shows while the icon is pressed and hides on release, because state is
        // forwarded. Position: x moves left by 105 when negative, otherwise by 60, and y drops by
        // 35. For example, (-200, 80) becomes (-305, 45) and (150, 80) becomes (90, 45).
        UIEventListener.Get(er_1).onPress = delegate (GameObject go,bool state)
        {
            Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x - 105 : tipsPostion.x - 60;
            tipsPostion.y -= 35;
            UIMgr.Instance.ExplainTips(I18N.T("union_89_1"), state, tipsPostion, TipDirection.Rt2Lb);
        };

        var er_2 = getChild("MidInfo/help");
        UIEventListener.Get(er_2).onPress = delegate (GameObject go, bool state)
        {
            Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x - 105 : tipsPostion.x - 60;
            tipsPostion.y -= 35;
            UIMgr.Instance.ExplainTips(I18N.T("union_89_2"), state, tipsPostion, TipDirection.Rt2Lb);
        };

        // NetMsg.
        NetMgr.Instance.NetMsgAllianceCastle.League_Technology_Base_Info_Request();
        NetMgr.Instance.NetMsgAllianceCastle.ReqAllianceTechnology();
    }

    protected override void afterFillContent()
    {
        // Asks for the player's weekly contribution rank, page 1. Event_Init_My_Rank writes the
        // answer into _mLblRank.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 1);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<AllianceTechnologyItemInfo>>(EventTag.Update_Alliance_Technology_System, Upodate_Alliance_Technology_System);
        EventMgr.Instance.RemoveEventListener<Alliance_Tech_Base_Info>(EventTag.Update_Alliance_Technology, Update_Alliance_Technology);
        EventMgr.Instance.RemoveEventListener<int>(EventTag.Event_Init_My_Rank, Event_Init_My_Rank);
        EventMgr.Instance.RemoveEventListener<bool>(EventTag.Update_Alliance_Technology_List, OnRefresh_Alliance_Technology_List);
        EventMgr.Instance.RemoveEventListener<AllianceTechnologyItemInfo>(EventTag.Update_Alliance_Technology_LevelUp, OnUpdate_Alliance_Technology_LevelUp);
    }

    /// <summary>
    /// 刷新科技图标显示
    /// </summary>
    /// <param name="evt"></param>
    private void OnRefresh_Alliance_Technology_List(CoreEvent<bool> evt)
    {
        // Counts the entries in the shared AllianceTechnologyItems list whose CanLevelUp is true.
        // For example, 5 items with 2 upgradeable give a badge reading "2". With a count of 0, or
        // a null or empty list, the badge is hidden.
        int canUpgradeCount = 0;
        if (NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems != null
            && NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Count != 0)
        {
            for (int i = 0, max = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Count; i < max; i++)
            {
                AllianceTechnologyItemInfo item = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems[i];
                if (item.CanLevelUp)
                {
                    canUpgradeCount++;
                }
            }
        }

        Transform tf = getChild("Bottom/Btn_CheckAll/sprNum");
        // The badge node is optional, so a missing child skips the update instead of failing.
        if (tf)
        {
            if (canUpgradeCount > 0)
            {
                tf.gameObject.SetActive(true);
                this.getElement<UILabel>(tf, "lbl_Num").text = canUpgradeCount.ToString();
            }
            else
                tf.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Clears the open flag and the shared Alliance_Tech_info set in Update_Alliance_Technology.
    /// The repeating Update_Time is not cancelled here; it stops itself on its next tick once
    /// _mLblTime is null.
    /// </summary>
    public override void Dispose()
    {
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_Technology_Opened = false;
        DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info = null;
        _mTargertTips = null;
        _mTarGetinfo = null;
        _mBaseInfo = null;

        _mTartgertIcon = null;
        _mTartgertName = null;
        _mTartgertSlid = null;
        _mTartgertNum = null;
        _mTargertLevel = null;
        _mTartgertBtn = null;

        _listSystemItem = null;

        _mLblTime = null;
        _mLblToday = null;
        _mLblWeek = null;
        _mLblRank = null;
        
        base.Dispose();
    }

    /// <summary>
    /// Runs the close button's onClick delegates, so a back action takes the same path as tapping
    /// Btn_Return.
    /// </summary>
    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_btnClose.onClick);
    }

    /// <summary>
    /// A null target or id 0 means no target research is set, so the hint replaces the info block.
    /// Otherwise pointneeds, the name and the icon are read from the research table and stored back
    /// on the target object before display.
    /// </summary>
    private void Update_TargertPanel()
    {
        if (_mBaseInfo._Targert_Tech == null || _mBaseInfo._Targert_Tech.id == 0)
        {
            _mTarGetinfo.gameObject.SetActive(false);
            _mTargertTips.FindChild("lbl_Dis").GetComponent<UILabel>().text = I18N.T("union_res_notarget_1");
            _mTargertTips.gameObject.SetActive(true);
        }
        else
        {
            _mTargertTips.gameObject.SetActive(false);
            _mTarGetinfo.gameObject.SetActive(true);
            _mBaseInfo._Targert_Tech.pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(_mBaseInfo._Targert_Tech.id, "pointneeds"));
            _mBaseInfo._Targert_Tech._name = I18N.T(FGetTableValue.Get_Union_Research_string(_mBaseInfo._Targert_Tech.id, "key_name"));
            _mBaseInfo._Targert_Tech.icon_Name = FGetTableValue.Get_Union_Research_string(_mBaseInfo._Targert_Tech.id, "icon");

            _mTartgertIcon.spriteName = _mBaseInfo._Targert_Tech.icon_Name;
            _mTartgertName.text = _mBaseInfo._Targert_Tech._name;
            // Progress is cur_Point divided by pointneeds. For example, 2500 of 10000 gives 0.25
            // and the label "2,500/10,000".
            _mTartgertSlid.value = _mBaseInfo._Targert_Tech.cur_Point / (float)_mBaseInfo._Targert_Tech.pointneeds;
             _mTartgertNum.text = string.Format("{0:N0}/{1:N0}", _mBaseInfo._Targert_Tech.cur_Point, _mBaseInfo._Targert_Tech.pointneeds);
            // The displayed level is one less than the stored level, so level 1 shows "0".
            // Update_System_item uses the same offset.
            _mTargertLevel.text = (_mBaseInfo._Targert_Tech.level-1).ToString();
        }
    }

    /// <summary>
    /// Rebuilds the wrappers for slots Item0..Item2 on every call and hides each slot. Slot i's
    /// donate button is Btn_Donate{i+1}, matching the Btn_Donate1..3 mapping to lis_sys_tech[0..2]
    /// in Open_Donate_Item.
    /// </summary>
    private void Init_SystemPanle()
    {
        Transform _grid = getChild("MidInfo/Grid");

        // Only shows the empty hint. Hiding it again is left to Update_system_Panel, which runs
        // after this method in Update_Alliance_Technology.
        if (_mBaseInfo.lis_sys_tech == null || _mBaseInfo.lis_sys_tech.Count == 0)
            Show_System_Null(true);
        _listSystemItem.Clear();
        for (int i = 0; i < 3; i++)
        {
            GameObject _go = _grid.FindChild("Item" + i).gameObject;
            UISprite _bg = _go.GetComponent<UISprite>();
            UISprite _icon = this.getElement<UISprite>(_grid, "Item" + i + "/Icon_technology");
            UILabel _name = this.getElement<UILabel>(_grid, "Item" + i + "/Lbl_Name");
            UILabel _prop = this.getElement<UILabel>(_grid, "Item" + i + "/reward_Name");
            Transform _donate = _grid.FindChild(string.Format("Item{0}/Btn_Donate{1}", i, i + 1));
            UILabel _silverNum = this.getElement<UILabel>(_grid, "Item" + i + "/Sliver_Num");

            // Plain assignment, so repeated rebuilds replace the click handler instead of stacking
            // copies.
            UIEventListener.Get(_donate).onClickTransform = Open_Donate_Item;
            this.getElement<UILabel>(_donate.transform, "Lbl_Des").text = I18N.T("btn_world_19");

            _go.SetActive(false);

            var _lv = this.getElement<UILabel>(_grid, "Item" + i + "/Grade/level");
            Alliance_Tech_Sys_Item _itme = new Alliance_Tech_Sys_Item(_go, _bg, _icon, _name, _prop, _silverNum,_lv);

            _listSystemItem.Add(_itme);
        }

        if (_mBaseInfo.lis_sys_tech == null || _mBaseInfo.lis_sys_tech.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < _mBaseInfo.lis_sys_tech.Count; i++)
        {
            Update_System_item(_listSystemItem[i], _mBaseInfo.lis_sys_tech[i]);
        }
    }

    private void Update_System_item(Alliance_Tech_Sys_Item item, AllianceTechnologyItemInfo info)
    {
        // The silver cost is the config factor for the building level times the goal's silver,
        // divided by 100. For example, factor 150 and silver 2000 give 150*2000/100f = 3000, shown
        // as "3,000".
        long uninSvrFactor = long.Parse(ConfigMgr.Instance.getValue(_mTechnologyBuildLevel, "donate_base", "union_build_academy"));// 联盟服务器系数
        long needSilver = long.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "silver"));// 对应贡献值

        item._go.SetActive(true);

        info.pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(info.id, "pointneeds"));
        info._name = I18N.T(FGetTableValue.Get_Union_Research_string(info.id, "key_name"));
        info.icon_Name = FGetTableValue.Get_Union_Research_string(info.id, "icon");

        // The goal row names the reward item and its color tier. The item's icon and name then
        // come from the bag item table.
        int itemID = int.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "item"));

        int color = int.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "color"));

        info.reward_icon = FGetTableValue.Get_item_bag_Str(itemID, "icon");
        info.reward_name = I18N.T(FGetTableValue.Get_item_bag_Str(itemID, "key_name"));

        info.P_Reward_Need_Silver = uninSvrFactor * needSilver / 100f;

        // When this system tech is also the target, its cost is copied over, so donating from
        // either button carries the same figure.
        if (_mBaseInfo._Targert_Tech != null && _mBaseInfo._Targert_Tech.id == info.id)
        {
            _mBaseInfo._Targert_Tech.P_Reward_Need_Silver = info.P_Reward_Need_Silver;
        }

        item._icon.spriteName = info.icon_Name;
        item._name.text = info._name;
        item.lbl_prop.text = info.reward_name;
        item._silver_Num.text = info.P_Reward_Need_Silver.ToString("N0");
        item._lv.text = (info.level-1).ToString();
        // The slot background is picked by the goal's color. For example, color 3 uses
        // "research_goal_color_3".
        item._BG.spriteName = string.Format("research_goal_color_{0}", color);
    }

    private void Event_Init_My_Rank(CoreEvent<int> e)
    {
        // A rank of 0 means unranked, so the union_120 text is shown instead of a number.
        if (e.Data != 0)
            _mLblRank.text = string.Format(I18N.T("union_93"), e.Data);
        else
            _mLblRank.text = string.Format(I18N.T("union_93"), I18N.T("union_120"));
    }

    /// <summary>
    /// Decrements before displaying. The first tick comes with no delay after InvokeRepeating, so a
    /// _refresh_time of 3600 shows 3599 first. From 1 down, the label reads "0". Once Dispose has
    /// nulled _mLblTime, the repeating call cancels itself.
    /// </summary>
    protected void Update_Time()
    {
        if (_mLblTime != null)
        {
            _mLeftTime--;
            if (_mLeftTime > 0)
                UnityEngineExtends.Convert_time(_mLeftTime, _mLblTime);
            else
                _mLblTime.text = "0";
        }
        else
            CancelInvoke("Update_Time");
    }

    /// <summary>
    /// Stores the clicked tech in AlliaCasDataMgr.chose_tech_info and then requests donate info for
    /// the donate page. Any other button name leaves the previous choice in place but still sends
    /// the request.
    /// </summary>
    private void Open_Donate_Item(Transform go)
    {
        switch ((go).name)
        {
            case "Btn_Donate0":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _mBaseInfo._Targert_Tech;
                break;
            case "Btn_Donate1":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _mBaseInfo.lis_sys_tech[0];
                break;
            case "Btn_Donate2":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _mBaseInfo.lis_sys_tech[1];
                break;
            case "Btn_Donate3":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _mBaseInfo.lis_sys_tech[2];
                break;
        }

        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_DonateTechnology);
    }

    /// <summary>
    /// Asks for confirmation and shows the gold cost from RefreshUnionSysTechGold. Only a result of
    /// 1 sends the refresh request.
    /// </summary>
    private void Send_Reflush_SystemTech_Request()
    {
        UIMgr.Instance.PopupDialog(
            delegate (int ret)
            {
                if (ret == 1)
                {
                    Refulsh_League_System_Tech_Request();
                }
            }
            ,
            I18N.T("union_98")
            ,
            I18N.T("research_btn_2"),
            I18N.T("magic_btn_4"),
            string.Format(I18N.T("union_99"), DataMgr.Instance.AlliaCasDataMgr.RefreshUnionSysTechGold)
            );
    }

    private void Refulsh_League_System_Tech_Request()
    {
        // Blocks input until Refulsh_League_System_Tech_Response runs, and that response closes
        // the block on both success and error.
        UIMgr.Instance.OpenReqBlock();
        proto.new_message.c2s_refulsh_league_system_tech_request msg = new proto.new_message.c2s_refulsh_league_system_tech_request();
        msg.league_id = (uint)DataMgr.Instance.UserData.LeagueId;
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MsgID._ID_C2S_REFULSH_LEAGUE_SYSTEM_TECH_REQUEST, Serialize.GetProtocolBuffer(msg)/*buff*/, Refulsh_League_System_Tech_Response/*回调*/);
    }

    /// <summary>
    /// On success, each returned tech becomes an AllianceTechnologyItemInfo marked as System, and
    /// its id is recorded by index in ID_System_Tech. The new list is then dispatched as
    /// Update_Alliance_Technology_System, which this page handles through Update_system_Panel. On
    /// an error code, the server error dialog is shown instead.
    /// </summary>
    private void Refulsh_League_System_Tech_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_refulsh_league_system_tech_response rsp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_refulsh_league_system_tech_response>(msg);
        if (rsp.error_code == (int)proto.new_message.error_id.error_id_noerror)
        {
            List<AllianceTechnologyItemInfo> Infos = new List<AllianceTechnologyItemInfo>();
            for (int i = 0; i < rsp.sys_tech.Count; i++)
            {
                AllianceTechnologyItemInfo temp = AllianceTechnologyItemInfo.Create(rsp.sys_tech[i]);
                temp.tech_set_type = AllianceTechType.System;
                Infos.Add(temp);

                DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[i] = rsp.sys_tech[i].tech_id;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<List<AllianceTechnologyItemInfo>>(EventTag.Update_Alliance_Technology_System, Infos));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, rsp.error_code);
        }
    }

    private void Btn_Check_ALL_Tech()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_TechnologyCalendar);
    }

    private void Close_Page()
    {
        Close();
    }

    private void Show_System_Null(bool show)
    {
        Transform tf = getChild("MidInfo/Tips");
        if (show)
        {
            tf.FindChild("lbl_Dis").GetComponent<UILabel>().text = I18N.T("union_res_notarget_1");
            tf.gameObject.SetActive(true);
        }
        else
            tf.gameObject.SetActive(false);

    }

    #region EvenntTag

    private void Upodate_Alliance_Technology_System(CoreEvent<List<AllianceTechnologyItemInfo>> e)
    {
        Update_system_Panel(e.Data);
    }

    private void OnUpdate_Alliance_Technology_LevelUp(CoreEvent<AllianceTechnologyItemInfo> e)
    {
        // Matches the updated item by _type and copies its fields over. The badge is then shown or
        // hidden from this single item's CanLevelUp. Unlike OnRefresh_Alliance_Technology_List,
        // this neither recounts nor changes the number label.
        var found = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Find(item => item._type == e.Data._type);
        if (found != null)
        {
            found.UpdateField(e.Data);
            Transform tf = getChild("Bottom/Btn_CheckAll/sprNum");
            if (tf)
            {
                tf.gameObject.SetActive(found.CanLevelUp);
            }
        }
    }

    /// <summary>
    /// Order matters here. The base info is replaced first, so the target panel, the timer and the
    /// slots all read the new data. Init_SystemPanle builds the slot wrappers before
    /// Update_system_Panel fills them.
    /// </summary>
    private void Update_Alliance_Technology(CoreEvent<Alliance_Tech_Base_Info> e)
    {
        _mBaseInfo = e.Data;

        DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info = _mBaseInfo._Targert_Tech;

        _mLeftTime = _mBaseInfo._refresh_time;

        Update_TargertPanel();

        // Cancelling first keeps exactly one repeating timer. Without it, each base-info update
        // would add another, and the countdown would drop several seconds per second.
        CancelInvoke("Update_Time"); // stop
        InvokeRepeating("Update_Time", 0.0f, 1.0f); // start

        Init_SystemPanle();

        _mLblToday.text = string.Format(I18N.T("union_91"), DataMgr.Instance.UserData.AllianceConriDay);
        _mLblWeek.text = string.Format(I18N.T("union_92"), DataMgr.Instance.UserData.AllianceConriTWeek, DataMgr.Instance.UserData.AllianceConriTWeekMax);

        Update_system_Panel(e.Data.lis_sys_tech);
    }

    /// <summary>
    /// Shared by the base-info update and the refresh event. It stores the list, toggles the empty
    /// hint, hides all three slots, and then fills slot i from entry i. Slots without an entry stay
    /// hidden.
    /// </summary>
    private void Update_system_Panel(List<AllianceTechnologyItemInfo> listInfo)
    {
        _mBaseInfo.lis_sys_tech = null;
        _mBaseInfo.lis_sys_tech = listInfo;

        if (listInfo == null || listInfo.Count <= 0)
        {
            Show_System_Null(true);
        }
        else
        {
            Show_System_Null(false);
        }

        for (int i = 0; i < _listSystemItem.Count; i++)
        {
            _listSystemItem[i]._go.SetActive(false);
        }

        if (_mBaseInfo.lis_sys_tech == null || _mBaseInfo.lis_sys_tech.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < _mBaseInfo.lis_sys_tech.Count; i++)
        {
            Update_System_item(_listSystemItem[i], _mBaseInfo.lis_sys_tech[i]);
        }
    }

    #endregion
}

/// <summary>
/// Holds the widgets of one system research slot so Update_System_item can fill them without
/// repeating the child lookups.
/// </summary>
public class Alliance_Tech_Sys_Item
{
    public GameObject _go;
    public UISprite _BG;
    public UISprite _icon;
    public UILabel _name;

    public UILabel lbl_prop;
    public UILabel _silver_Num;

    public UILabel _lv;

    public Alliance_Tech_Sys_Item(GameObject go, UISprite bg, UISprite ic, UILabel n, UILabel lblPn, UILabel slNum, UILabel lv)
    {
        _go = go;
        _BG = bg;
        _icon = ic;
        _name = n;
        lbl_prop = lblPn;
        _silver_Num = slNum;
        _lv = lv;
    }
}
