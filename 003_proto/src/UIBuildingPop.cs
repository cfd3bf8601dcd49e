/*
 * Shows the pop-up panel for building, upgrading or researching one item in a castle. fillContent
 * reads the BuildPopData argument, fills the title and sets OptionID, which is the config row the
 * player would act on. For buildings it builds a scrolling list of requirement and reward rows by
 * filling one template row and cloning it. SetResGridHead then turns the requirement flags set
 * during that fill into a warning text or a time view and enables or disables the build buttons.
 * The request, queue-busy, destroy and guide handlers all reuse PopData, OptionID and the current
 * grid info held by DataMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIBuildingPop : UIBase {

    private readonly string UIAssetName = "BuildingPopUI";

    /// <summary>
    /// Shows the user's gold; ShowGold rewrites it from DataMgr whenever the gold event fires.
    /// </summary>
    private UILabel goldLabel;//元宝数
    UILabel lbl_Title;
    UIButton Btn_Return;
    UISprite BuildPic;

    //需求资源列表
    UIGrid RequireListGrid;
    /// <summary>
    /// Hidden template row; SetResListItemInfo writes its children and then clones it into
    /// RequireListGrid.
    /// </summary>
    Transform RequireListItem;
    Transform RequireTitle;

    /// <summary>
    /// These ResListItem_ fields point into the template row, not into the cloned rows, so writing
    /// them only affects rows cloned afterwards.
    /// </summary>
    UILabel ResListItem_Name;
    UISprite ResListItem_Pic;
    UISprite ResListItem_Pic_Build;
    UILabel ResListItem_content;
    GameObject ResListItem_right;
    GameObject ResListItem_YorN;
    UIButton ResListItem_btn;
    UILabel ResListItem_lbl;

    //表格底部除头布局
    Transform ResBottomBtns;
    UIButton Btn_Destroy;
    UIButton Btn_Detail;
    UIButton Btn_Change;
    UILabel Btn_Destroy_Lable;
    UILabel Btn_Detail_Lable;

    GameObject CanBuild;
    UIButton Btn_ImmBuild;
    UIButton Btn_Build;
    UILabel Lbl_Waring;
    GameObject TimeView;
    UILabel ResHead_OrigTime;
    UILabel ResHead_TrueTime;

    GameObject DestoryPan;
    UILabel DesItemNum;
    UILabel DesPrice;
    UILabel MoveTime;
    UIButton Btn_DesClose;
    UIButton Btn_DesMove;
    UIButton Btn_DesBuy;

    /// <summary>
    /// Argument passed to Open; fillContent stops with a log when it is null, and most handlers
    /// then dereference it.
    /// </summary>
    BuildPopData PopData;

    /// <summary>
    /// Row id sent in every request from this panel: the current row id when creating, or the next
    /// row id (id + 1) when upgrading or researching the next level.
    /// </summary>
    int OptionID;

    //表头
    UILabel BuildLevle;

    /// <summary>
    /// Column names read from a city_building row, in the order FillCondition expects: 0 castle
    /// level, 1–2 prerequisite buildings, 3 item id, 4 item count, 5–9 resource amounts.
    /// </summary>
    string[] ResItemNames;

    private int MaxLength = 340;
    /// <summary>
    /// The four requirement flags start true and are only set by FillCondition; SetResGridHead
    /// reads them, and nothing here resets them.
    /// </summary>
    private bool BPreCity = true;
    private bool BPreBuild = true;
    private bool BResPre = true;
    private bool BItemPre = true;

    /// <summary>
    /// The back action closes the panel only when IsMax() returns true.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (IsMax())
        {
            Btn_CloseUIPanel();
        }
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the "BuildingPopUI" prefab from the "ui.ab" bundle and hands it to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        // Both subscriptions are removed in removeEventListener with the same delegates, so the
        // two methods must stay paired.
        EventMgr.Instance.AddEventListener<ImmediateData>(EventTable.Evet_UpdateImmediatelyFinish, SetImmediateData);
        EventSysteam.UpdateUserGold += ShowGold;
    }

    protected override void fillContent()
    {
        // InitFields must run first: every later step writes to the widgets it looks up.
        InitFields();
        PopData = GetArgData<BuildPopData>();

        if (PopData != null)
        {
            // The requirement grid is filled only for building; research takes its tech's row id
            // as FillResourceGrid takes a building's, and only the title, queue head and buttons.
            if (PopData.OpenType == TimeQueueType.Building)
            {
                // The order must match the index branches in FillCondition, which treats entries
                // by position rather than by name.
                ResItemNames = new string[] { "citylevel", "preb1", "preb2", "item", "itemnum", "food", "wood", "stone", "iron", "sliver" };
                FillResourceGrid(PopData.IsCreat);
            }
            else if (PopData.OpenType == TimeQueueType.Develop)
            {
                // For example, with tID 3005, opening a new research uses row 3005 and continuing
                // uses row 3006.
                OptionID = PopData.IsCreat ? PopData.TechData.tID : PopData.TechData.tID + 1;
                lbl_Title.text = I18N.T(ConfigMgr.Instance.getValue(OptionID, "key_1", "Research"));
                // Research never calls FillCondition, so the requirement flags keep whatever
                // values they already hold when the head is drawn.
                SetResGridHead();
            }
            // This uses the OptionID set above, so that step must come first.
            NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request(DataMgr.CCastleGuid, PopData.OpenType, OptionID, 0);
        }
        else
        {
            // Without PopData no request is sent, and the panel keeps its unfilled widgets.
            Log.ETag("ui", "popData为空");
        }
    }

    protected override void removeEventListener()
    {
        // This must mirror addEventListener exactly, or the handlers would stay attached after the
        // panel closes.
        EventMgr.Instance.RemoveEventListener<ImmediateData>(EventTable.Evet_UpdateImmediatelyFinish, SetImmediateData);
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    public override void Dispose()
    {
        // Only references are dropped here; the cloned grid rows are left to base.Dispose.
        lbl_Title = null;
        Btn_Return = null;
        BuildPic = null;

        RequireListGrid = null;
        RequireListItem = null;
        RequireTitle = null;

        ResListItem_Name = null;
        ResListItem_Pic = null;
        ResListItem_content = null;
        ResListItem_right = null;
        ResListItem_YorN = null;
        ResListItem_btn = null;

        ResBottomBtns = null;
        Btn_Destroy = null;
        Btn_Detail = null;
        Btn_Destroy_Lable = null;
        Btn_Detail_Lable = null;

        CanBuild = null;
        Btn_ImmBuild = null;
        Btn_Build = null;
        Lbl_Waring = null;
        TimeView = null;
        ResHead_OrigTime = null;
        ResHead_TrueTime = null;

        DestoryPan = null;
        DesItemNum = null;
        DesPrice = null;
        MoveTime = null;
        Btn_DesClose = null;
        Btn_DesMove = null;
        Btn_DesBuy = null;

        PopData = null;

        base.Dispose();
    }

    void InitFields()
    {
        // The gold label sits inside the charge button, so the button must be found first.
        BtnCharge = getElement<UIButton>("Build/Title/Btn_Charge");
        goldLabel = getElement<UILabel>(BtnCharge.transform, "Label");
        ShowGold(0);

        // Clicking the dark backdrop of the destroy panel hides that panel, as its close button
        // does.
        UIEventListener.Get(getChild("DestoryPan/Black_bg")).onClick = CloseDesPanel;

        lbl_Title = getElement<UILabel>("Build/Title/lbl_Title");
        Btn_Return = getElement<UIButton>("Build/Title/btn_Close");
        BuildPic = getElement<UISprite>("Build/spr_BuildPic");

        RequireListGrid = getElement<UIGrid>("Build/ScrollView/Grid");
        RequireListItem = getChild("Build/ResListItem");
        RequireTitle = getChild("Build/TitleItem");
        // Each ResListItem_ lookup below resolves against the template row, not against grid
        // clones.
        Transform TempItem = RequireListItem.transform;

        ResListItem_Name = getElement<UILabel>(TempItem, "lbl_Name");
        ResListItem_Pic = getElement<UISprite>(TempItem, "spr_Res");
        ResListItem_Pic_Build = getElement<UISprite>(TempItem, "spr_Build");
        // The building-style icon starts hidden; SetResListItemInfo shows it only for _Type 1.
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_content = getElement<UILabel>(TempItem, "lbl_Num");
        ResListItem_right = getChild(TempItem, "rightside").gameObject;
        Transform TempItem_right = ResListItem_right.transform;
        ResListItem_YorN = getChild(TempItem_right, "spr_YorN").gameObject;
        ResListItem_btn = getElement<UIButton>(TempItem_right, "btn_Get");
        ResListItem_lbl = getElement<UILabel>(ResListItem_btn.transform, "lbl_Name");

        TempItem = getChild("Build/ButtonItem");
        ResBottomBtns = TempItem;

        Btn_Destroy = getElement<UIButton>(TempItem, "btn_Destroy");
        Btn_Detail = getElement<UIButton>(TempItem, "btn_Detail");
        Btn_Destroy_Lable = getElement<UILabel>(TempItem, "btn_Destroy/Label");
        Btn_Detail_Lable = getElement<UILabel>(TempItem, "btn_Detail/Label");

        UILabel Btn_ChangeLabel = getElement<UILabel>(TempItem, "btn_Change/Label");
        Btn_ChangeLabel.text = I18N.T("btn_build_8");
        Btn_Destroy_Lable.text = I18N.T("btn_build_5");
        Btn_Detail_Lable.text = I18N.T("btn_build_6");
        Btn_Change = getElement<UIButton>(TempItem, "btn_Change");

        CanBuild = getChild("Build/CanBuild").gameObject;
        Btn_ImmBuild = getElement<UIButton>(CanBuild.transform, "btn_ImmBuild");
        Btn_Build = getElement<UIButton>(CanBuild.transform, "btn_Build");
        Lbl_Waring = getElement<UILabel>("Build/CanBuild/lbl_Warning");
        TimeView = getChild("Build/CanBuild/TimeView").gameObject;
        ResHead_OrigTime = getElement<UILabel>("Build/CanBuild/TimeView/lbl_OrgTNum");
        ResHead_TrueTime = getElement<UILabel>("Build/CanBuild/TimeView/lbl_RealTNum");

        DestoryPan = getChild("DestoryPan").gameObject;
        DesItemNum = getElement<UILabel>("DestoryPan/lbl_HasNum");
        MoveTime = getElement<UILabel>("DestoryPan/btn_Move/lbl_Time");
        Btn_DesClose = getElement<UIButton>("DestoryPan/btn_Close");
        Btn_DesMove = getElement<UIButton>("DestoryPan/btn_Move");
        Btn_DesBuy = getElement<UIButton>("DestoryPan/btn_Buy");

        // Reads the land type of the current plot from land_info; type 0 hides the change button.
        // int.Parse throws if the value is missing or not numeric.
        int bid = DataMgr.Instance.CSGridInfo.CityLandID;
        int type = int.Parse(ConfigMgr.Instance.getValue(bid, "type", "land_info"));
        if (type == 0)
            getElement<Transform>(TempItem, "btn_Change").gameObject.SetActive(false);

        BuildLevle = this.getElement<UILabel>("Build/Lab_BuildLV");

        this.getElement<UILabel>(DestoryPan.transform, "lbl_Has").text = I18N.T("union_50");
        this.getElement<UILabel>(DestoryPan.transform, "lbl_Hree").text = I18N.T("27");

        // ShowKey uses DestoryPan, Btn_ImmBuild and Btn_Build, so it must run after they are
        // assigned above.
        ShowKey();

        //绑定按钮事件
        SetButtonClickEvent(Btn_Return, Btn_CloseUIPanel);
        SetButtonClickEvent(Btn_DesClose, CloseDesPanel);
        SetButtonClickEvent(Btn_DesMove, Btn_DestroyBuild);

        // Binds the item or buy action on the destroy panel once, while the panel is set up.
        Btn_ItemDestoryBuild();
    }

    void BtnEvent_PopInfo()
    {
        // dasType tells the detail list how to read the object passed in, here the tech data.
        DataMgr.Instance.dasType = Des_Type.Technology;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, PopData.TechData);
    }

    void ShowKey()
    {
        // Fills only static localized captions for the destroy panel and the time view;
        // SetResGridHead later overwrites the two build button captions.
        UILabel TempLbl = getElement<UILabel>(DestoryPan.transform, "temp_BG/PosName");
        TempLbl.text = I18N.T("build_dismantle_1");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Title1");
        TempLbl.text = I18N.T("build_dismantle_2");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Title2");
        TempLbl.text = I18N.T("build_dismantle_4");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Tips1");
        TempLbl.text = I18N.T("build_dismantle_3");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Tips2");
        TempLbl.text = I18N.T("build_dismantle_5");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "btn_Move/lbl_Name");
        TempLbl.text = I18N.T("build_dismantle_2");
        TempLbl = this.getElement<UILabel>(DestoryPan.transform, "btn_Buy/lbl_Name");
        TempLbl.text = I18N.T("btn_buyandsue");

        TempLbl = this.getElement<UILabel>("Build/CanBuild/TimeView/lbl_OrgTime");
        TempLbl.text = I18N.T("research_1");
        TempLbl = this.getElement<UILabel>("Build/CanBuild/TimeView/lbl_RealTime");
        TempLbl.text = I18N.T("research_2");
        TempLbl = this.getElement<UILabel>(Btn_ImmBuild.transform, "Label");
        TempLbl.text = I18N.T("btn_build_2");
        TempLbl = this.getElement<UILabel>(Btn_Build.transform, "Label");
        TempLbl.text = I18N.T("btn_build_1");
    }

    /// <summary>
    /// 返回按钮响应
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        //玩家未开建造时强制关闭科技建造界面要刷新刷新建造时间
        if (PopData.OpenType == TimeQueueType.Develop)
        {
            // Research panels call tItemInfo.ShowLoading before closing, as the Chinese comment
            // above explains.
            tItemInfo.ShowLoading();
        }

        Close();
    }

    /// <summary>
    /// 点立即完成按钮时关闭主界面
    /// </summary>
    public void Btn_CloseAllUIPanel()
    {
        // Research closes the technology screens; building closes the building list only when that
        // page is open.
        if (PopData.OpenType == TimeQueueType.Develop)
        {
            UiCloser.CloseTechnology();
        }
        else
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_BuildingList) != null)
            {
                UIMgr.Instance.Close(EUIPage.UI_BuildingList);
            }
        }

        Close();
    }

    private int GetBuildMaxLv(int buildID)
    {
        // Finds the building's type from its city_building row, then asks ConfigMgr for the
        // highest level of that type. A missing row or column throws, and so does a non-numeric
        // type.
        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(buildID, "city_building");

        string typeStr = dic["buildingtype"];
        int type = int.Parse(typeStr);

        int maxLv = ConfigMgr.Instance.GetBuildMaxLv((BuildingType)type);

        return maxLv;
    }

    /// <summary>
    /// 检查建筑是否满级
    /// </summary>
    /// <param name="tableBuild"></param>
    /// <returns></returns>
    bool CheckMaxlv(Dictionary<string, Dictionary<string, string>> tableBuild)
    {
        bool flag = false;

        // Compares the level of the building on the current grid, not PopData.ObjID, with that
        // type's maximum.
        int maxLv = GetBuildMaxLv(DataMgr.Instance.CSGridInfo.Build.BuildID);

        if (DataMgr.Instance.CSGridInfo.Build.BuildLv >= maxLv)
        {
            flag = true;
            // At max level neither build button is offered and the max-level marker is shown
            // instead.
            Btn_Build.gameObject.SetActive(false);
            Btn_ImmBuild.gameObject.SetActive(false);

            var maxLvObj = this.getElement<Transform>("Build/maxLv");
            maxLvObj.gameObject.SetActive(true);
            Transform full = getElement<Transform>(maxLvObj, "Full");
            full.gameObject.SetActive(true);

            if (full.FindChild("FX_full"))
            {
                // After 0.1 s, the timer raises the effect's render queue one above the sprite's
                // draw call so the effect draws on top of it. It does nothing if the panel was
                // destroyed or hidden meanwhile, and the callback returns false.
                TimerMgr.Instance.AddTimer(delegate {
                    if (transform == null || gameObject.activeSelf == false) return false;

                    full.FindChild("FX_full").SetMaterialRenderQueue(full.GetComponent<UISprite>().drawCall.renderQueue + 1);

                    return false;
                }, 0.1f, 0, 0);
            }


            // The requirement grid is skipped at max level, so the bottom buttons are bound here
            // and moved to a fixed local position instead of being added to the grid.
            SetButtonClickEvent(Btn_Destroy, ShowDestroyPopup);
            SetButtonClickEvent(Btn_Detail, ShowDetailPanel);
            SetButtonClickEvent(Btn_Change, ShowChangePanel);

            ResBottomBtns.transform.localPosition = new Vector3(0, -456, 0);

            // A demolition value of "0" in the building's row disables the destroy button.
            if (tableBuild[PopData.ObjID.ToString()]["demolition"] == "0") {
                SetButtonDisable(Btn_Destroy);
            }
        }

        return flag;
    }

    /// <summary>
    /// 填充建筑的需求和奖励列表
    /// </summary>
    /// <param name="isbuild"></param>
    /// <returns></returns>
    bool FillResourceGrid(bool isbuild)
    {
        // The result is true only on the max-level path; every other return, including the fully
        // filled case, gives false.
        bool flag = false;

        int bid = PopData.ObjID;
        //发送点击建造按钮的id
        OptionID = isbuild ? bid : bid + 1;
        Dictionary<string, Dictionary<string, string>> tableBuild = ConfigMgr.Instance.getTable("city_building");

        // Both guards check the current row bid, but FillCondition and FillReward later index the
        // OptionID row, which must also exist.
        if (!tableBuild.ContainsKey(bid.ToString()))
        {
            Log.ETag("build", "cant found the buildid in city_building bid {0}", bid);
            return flag;
        }

        Dictionary<string, string> cityDic = tableBuild[bid.ToString()];

        if (!cityDic.ContainsKey("icon"))
        {
            Log.ETag("build", "cant found the field icon in city_building bid {0}", bid);
            return flag;
        }

        lbl_Title.text = I18N.T(cityDic["key_name"]);
        BuildPic.gameObject.SetActive(true);
        BuildPic.spriteName = cityDic["icon"];

        // Upgrades show "current/max", e.g. "7/25", and stop here if already at max.
        if (!isbuild)
        {
            int maxLv = GetBuildMaxLv(DataMgr.Instance.CSGridInfo.Build.BuildID);
            BuildLevle.text = string.Format("{0}/{1}", DataMgr.Instance.CSGridInfo.Build.BuildLv, maxLv);
            if (CheckMaxlv(tableBuild))
            {
                flag = true;
                return flag;
            }
        }

        //插入需求列表
        if (!FillCondition(tableBuild, isbuild))
        {
            return flag;
        }

        //插入奖励信息
        if (!FillReward(tableBuild, isbuild))
        {
            return flag;
        }

        //绑定按钮事件
        if (!isbuild)
        {
            SetButtonClickEvent(Btn_Destroy, ShowDestroyPopup);
            SetButtonClickEvent(Btn_Detail, ShowDetailPanel);
            SetButtonClickEvent(Btn_Change, ShowChangePanel);

            // The bottom buttons are appended after the reward rows so they scroll with the list.
            UIUsefulTool.SetGridChild(ResBottomBtns, RequireListGrid.transform);

            if (cityDic["demolition"] == "0")
            {
                SetButtonDisable(Btn_Destroy);
            }
        }

        // Reposition lays out all the rows added above in one pass.
        RequireListGrid.GetComponent<UIGrid>().Reposition();

        // Runs after FillCondition so the flags it set decide the warning and button state.
        SetResGridHead();

        return flag;
    }

    /// <summary>
    /// 实例化标题
    /// </summary>
    bool InstantiateTitle(Transform item, Transform parent, string txt)
    {
        bool flag = false;
        if (item == null)
        {
            Log.ETag("build", "item is null");
            return flag;
        }

        // Clones the title template, sets its text and parents it into the grid; a null template
        // or failed clone logs and returns false, and the caller then adds no rows.
        Transform titleItem = item.InstantiateObj();

        if (titleItem == null)
        {
            Log.ETag("build", "item ins fail");
            return flag;
        }

        titleItem.GetComponent<UILabel>().text = txt;

        UIUsefulTool.SetGridChild(titleItem, parent);

        flag = true;
        return flag;
    }

    /// <summary>
    /// 填充奖励列表
    /// </summary>
    /// <param name="tableCityBuild"></param>
    /// <param name="isbuild"></param>
    bool FillReward(Dictionary<string, Dictionary<string, string>> tableCityBuild, bool isbuild)
    {
        bool flag = false;
        if (!InstantiateTitle(RequireTitle, RequireListGrid.transform, isbuild ? I18N.T("build_info_2") : I18N.T("build_info_4")))
        {
            return flag;
        }

        string iconName;
        string txt;
        // poweradd and peopleadd are read from the OptionID row; a zero value gives no row.
        // Non-zero values are formatted with ToPermil into the localized template.
        int popAdd = int.Parse(tableCityBuild[OptionID.ToString()]["poweradd"]);
        if (popAdd != 0)
        {
            iconName = tableCityBuild[OptionID.ToString()]["power_icon"];
            txt = string.Format(I18N.T(tableCityBuild[OptionID.ToString()]["key_power"]), popAdd.ToPermil());
            SetResListItemInfo(iconName, txt, string.Empty, false, false, false, null, string.Empty, string.Empty);
        }

        popAdd = int.Parse((tableCityBuild[OptionID.ToString()]["peopleadd"]));
        if (popAdd != 0)
        {
            iconName = tableCityBuild[OptionID.ToString()]["people_icon"];
            txt = string.Format(I18N.T(tableCityBuild[OptionID.ToString()]["key_people"]), popAdd.ToPermil());
            SetResListItemInfo(iconName, txt, string.Empty, false, false, false, null, string.Empty, string.Empty);
        }

        //建筑功能
        for (int i = 1; i <= 3; ++i)
        {
            string functionId = tableCityBuild[OptionID.ToString()]["function_id"];
            string funName = tableCityBuild[OptionID.ToString()][string.Format("key_fun_{0}", i)];

            if (funName == string.Empty)
            {
                continue;
            }

            // The description key may carry a suffix after '#'. For example "desc_a#@pct" uses key
            // "desc_a" and suffix "@pct". Without '#', the suffix stays empty and no scaling
            // happens.
            string key = tableCityBuild[OptionID.ToString()][string.Format("key_upgrade_des{0}", i)];
            string[] vst = key.Split('#');

            string __key = string.Empty;
            if (vst.Length > 1)
            {
                key = vst[0];
                __key = vst[1];
            }

            float attr = 0;

            // The value comes from the city_building_func_c row named by function_id, in the
            // column named by key_fun_i; a failed parse leaves attr at 0.
            Dictionary<string, string> funAttrDic = ConfigMgr.Instance.getLine(functionId, "city_building_func_c");
            string attrValue = funAttrDic[funName];

            float.TryParse(attrValue, out attr);

            if (__key.StartsWith("@"))
            {
                // An '@' suffix divides the value by 100, e.g. 250 becomes 2.5, before ToPermil
                // formats it.
                attr /= 100;
            }

            iconName = tableCityBuild[OptionID.ToString()][string.Format("upgrade_des{0}_icon", i)];
            txt = string.Format(I18N.T(key), attr.ToPermil());
            SetResListItemInfo(iconName, txt, string.Empty, false, false, false, null, string.Empty, string.Empty);
        }

        flag = true;
        return flag;
    }

    /// <summary>
    /// 填充需求列表
    /// </summary>
    /// <param name="tableBuild"></param>
    /// <param name="isbuild"></param>
    bool FillCondition(Dictionary<string, Dictionary<string, string>> tableBuild, bool isbuild)
    {
        bool flag = false;

        if (!InstantiateTitle(RequireTitle, RequireListGrid.transform, isbuild ? I18N.T("build_info_1") : I18N.T("build_info_3")))
        {
            return flag;
        }

        // Without castle info no requirement rows are added, and the flags keep their earlier
        // values.
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        if (castle == null)
        {
            return flag;
        }

        string resNum = string.Empty;
        string resName = string.Empty;
        string condition = string.Empty;
        string level = string.Empty;

        //实例化需求资源列表Item
        for (int i = 0; i < ResItemNames.Length; i++)
        {
            // Empty or "0" columns are skipped. This includes an item id of "0", so index 4 is
            // then reached on its own and matches no branch.
            resNum = tableBuild[OptionID.ToString()][ResItemNames[i]];

            //跳过无所需资源类型
            if (resNum == string.Empty || resNum == "0")
            {
                continue;
            }

            if (i == 0)
            {
                //插入城堡等级需求
                resName = tableBuild[OptionID.ToString()]["citylevelicon"];
                condition = I18N.T("build_info_5");
                level = string.Format("[361C00]Lv.{0}[-]", resNum);


                // For example, required "10" with castle level 8 gives a red row with a guide
                // button that receives "10", and clears BPreCity.
                if (castle.Level >= int.Parse(resNum))
                {
                    SetResListItemInfo(resName, condition, level, true, true, false, null, string.Empty, string.Empty);
                    BPreCity = true;
                }
                else
                {
                    Log.I("guide", "castle", "城堡等级不足,需要:{0},当前等级:{1}", resNum, castle.Level);
                    SetResListItemInfo(resName, condition, level, true, false, true, Btn_Guid_Close, resNum, "btn_city_20");
                    BPreCity = false;
                }
            }
            else if (i == 1 || i == 2)
            {
                // For prerequisites, the column holds another city_building row id; that row
                // supplies the icon, name, required level and building type.
                resName = tableBuild[resNum]["buildicon"];

                int level2 = int.Parse(tableBuild[resNum]["level"]);
                int buildingType = int.Parse(tableBuild[resNum]["buildingtype"]);

                CityBuildInfo buildInfo = castle.BuildData.GetHighestLvBuild((BuildingType)(buildingType));

                condition = string.Format("{0} {1}:", I18N.T(tableBuild[resNum]["key_name"]), I18N.T("research_info_1"));
                level = string.Format("[361C00]Lv.{0}[-]", tableBuild[resNum]["level"]);

                if (buildInfo == null)
                {
                    Log.ETag("ui", "获取建筑最高等级信息失败,建筑类型:{0}", (BuildingType)buildingType);
                    SetResListItemInfo(resName, condition, level, true, false, true, Btn_Guid_Building, resNum, "btn_city_20");
                    BPreBuild = false;
                }
                else
                {
                    int curLevel = buildInfo.BuildLv;

                    // A building still being created or upgraded counts one level lower. A Lv.5
                    // building mid-upgrade counts as 4, so a Lv.5 requirement is not met.
                    if (buildInfo.State == buildState.creating || buildInfo.State == buildState.updating)
                    {
                        curLevel -= 1;
                    }

                    Log.DTag("ui", "{0}当前等级为:{1}", (BuildingType)buildingType, curLevel);

                    // Each prerequisite rewrites BPreBuild, and the branch below keeps it false
                    // when the first prerequisite already failed.
                    if (curLevel >= level2)
                    {
                        SetResListItemInfo(resName, condition, level, true, true, false, null, string.Empty, string.Empty); 
                        //满足建造某建筑红 就不显示已满足
                        if (i == 2 && BPreBuild == false)
                        {
                            BPreBuild = false;
                        }
                        else
                        {
                            BPreBuild = true;
                        }
                    }
                    else
                    {
                        SetResListItemInfo(resName, condition, level, true, false, true, Btn_Guid_Building, resNum, "btn_city_20");
                        BPreBuild = false;
                    }
                }
            }
            else if (i == 3)
            {
                //消耗物品
                string itemId = tableBuild[OptionID.ToString()][ResItemNames[i]];
                if (itemId != "0")
                {
                    resName = ConfigMgr.Instance.getValue(itemId, "icon_s", "item_bag");
                    condition = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));
                    // The count comes from the next column (index 4), and the item id is parsed as
                    // int, so both columns must be numeric.
                    long haveItem = long.Parse(tableBuild[OptionID.ToString()][ResItemNames[i + 1]]);
                    int curHaveItem = ItemMgr.Instance.GetHaveCountByItemID_Bag(int.Parse(itemId));

                    // For example, needing 3 with 1 owned gives a red "build_item_4" row and a
                    // button that opens the shop.
                    if (curHaveItem < haveItem)
                    {
                        level = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(curHaveItem), haveItem);
                        SetResListItemInfo(resName, condition, level, true, false, true, Btn_Guid_Tools, string.Empty, "btn_city_21");
                        BItemPre = false;
                    }
                    else
                    {
                        level = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(curHaveItem), haveItem);
                        SetResListItemInfo(resName, condition, level, true, true, false, null, string.Empty, string.Empty);
                        BItemPre = true;
                    }
                }
                // Together with the loop's ++, this skips index 4, since the count was already
                // used above.
                i += 1;
            }
            else if (i > 4)
            {
                // Resources use indices 5–9. Index 5 reads icon key "res_1" and label key "45" (40
                // + i), and its column name, e.g. "food", goes to the castle lookup and the guide
                // button.
                resName = ConfigMgr.Instance.getValue(string.Format("res_{0}", i - 4), "name", "appkeyicon");
                condition = string.Format("{0}:", I18N.T((40 + i).ToString()));
                long num = castle.GetResNum(ResItemNames[i]);
                long haveRes = long.Parse(resNum);
                // For example, needing 5000 with 3200 owned shows both numbers with thousands
                // separators in "build_item_4" and clears BResPre; only the normal build button is
                // later disabled for this.
                if (num < haveRes)
                {
                    level = string.Format(I18N.T("build_item_4"), num.ToString("N0"), haveRes.ToString("N0"));
                    SetResListItemInfo(resName, condition, level, true, false, true, Btn_Guid_Res, ResItemNames[i], "research_btn_7");
                    BResPre = false;
                }
                else
                {
                    level = string.Format("[361C00]{0}/{1}[-]", num.ToString("N0"), haveRes.ToString("N0"));
                    SetResListItemInfo(resName, condition, level, true, true, false, null, string.Empty, string.Empty);
                }
            }
        }

        flag = true;
        return flag;
    }

    void MakePixelPerfect()
    {
        // Resizes the icon to its sprite's native size, then anchors its right edge to the left
        // anchor's target at width + 57. A 40 px wide sprite gives an absolute value of 97,
        // keeping the icon 57 px in.
        ResListItem_Pic.MakePixelPerfect();
        ResListItem_Pic.leftAnchor.absolute = 57;
        ResListItem_Pic.rightAnchor.target = ResListItem_Pic.leftAnchor.target;
        ResListItem_Pic.rightAnchor.absolute = ResListItem_Pic.width + 57;
    }

    /// <summary>
    /// Writes all values into the template row and then clones it, so each clone copies the
    /// template's state at that moment. Nothing here resets the template afterwards.
    /// </summary>
    void SetResListItemInfo(string pic, string title, string content, bool rightside, bool YorN, bool btn, Action<string> _Method, string _param, string _name, int _Type = 0)
    {
        Log.DTag("build", "pic:{0},title:{1},content:{2},rightside:{3},yorn:{4},btn:{5},_method:{6},param:{7},name:{8},type:{9}", pic, title, content, rightside, YorN, btn, _Method, _param, _name, _Type);

        if (_Type == 1)
        {
            ResListItem_Pic_Build.spriteName = pic;
            ResListItem_Pic.gameObject.SetActive(false);
            ResListItem_Pic_Build.gameObject.SetActive(true);
        }
        else
        {
            ResListItem_Pic.spriteName = pic;
            ResListItem_Pic.gameObject.SetActive(true);
            ResListItem_Pic_Build.gameObject.SetActive(false);
        }

        MakePixelPerfect();
        ResListItem_Name.text = title;
        ResListItem_content.text = content;
        ResListItem_right.SetActive(rightside);
        // The tick or cross is always shown; only its sprite changes below.
        ResListItem_YorN.SetActive(true);
        ResListItem_btn.gameObject.SetActive(btn);
        // An empty _name leaves the button label as the previous row set it; rows without a button
        // hide it anyway.
        if (_name != string.Empty)
        {
            ResListItem_lbl.text = I18N.T(_name);
        }

        if (YorN)
        {
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        }
        else
        {
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
        }

        // The click handler is bound on the clone's own button, because the template's button is
        // not the one shown in the grid.
        Transform item = RequireListItem.InstantiateObj();
        if (btn)
        {
            SetButtonClickEvent(item.transform.FindChild("rightside/btn_Get").GetComponent<UIButton>(), _Method, _param);
        }
        UIUsefulTool.SetGridChild(item, RequireListGrid.transform);

    }


    /// <summary>
    /// 设置队列头
    /// </summary>
    void SetResGridHead()
    {
        // The time view shows only when every requirement flag is true. City or building
        // shortfalls disable both buttons; resource or item shortfalls disable only the normal
        // build button.
        TimeView.SetActive(false);
        if (!BPreCity || !BPreBuild)
        {
            if (PopData.OpenType == TimeQueueType.Building)
            {
                Lbl_Waring.text = I18N.T("city_info_6");
            }
            else if (PopData.OpenType == TimeQueueType.Develop)
            {
                Lbl_Waring.text = I18N.T("city_info_7");
            }

            SetButtonDisable(Btn_ImmBuild);
            SetButtonDisable(Btn_Build);
            this.Lbl_Waring.gameObject.SetActive(true);
        }
        else if (!BResPre || !BItemPre)
        {
            Lbl_Waring.gameObject.SetActive(true);
            if (PopData.OpenType == TimeQueueType.Develop)
            {
                Lbl_Waring.text = I18N.T("city_info_8");
            }
            else if (PopData.OpenType == TimeQueueType.Building)
            {
                Lbl_Waring.text = I18N.T("city_info_9");
            }

            Lbl_Waring.gameObject.SetActive(true);

            SetButtonDisable(Btn_Build);
        }
        else
        {
            // The base time comes from the OptionID row of the Research or city_building table.
            // The real time shows 0 until SetImmediateData replaces it.
            int Endtime = 0;
            if (PopData.OpenType == TimeQueueType.Develop)
            {
                this.getElement<UILabel>(this.Btn_ImmBuild.transform, "Label").text = I18N.T("btn_research_2");
                this.getElement<UILabel>(this.Btn_Build.transform, "Label").text = I18N.T("btn_research_1");
                Endtime = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "Research"));
            }
            else
            {
                this.getElement<UILabel>(this.Btn_ImmBuild.transform, "Label").text = PopData.IsCreat ? I18N.T("btn_build_2") : I18N.T("btn_build_4");
                this.getElement<UILabel>(this.Btn_Build.transform, "Label").text = PopData.IsCreat ? I18N.T("btn_build_1") : I18N.T("btn_build_3");
                Endtime = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "city_building"));
            }

            Lbl_Waring.gameObject.SetActive(false);
            TimeView.SetActive(true);
            // Btn_Build gets its handler only in this branch; in the warning branches it is only
            // disabled.
            SetButtonClickEvent(Btn_Build, Btn_Creat);
            ResHead_OrigTime.text = UIUsefulTool.FormatTimeStr(Endtime);
            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(0);
        }
    }

    void Btn_Creat()
    {
        // A busy queue for the same castle opens a dialog routed to OnCallback instead of sending
        // the request.
        if (PopData.OpenType == TimeQueueType.Building)
        {
            BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
            if (bar != null && bar.IsBusy)
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_10"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_6"));
            }
            else
            {
                // Sends OptionID with the current plot id, then closes the building list and this
                // panel without waiting for a reply.
                NetMgr.Instance.UINetCastleMsg.Building_Create_Levelup_Request(DataMgr.CCastleGuid, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
                UIMgr.Instance.Close(EUIPage.UI_BuildingList);
                Btn_CloseUIPanel();
            }
        }
        else if (PopData.OpenType == TimeQueueType.Develop)
        {
            BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop);
            if (bar != null && bar.IsBusy)
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_11"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_7"));
            }
            else
            {
                NetMgr.Instance.UINetCastleMsg.Send_Develop_Technology_Request(DataMgr.CCastleGuid, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
                Btn_CloseUIPanel();
            }
        }
    }

    void OnCallback(int ret)
    {
        // Only ret 1 acts. It finds the castle's queue bar of the matching type in AllBars, opens
        // the speed-up page for it when found, and closes this panel; other values keep the panel
        // open.
        if (ret == 1)
        {

            BaseBar bar = null;
            if (this.PopData.OpenType == TimeQueueType.Building)
            {
                bar = DataMgr.Instance.AllBars.Find(delegate (BaseBar obj) { return obj.CGuID == DataMgr.CCastleGuid && obj.Type == TimeQueueType.Building; });
            }
            else if (this.PopData.OpenType == TimeQueueType.Develop)
            {
                bar = DataMgr.Instance.AllBars.Find(delegate (BaseBar obj) { return obj.CGuID == DataMgr.CCastleGuid && obj.Type == TimeQueueType.Develop; });
                UiCloser.CloseTechnology();
            }

            if (bar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(bar));
            }
            Close();
        }
    }

    void ShowDestroyPopup()
    {
        int Bid = this.PopData.ObjID;
        // The destroy panel's move button shows the "time" column of the current building row,
        // formatted as a duration.
        int Endtime = int.Parse(ConfigMgr.Instance.getValue(Bid, "time", "city_building"));
        MoveTime.text = UIUsefulTool.FormatTimeStr(Endtime);
        DestoryPan.SetActive(true);
    }

    void CloseDesPanel()
    {
        DestoryPan.SetActive(false);
    }

    public void Btn_DestroyBuild()
    {
        // Destroying uses the building queue, so a busy queue shows the speed-up dialog; otherwise
        // it sends the request for the current plot and closes.
        BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);

        if (bar != null && bar.IsBusy)
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("prompt_info_70"));
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Building_Destroy_Request(DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID);
            Close();
        }
    }

    public void Btn_ItemDestoryBuild()
    {
        Transform PriceImg = Btn_DesBuy.transform.Find("buy");
        UILabel PriceLabel = this.getElement<UILabel>(Btn_DesBuy.transform, "lbl_Name");
        UILabel HasLab = this.getElement<UILabel>(PriceImg, "lbl_GoldNum");
        // The price shown comes from item_shop row 14102, and the count in the bag decides between
        // the use branch and the buy branch.
        HasLab.text = ConfigMgr.Instance.getValue(14102, "pricegold", "item_shop");
        // Builds a JSON argument; for example, plot 37 gives {"tile_id":37}.
        string param = string.Format("{{\"tile_id\":{0}}}", DataMgr.Instance.CSGridInfo.CityLandID);

        int itemTotel = ItemMgr.Instance.GetHaveCountByItemID_Bag(14102);
        if (itemTotel > 0)
        {
            DesItemNum.text = itemTotel.ToString("N0");
            PriceImg.gameObject.SetActive(false);
            PriceLabel.text = I18N.T("build_dismantle_2");
            PriceLabel.transform.localPosition = Vector3.zero;
            // onClick.Add appends a handler, so this method relies on being called once per panel
            // setup, from InitFields.
            Btn_DesBuy.onClick.Add(new EventDelegate(delegate ()
            {
                ItemMgr.Instance.UseItem_Request(14102, 1, param);
                Close();
            }));
        }
        else
        {
            Btn_DesBuy.onClick.Add(new EventDelegate(delegate ()
            {
            
                ItemMgr.Instance.buyitem_use_Request(1, 14102, 1, param);
                Close();
            }));
        }
    }

    void ShowDetailPanel()
    {
        // ShowDetailPanel and ShowChangePanel act only when the current grid has a building, and
        // set dasType to BuildType before handing it on.
        CityBuildInfo build = DataMgr.Instance.CSGridInfo.Build;
        if (build != null)
        {
            DataMgr.Instance.dasType = Des_Type.BuildType;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, build);
        }
    }

    void ShowChangePanel()
    {
        CityBuildInfo build = DataMgr.Instance.CSGridInfo.Build;
        if (build != null)
        {
            DataMgr.Instance.dasType = Des_Type.BuildType;
            CitySceneMgr.Instance.ShowChangeBuliding(build);
            Close();
        }
    }

    private void SetImmediateData(CoreEvent<ImmediateData> e)
    {
        // Writes the gold cost, then clears earlier handlers so repeated events never stack
        // clicks.
        this.getElement<UILabel>(Btn_ImmBuild.transform, "lbl_GoldNum").text = e.Data.NeedGold.ToString("N0");
        Btn_ImmBuild.onClick.Clear();

        // Cost above the user's gold turns the label red and sends the click to the charge offer
        // instead of the finish request.
        if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold)
        {
            this.getElement<UILabel>(Btn_ImmBuild.transform, "lbl_GoldNum").color = Color.red;
            SetButtonClickEvent(Btn_ImmBuild, NotEnoughGold);
        }
        else
        {
            SetButtonClickEvent(Btn_ImmBuild, BtnEventImmediateFinish);
        }

        // The real time label is updated only while the panel's widgets still exist.
        if (ResHead_TrueTime != null)
            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(e.Data.NeedTime);
    }

    void BtnEventImmediateFinish()
    {

        // Sends the finish request with OptionID and the current plot, for the queue type matching
        // the open type.
        if (PopData.OpenType == TimeQueueType.Building)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Building, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
        }
        else if (PopData.OpenType == TimeQueueType.Develop)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
        }
    }

    void NotEnoughGold()
    {
        UIMgr.Instance.Open_UI_first_chargepacks_pop();
    }

    void Btn_Guid_Close(string _param)
    {
        // Each guide handler closes this panel before sending the player elsewhere.
        // Btn_Guid_Building closes the list or technology screens too, and uses the prerequisite
        // row id that FillCondition passed in.
        Btn_CloseUIPanel();
        TaskGuideMgr.Instance.Nav2CastleLevelUp();
    }

    void Btn_Guid_Building(string _id)
    {
        Btn_CloseAllUIPanel();
        CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(_id), "Find_Task_Building");
    }

    void Btn_Guid_Tools(string _id)
    {
        Btn_CloseUIPanel();
        // Refreshes and clears cached shop data before opening the item page on the shop tab.
        ItemMgr.Instance.RechangeShopTableData();
        ItemMgr.Instance.DisposeShopData();
        UIMgr.Instance.OpenWithObj(EUIPage.UI_ItemMain, new Vctor2(OpenItemType.Shop, UIItemMain_ItemType.Func_Item));//点到商城的按钮
    }

    void Btn_Guid_Res(string _Name)
    {
        Close();
        // _Name is a resource column name from ResItemNames, e.g. "food".
        UIMgr.Instance.OpenWithString(EUIPage.UI_ResourseList, _Name);
    }

    private void ShowGold(int gold)
    {
        // Ignores the event argument and always shows the user's stored gold with thousands
        // separators.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    void BtnGold_View()
    {
        // Opens the charge gift list.
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }

}
