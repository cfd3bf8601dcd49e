/*
 * Builds and shows the popup of action buttons for a tapped city building. ShowPop looks up the
 * bottom bar and name label under Popup/bm_Build, then SetBuildPopInfo reads the building's
 * city_building row and its type's city_building_button row. It adds one button for each of five
 * slots whose level range holds the building's level, and sets the name label. Only then is the
 * popup shown, and its result is stored in UIMgr.Instance.isTouchPanelOpen. Every handler method
 * of this class calls Close, while the inline lambdas only open a page or send a request.
 */
using UnityEngine;
using System.Collections.Generic;

// 城内高亮物件点击面板

public class CityTouchPanel : BaseTouchPanelPop {
    // 城内建筑底部
    private GameObject _bottomBuild;
    // 城内建筑名称和等级
    private UILabel _bmBuildName;

    public CityTouchPanel(Transform trans, Camera cam) : base(trans, cam) {}

    /// <summary>
    /// 显示建筑的弹出菜单
    /// </summary>
    public override void ShowPop(GridInfo gridInfo) {
        // Both lookups are redone on every ShowPop, and SetBuildPopInfo writes to both fields, so
        // they must be set before it runs.
        _bottomBuild = Finder.GetChild("Popup/bm_Build").gameObject;

        _bmBuildName = Finder.GetElement<UILabel>("Popup/bm_Build/lbl_Name");
        // If SetBuildPopInfo returns early on a null build or a missing config row, no buttons or
        // name are set, but the popup below is still shown.
        SetBuildPopInfo(gridInfo.Build);
        // The return value of ShowPopup becomes the global flag UIMgr keeps for an open touch
        // panel.
        UIMgr.Instance.isTouchPanelOpen = this.ShowPopup(gridInfo.obj, gridInfo.scale);
    }

