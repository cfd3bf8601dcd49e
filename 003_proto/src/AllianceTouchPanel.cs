/*
 * Builds the tap popup for an alliance building from a config row. ShowPop finds the bottom name
 * bar and fills buttons through SetAlliancePopInfo. It then hands layout and display to the base
 * class's ShowPopup and stores the result in UIMgr.Instance.isTouchPanelOpen. Each button id read
 * from the row is mapped through TouchEventMap to a small integer that picks its click handler.
 * Most handlers close the touch panel first and then open a UI page or send a request, and several
 * ids share the GoNeng_Tishi notice.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceTouchPanel : BaseTouchPanelPop
{

    //底部建筑信息
    private Transform _bottomBuild;
    private UILabel _bmBuildName;

    /// <summary>
    /// Maps config button ids to the cases in SetAlliancePopInfo. An id that is not in this map
    /// adds no button. The initial capacity of 20 equals the number of entries.
    /// </summary>
    private static readonly Dictionary<string, int> TouchEventMap = new Dictionary<string, int>(20)
    {
        {"union_details",0},
        {"union_build_manage",1},
        {"union_signin",2},
        {"union_gift",3},
        {"union_adventure",4},
        {"union_quest",5},
        {"union_donate_troops",6},
        {"union_hire_troops",7},
        {"union_log",8},
        {"union_shop",9},
        {"union_tuangou",10},
        {"union_research",11},
        {"union_war_event",12},
        {"union_relation",13},
        {"union_meterial",14},
        {"union_resource",15},
        {"union_donate_res",16},
        {"union_donate_treasure",17},
        {"union_comment",18},
        {"union_message",19},
    };

    private static EventDelegate.Callback OnAllianceTaskBtnDelegate = null;
    private static EventDelegate.Callback OnAllianceCommissionBtnDelegate = null;

    public AllianceTouchPanel(Transform trans, Camera cam)
        : base(trans, cam)
    {
    }

    /// <summary>
    /// The buttons must be added before ShowPopup runs, because it checks and lays out BtnList.
    /// gridInfo.Build selects the config row, and gridInfo.obj and gridInfo.scale place and size
    /// the popup.
    /// </summary>
    public override void ShowPop(GridInfo gridInfo)
    {
        // Both lookups run on every show, so _bottomBuild and _bmBuildName are set only once
        // ShowPop has run.
        _bottomBuild = Finder.GetChild("Popup/bm_Build");
        _bmBuildName = Finder.GetElement<UILabel>("Popup/bm_Build/lbl_Name");

        SetAlliancePopInfo(gridInfo.Build);

        // ShowPopup closes the panel and returns false when BtnList is empty, so this flag records
        // whether the popup really opened.
        UIMgr.Instance.isTouchPanelOpen = ShowPopup(gridInfo.obj, gridInfo.scale);
    }

    /// <summary>
    /// Reads the union_building_button row keyed by bInfo.BuildID and adds up to four buttons, one
    /// for each slot whose id is known. A null bInfo adds no button and leaves the name bar
    /// untouched.
    /// </summary>
    private void SetAlliancePopInfo(CityBuildInfo bInfo)
    {

        if (bInfo != null) //野外建筑
        {
            Dictionary<string, string> touchHandler = ConfigMgr.Instance.getLine(bInfo.BuildID, "union_building_button");
            if (touchHandler != null)
            {
                // Column names count from 1: i = 0 reads button1, key_button1 and icon1, and i = 3
                // reads button4. Buttons are added in slot order, and that order decides their
                // place in the layout built by FinishToShowBtns.
                for (var i = 0; i < 4; i++)
                {
                    // The Dictionary indexer throws when a column is absent, so the row must hold
                    // all twelve slot columns; a null button value is skipped below.
                    string button = touchHandler[string.Format("button{0}", i + 1)];
                    string nameKey = touchHandler[string.Format("key_button{0}", i + 1)];
                    string iconStr = touchHandler[string.Format("icon{0}", i + 1)];
                    int handlerType;
                    // For example, button = "union_shop" yields handlerType 9, which wires
                    // OpenAllShop. The new button object is named after the id, which lets the
                    // guide find it by name later.
                    if (button != null && TouchEventMap.TryGetValue(button, out handlerType))
                    {
                        switch (handlerType)
                        {
                            case 0://联盟详情
                                AddBtn(iconStr, I18N.T(nameKey), Btn_union_details, button);
                                break;
                            case 1://管理建设
                                AddBtn(iconStr, I18N.T(nameKey), Btn_union_build_manage, button);
                                break;
                            case 2://签到
                                // Cases 2, 3, 4, 10, 14, 18 and 19 all use GoNeng_Tishi from the
                                // base class, which shows a notice dialog and then closes the
                                // panel.
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 3://礼物
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 4://奇遇
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 5://任务
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Union_Task, button);
                                break;
                            case 6://捐献联盟军队
                                // The two lambda handlers do not call Close before acting, unlike
                                // the named handlers below.
                                AddBtn(iconStr, I18N.T(nameKey), () =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate);
                                }, button);
                                break;
                            case 7://雇用联盟军队
                                AddBtn(iconStr, I18N.T(nameKey), () =>
                                {
                                    // Sends the barracks request with a null argument; this
                                    // handler opens no page itself.
                                    AllianceBarracksData.Instance.Send_Barracks_Request(null);
                                }, button);
                                break;
                            case 8://联盟捐献统计
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Union_Donate_Statistics, button);
                                break;
                            case 9://联盟商店
                                AddBtn(iconStr, I18N.T(nameKey), OpenAllShop, button);
                                break;
                            case 10://联盟团购
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 11://联盟科技
                                AddBtn(iconStr, I18N.T(nameKey), Btn_Union_Technology, button);
                                break;
                            case 12://战备事件
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Alliance_War, button);
                                break;
                            case 13://外交事件
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Alliance_Relation, button);
                                break;
                            case 14://军需事件
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 15://联盟资源情况
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Union_Res_Situation, button);
                                break;
                            case 16://联盟捐献资源
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Union_Donate_Res, button);
                                break;
                            case 17://联盟捐献物品
                                AddBtn(iconStr, I18N.T(nameKey), Bnt_Union_Donate_Item, button);
                                break;
                            case 18://联盟评价
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            case 19://留言
                                AddBtn(iconStr, I18N.T(nameKey), GoNeng_Tishi, button);
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
            // Shows the localized key_name from the same row together with the building level;
            // level 3 gives "<name> Lv.3". The bottom bar is then made visible.
            _bmBuildName.text = string.Format("{0} Lv.{1}", I18N.T(touchHandler["key_name"]), bInfo.BuildLv);
            UnityEngineExtends.SetActive(_bottomBuild, true);
        }
    }

    /// <summary>
    /// Each handler below closes the touch panel first and then opens its page or sends its
    /// request. This one opens the alliance main page with the player's own league id.
    /// </summary>
    private void Btn_union_details()
    {
        Close();
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, DataMgr.Instance.LeagueData.SelfLeagueID);
    }

    private void Btn_union_build_manage()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_AllianceBuildMgr);
    }

    /// <summary>
    /// Requests the daily task list for TaskType.AllianceTask; no page is opened here.
    /// </summary>
    private void Bnt_Union_Task()
    {
        Close();
        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.AllianceTask);
    }

    private void Bnt_Union_Donate_Statistics()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate_Statistic);
    }

    /// <summary>
    /// Opens the shop page first and then asks AllianceShopMgr for the building's shop list.
    /// </summary>
    private void OpenAllShop()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_AllianceShop);
        AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
    }


    private void Bnt_Alliance_War()
    {
        Close();
        // Asks for the league fight list with argument 0 instead of opening a page directly.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(0);
    }

    private void Bnt_Alliance_Relation()
    {
        Close();

        UIMgr.Instance.Open(EUIPage.UI_Alliance_Hostile);
    }

    private void Btn_Union_Technology()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Technology);
    }

    private void Bnt_Union_Res_Situation()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.Outside_Resource_Request();
    }

    /// <summary>
    /// Both donate handlers call League_Donate_Info_Request. They differ only in the first argument
    /// (0 here, 1 for items) and the page passed with it.
    /// </summary>
    private void Bnt_Union_Donate_Res()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0,
            EUIPage.UI_Alliance_Donate_Res);
    }

    private void Bnt_Union_Donate_Item()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(1,
            EUIPage.UI_Alliance_Donate_Item);
    }

    /// <summary>
    /// Nothing alliance-specific to release. The base Dispose removes the event listeners before it
    /// calls this.
    /// </summary>
    protected override void DoDispose()
    {
    }
}