    // 设置建筑弹出面板信息
    private void SetBuildPopInfo(CityBuildInfo bInfo) {
        // Both early exits log under the ui tag and return before any button, label or bm_Build
        // state is touched.
        if (bInfo == null) {
            Log.ETag("ui", "CityTouchPanel bInfo is null");
            return;
        }

        // Row keyed by the building's id; its buildingtype, level and key_name columns are read
        // below, and a missing column would throw from the dictionary indexer.
        Dictionary<string, string> sBuildingInfo = ConfigMgr.Instance.getLine(bInfo.BuildID, "city_building");
        if (sBuildingInfo == null) {
            Log.ETag("ui", "cant found the buildinfo id {0}", bInfo.BuildID);
            return;
        }

        // Every state except creating takes the table-driven path; a building still being created
        // gets only the single speed-up button in the else branch.
        if (bInfo.State == buildState.normal || bInfo.State != buildState.creating) {
            // The button row holds five numbered slots, suffixes 1 to 5, each with min_level,
            // max_level, button, key_button and icon columns.
            const int interval = 5;
            var buildingType = sBuildingInfo["buildingtype"];
            var buildButtonInfo = ConfigMgr.Instance.getLine(buildingType, "city_building_button", true);
            if (buildButtonInfo != null) {
                for (int i = 0; i < interval; i++) {
                    int lv_lower_bound;
                    // TryParse leaves a bound at 0 when its text does not parse, so an unparsable
                    // max_level hides the slot for every building above level 0.
                    int.TryParse(buildButtonInfo[string.Format("min_level{0}", i + 1)], out lv_lower_bound);
                    int lv_upper_bound;
                    int.TryParse(buildButtonInfo[string.Format("max_level{0}", i + 1)], out lv_upper_bound);
                    // Bounds are inclusive: with min_level 1 and max_level 10, a level-10 building
                    // gets the slot and a level-11 one skips it.
                    if (lv_lower_bound > bInfo.BuildLv || bInfo.BuildLv > lv_upper_bound) {
                        continue;
                    }
                    var btn_name = buildButtonInfo[string.Format("button{0}", i + 1)];
                    var key = buildButtonInfo[string.Format("key_button{0}", i + 1)];
                    var spritename = buildButtonInfo[string.Format("icon{0}", i + 1)];
                    // Maps the configured button name to its callback; a name no case matches
                    // falls to the default and adds nothing. Each AddBtn gets the icon name, the
                    // I18N.T text of key_button, the callback and the button name, in that order.
                    switch (btn_name) {
                        default: {
                            
                        }
                        break;
                        case "upgrade" :{
                            // Upgrade is offered only in the normal state and while the level is
                            // at most the type's maximum; int.Parse throws if buildingtype is not
                            // numeric.
                            if (bInfo.State == buildState.normal && bInfo.BuildLv <= ConfigMgr.Instance.GetBuildMaxLv((BuildingType)(int.Parse(buildingType)))) {
                                AddBtn(spritename, I18N.T(key), BtnItemShowBuildPan,btn_name);
                            }
                            // The destroy state turns the slot into a demolition speed-up, and any
                            // other non-normal state, such as updating, into a build speed-up.
                            // Both pass btn_name in the icon position and use text key 25.
                            if (bInfo.State == buildState.destroy) {
                                AddBtn(btn_name, I18N.T("25"), BtnItemSpeedUp_Delete_Build, "speedUp");
                            }
                            else if(bInfo.State != buildState.normal)
                                AddBtn(btn_name, I18N.T("25"), BtnItemSpeedUp_City, "speedUp");
                        }
                        break;
                        case "city_info": {
                            AddBtn(spritename, I18N.T(key), city_infoFunc, btn_name);
                        }
                        break;
                        case "city_zhuangban": {
                            AddBtn(spritename, I18N.T(key), city_facadeFunc, btn_name);
                        }
                        break;
                        case "view_output": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowCheckPan, btn_name);
                        }
                        break;
                        case "research": {
                            AddBtn(spritename, I18N.T(key), ClickBtnOpenTechnology, btn_name);
                        }
                        break;
                        case "policy": {
                            // Research here, and System for reform below, are sent as the open
                            // type; like every lambda in this switch, this callback does not call
                            // Close.
                            AddBtn(spritename, I18N.T(key), () => {
                                SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research);
                            }, btn_name);
                        }
                        break;
                        case "reform": {
                            AddBtn(spritename, I18N.T(key), () => {
                                SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
                            }, btn_name);
                        }
                        break;
                        case "holy": {
                            // Requests worship info for the current castle's relic, read at click
                            // time from DataMgr.CCastleGuid.
                            AddBtn(spritename, I18N.T(key), () => { RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid); }, btn_name);
                        }
                        break;
                        case "hearsay": {
                            // The relic manager's method is passed as the callback itself, so a
                            // click goes straight to RelicsDataMgr and the panel is not closed.
                            AddBtn(spritename, I18N.T(key), RelicsDataMgr.Instance.GetRelicLegendInfo, btn_name);
                        }
                        break;
                        case "train": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowTrainPan, btn_name);
                        }
                        break;
                        case "trap": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowTrapPan, btn_name);
                        }
                        break;
                        case "heal": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowTreatPan, btn_name);
                        }
                        break;
                        case "view_spell": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiMagicCards, btn_name);
                        }
                        break;
                        case "magic_power": {
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiMagicExp, btn_name);
                        }
                        break;
                        case "view_def": {
                            // view_def shares the handler of view_output, so both open the same
                            // check panel.
                            AddBtn(spritename, I18N.T(key), BtnItemShowCheckPan, btn_name);
                        }
                        break;
                        case "xiufuxianjing":{
                            // Opens the treat page with TreatType.Trap, whereas the heal slot's
                            // handler passes TreatType.Army.
                            AddBtn(spritename, I18N.T(key), () => UIMgr.Instance.OpenWithObj(EUIPage.UI_TreatArmy, TreatType.Trap), btn_name);
                        }
                        break;
                        case "hero":{
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiHero, btn_name);
                        }
                        break;
                        case "hero_job":{
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiHeroJob, btn_name);
                        }
                        break;
                        case "explore":{
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiExplor, btn_name);
                        }
                        break;
                        case "embassy":{
                            AddBtn(spritename, I18N.T(key), BtnItemShowUiEmbassy, btn_name);
                        }
                        break;
                        case "magic_box":{
                            AddBtn(spritename, I18N.T(key), Btn_Open_MagicCards_Treasure, btn_name);
                        }
                        break;
                        case "ForgeWarehouse":
                            {
                                AddBtn(spritename, I18N.T(key), () =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Forge_Warehouse);
                                }, btn_name);
                            }
                            break;
                        case "ForgeEquip":
                            {
                                AddBtn(spritename, I18N.T(key), () =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
                                }, btn_name);
                            }
                            break;
                        case "sign_in":
                        {
                            AddBtn(spritename, I18N.T(key), ()=>
                            {
                                UIMgr.Instance.OpenWithObj(EUIPage.Ui_Game_Act,GameActSubType.Sign);
                            }, btn_name);
                        }
                            break;
                        case "target":
                            { 
                                // While the seven-day activity is closed, only this slot is
                                // skipped. Later slots, the name label and bm_Build still get set.
                                if(!SevenDayData.Instance.IsOpenActivity)
                                    break;
                                AddBtn(spritename, I18N.T(key), () =>
                                {
                                    UIMgr.Instance.OpenWithObj(EUIPage.Ui_Game_Act, GameActSubType.SevenDay);
                                }, btn_name);
                            }
                            break;
                        case "huodong":
                            {
                                // Below player level 5, only this slot is skipped. Later slots,
                                // the name label and bm_Build still get set.
                                if (DataMgr.Instance.UserData.Level < 5)
                                    break;
                                AddBtn(spritename, I18N.T(key), () =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Activites_Center);
                                }, btn_name);
                            }
                            break;
                        case "build_captive":
                            {
                                AddBtn(spritename, I18N.T(key), Btn_Open_Prison, btn_name);
                            }
                            break;
                        case "chakan":
                            {
                                AddBtn(spritename, I18N.T(key), Btn_Open_workShop, btn_name);
                            }
                            break;
                        case "produce":
                            {
                                AddBtn(spritename, I18N.T(key), Btn_Open_workShopMaterial, btn_name);
                            }
                            break;
                        case "pre_army":{
                            AddBtn(spritename, I18N.T(key), Btn_Open_Pre_Army, btn_name);
                        }
                        break;
                    }
                }
            }
        } else {
            // A building in the creating state shows only this speed-up button, whatever its
            // button row says.
            AddBtn("upgrade", I18N.T("25"), BtnItemSpeedUp_City, "speedUp");
        }
        // The shown level drops by one while updating or creating: a row with level 6 for a
        // building being upgraded is shown as Lv.5.
        int lv = int.Parse(sBuildingInfo["level"]);
        if (bInfo.State == buildState.updating || bInfo.State == buildState.creating) {
            lv--;
        }
        // Sign and workshop buildings show just the localized name, without a level.
        if (bInfo.BuildType == BuildingType.btype_sign || bInfo.BuildType == BuildingType.btype_workshop) {
            _bmBuildName.text = I18N.T(sBuildingInfo["key_name"]);
        }
        else {
            _bmBuildName.text = string.Format("{0} Lv.{1}", I18N.T(sBuildingInfo["key_name"]),
                lv);
        }
        // Reached after either branch above, even when the target or huodong slot was skipped.
        _bottomBuild.SetActive(true);
    }

    // 显示升级/建造面板
    private void BtnItemShowBuildPan() {
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
        }
        // The building is taken from DataMgr.Instance.CSGridInfo, not from the GridInfo given to
        // ShowPop.
        var obj = new BuildPopData(TimeQueueType.Building, DataMgr.Instance.CSGridInfo.Build.BuildID, false);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_BuildingPop, obj);
        Close();
    }

    // 加速建筑拆除
    private void BtnItemSpeedUp_Delete_Build(){
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
        }
        // Looks up the current castle's Building-queue timer for the selected building; with no
        // timer the speed-up page is skipped, but the panel still closes.
        BaseBar curBar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building,
            DataMgr.Instance.CSGridInfo.Build.BuildID);
        if (curBar != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(curBar));
        }
        Close();
    }

    //加速建筑升级
    private void BtnItemSpeedUp_City() {
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
        }
        // Same lookup and page as BtnItemSpeedUp_Delete_Build; the two differ only in name.
        BaseBar curBar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building,
                DataMgr.Instance.CSGridInfo.Build.BuildID);
        if(curBar != null)
         {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(curBar));
        }
        Close();
    }




    ////////////////////////////////
    //////  面板 和 按钮 的处理  /////
    //////////////////////////////
    
    // 显示城堡信息
    private void city_infoFunc() {
        // Runs all eight TownHallMgr data calls, then sends the attribute request, and only then
        // opens UI_TownHall.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_ArmyInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_FoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_WoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_stoneInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_ironInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_silverInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        TownHallMgr.Instance.Send_GetAttr_Request();
        UIMgr.Instance.Open(EUIPage.UI_TownHall);
        Close();
    }

    // 城堡装扮
    private void city_facadeFunc() {
        UIMgr.Instance.Open(EUIPage.UI_City_DressedUP);
        Close();
    }

    /// <summary>
    /// 显示查看面板
    /// </summary>
    private void BtnItemShowCheckPan() {
        // A magic building first requests tower info, with false as second argument, for each
        // other castle not yet in Dic_City_MagicInfo. Any other building type opens UI_BuildCheck.
        if (DataMgr.Instance.CSGridInfo.Build.BuildType == BuildingType.btype_magic) {
            for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++) {
                if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.Instance.CastlesInfo[i].GUID) && 
                    DataMgr.Instance.CastlesInfo[i].GUID != DataMgr.CCastleGuid) {
                    NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.Instance.CastlesInfo[i].GUID,false);
                }
            }
            // Opens the property page at once when the current castle's tower info is cached;
            // otherwise it asks the server instead.
            if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
            {
                UIMgr.Instance.Open(EUIPage.UI_MagicProperty);
            }
            else
            {
                // Page id 330 is stored on the message handler before the request for the current
                // castle; BtnItemShowUiMagicExp does the same with 303.
                NetMgr.Instance.UINetMagicMsg.m_page_id = 330;
                NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid);
            }
            
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_BuildCheck);
        }
        Close();
    }

    // 科技树
    private void ClickBtnOpenTechnology() {
        UiCloser.CloseTechnology();
        // The target stays (0, 0) unless the guide is showing. A nonzero task id gives (id /
        // 1000000, id), so 12003001 gives (12, 12003001); otherwise a non-empty chapter tech id is
        // parsed and split the same way, and int.Parse throws on text that is not a number.
        KeyValuePair<int, int> target = new KeyValuePair<int, int>(0, 0);
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.TargertBtnClicked = true; 
            if (TaskGuideMgr.Instance.CurTaskId != 0) {
                target = new KeyValuePair<int, int>(TaskGuideMgr.Instance.CurTaskId/1000000, TaskGuideMgr.Instance.CurTaskId);
            }
            else if (!string.IsNullOrEmpty(TaskGuideMgr.Instance.CurChapterTechId)) {
                int techid = int.Parse(TaskGuideMgr.Instance.CurChapterTechId);
                target = new KeyValuePair<int, int>(techid/1000000, techid);
            }
        }
        UiOpener.OpenTechnology(target.Key,target.Value);
        Close();
    }

    /// <summary>
    /// 显示训练面板
    /// </summary>
    private void BtnItemShowTrainPan(){
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.TargertBtnClicked = true;
            if (TaskGuideMgr.Instance.CurTaskId != 0) {
                // With the guide showing and a task id set, the task's condition2 text becomes the
                // second value of Vctor2(0, id). If it does not parse, TargertBtnClicked is reset
                // to false and 0 is used.
                string type = UnityEngine.FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.CurTaskId, "condition2");
                int nID = 0;
                bool bRet = int.TryParse(type, out nID);
                if (bRet) {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, nID));
                } else {
                    TaskGuideMgr.Instance.TargertBtnClicked = false;
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
                }
            } else {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
            }
        } else {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
        }
        Close();
    }

    /// <summary>
    /// 显示制作陷阱面板
    /// </summary>
    private void BtnItemShowTrapPan() {
        // Same flow as BtnItemShowTrainPan, but with 1 as the first value of Vctor2 for the trap
        // view of the same training page.
        if (TaskGuideMgr.Instance.IsShowing) {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.TargertBtnClicked = true;
            if (TaskGuideMgr.Instance.CurTaskId != 0) {
                string type = UnityEngine.FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.CurTaskId, "condition2");
                int nID = 0;
                bool bRet = int.TryParse(type, out nID);
                if (bRet) {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, nID));
                } else {
                    TaskGuideMgr.Instance.TargertBtnClicked = false;
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));
                }
            } else {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));
            }
        } else {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));
        }
        Close();
    }

    /// <summary>
    /// 显示治疗面板
    /// </summary>
    private void BtnItemShowTreatPan() {
        // Passes TreatType.Army, while the xiufuxianjing slot opens this page with TreatType.Trap.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_TreatArmy, TreatType.Army);
        Close();
    }

    /// <summary>
    /// 请求魔法卡牌信息
    /// </summary>
    private void BtnItemShowUiMagicCards() {
        // Sends the card stars request with 302 and opens no page here.
        NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
        Close();
    }

    /// <summary>
    /// 显示魔力经验面板
    /// </summary>
    private void BtnItemShowUiMagicExp() {
        // Opens the page at once when the current castle's tower info is cached, passing false to
        // OpenWithBool; otherwise stores page id 303 and requests that info.
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            UIMgr.Instance.OpenWithBool(EUIPage.UI_MagicExp, false);
        }
        else
        {
            NetMgr.Instance.UINetMagicMsg.m_page_id = 303;
            NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid);
        }
        
        Close();
    }

    /// <summary>
    /// 显示英雄界面
    /// </summary>
    private void BtnItemShowUiHero() {
        UIMgr.Instance.Open(EUIPage.UI_HeroList);
        Close();
    }

    /// <summary>
    /// 显示英雄职位界面
    /// </summary>
    private void BtnItemShowUiHeroJob() {
        UIMgr.Instance.Open(EUIPage.UI_UIHeroPostSet);
        Close();
    }

    /// <summary>
    /// Btns the item show u_ explor.
    /// </summary>
    private void BtnItemShowUiExplor() {
        // Only closes the panel; no page is opened.
        Close();
    }

    /// <summary>
    /// Btns the item show u_ Embassy.
    /// </summary>
    private void BtnItemShowUiEmbassy()
    {
        // Closes the panel first, then sends the aid info request.
        Close();
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_Request();
    }

    /// <summary>
    /// 打开监狱界面
    /// </summary>
    private void Btn_Open_Prison() {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_Prison);
    }
    
    private void Btn_Open_Pre_Army()
    {
        Close();
        // Finds the current castle's index in CastlesInfo, keeping the last match and falling back
        // to 0 when none matches. A castle at position 2 gives Vctor2(2, 1).
        int m_i_city_index = 0;
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++) {
            if (DataMgr.CCastleGuid == DataMgr.Instance.CastlesInfo[i].GUID) {
                m_i_city_index = i;
            }
        }
        UIMgr.Instance.OpenWithObj(EUIPage.UI_ReserveService, new Vctor2(m_i_city_index, 1));
    }

    /// <summary>
    /// 打开工坊材料界面
    /// </summary>
    private void Btn_Open_workShopMaterial() {
        Close();
        // Opens the material page only when the current castle has MakeMaterialInfo; otherwise it
        // shows the prompt_info_55 notice.
        if (DataMgr.CurCastleInfo.MakeMaterialInfo != null) {
            UIMgr.Instance.Open(EUIPage.Ui_Magic_WorkShopMaterial);
        } else {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_55"));
        }
    }

    /// <summary>
    /// 打开工坊界面
    /// </summary>
    private void Btn_Open_workShop() {
        Close();
        UIMgr.Instance.Open(EUIPage.Ui_Magic_WorkShop);
    }

    /// <summary>
    /// 请求魔法宝箱信息
    /// </summary>
    private void Btn_Open_MagicCards_Treasure()
    {
        Close();
        // Requests magic box info with 0 and true after the panel has closed.
        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0,true);
    }

    /// <summary>
    /// Nothing to release here, since the two cached fields only point at objects found under the
    /// panel.
    /// </summary>
    protected override void DoDispose() { }
}
