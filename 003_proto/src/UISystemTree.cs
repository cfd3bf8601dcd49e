/*
 * Displays a policy tree screen with three tabs, each built from policies config rows whose type
 * starts with 1, 2 or 3. OnInit clones 39 empty slots into a grid, then sets the toggle for the
 * current system type. That toggle's onChange handler hides all slots, destroys old connector
 * lines, lays out one slot per configured position with lines to its front positions, and overlays
 * the player's levels. Slots are looked up by position name in itemPosition and by tree id (type2)
 * in itemDictionary. Two events refresh the screen: one moves the target highlight, the other
 * rebuilds the tab after a level-up.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class UISystemTree : UIBase
{
    private readonly string UIAssetName = "system_treeUI";
    private Transform systemItem;
    private UIToggle freedom;
    private UIToggle honor;
    private UIToggle reason;
    private UIGrid itemTable;
    private Transform itemParent;
    private Transform selectItem;
    private UIScrollView view;

    /// <summary>
    /// Slot keyed by the config position name, refilled on every tree redraw.
    /// </summary>
    private Dictionary<string, Transform> itemPosition;
    /// <summary>
    /// Slot keyed by the config type2 value. The event handlers use it to find a policy's slot.
    /// </summary>
    private Dictionary<string, Transform> itemDictionary;
    private SystemInfoData systemData;
    private List<int> systemInts;
    /// <summary>
    /// Scratch row reused by several methods, each of which reads it right after assigning it.
    /// GetSystemByPostion overwrites it while CreateItem runs.
    /// </summary>
    private Dictionary<string, string> line;
    /// <summary>
    /// Cloned connector lines keyed by "fromPosition|toPosition". ClearLine destroys them.
    /// </summary>
    private Dictionary<string, Transform> wiredList;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is passed as the load callback for the screen asset.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {}

    protected override void removeEventListener()
    {
        // Removes the same two handlers that addEventListener registered.
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
    }

    protected override void afterFillContent()
    {}

    public override void ClickReturnBack()
    {
        Close();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnInit()
    {
        ShowKey();
        // IDs of all policy rows. Every tree pass below scans this list in this order.
        systemInts = ConfigMgr.Instance.get_All_key("policies");

        itemPosition = new Dictionary<string, Transform>();
        itemDictionary = new Dictionary<string, Transform>();
        wiredList = new Dictionary<string, Transform>();
        systemItem = getElement<Transform>("Item");
        systemData = GetArgData<SystemInfoData>();

        // Toggles are wired as named: Btn_1 to ShowFreedomTree, Btn_3 to ShowReasonTree and Btn_2
        // to ShowHonorTree. Each handler checks its own toggle's value.
        freedom = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
        freedom.onChange.Add(new EventDelegate(ShowFreedomTree));

        honor = getElement<UIToggle>("Top_Group/Btn_all/Btn_3");
        honor.onChange.Add(new EventDelegate(ShowReasonTree));

        reason = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");
        reason.onChange.Add(new EventDelegate(ShowHonorTree));

        itemTable = getElement<UIGrid>("Tab_System/Darg_panel/Panel/table");
        itemParent = itemTable.transform;
        view = getElement<UIScrollView>("Tab_System/Darg_panel/Panel");
        UIButton btn_return = getElement<UIButton>("Top/Btn_Return");
        // Row spacing here and each slot's scale in CreateItem() both follow
        // Constants.Screen_Scale, so the grid keeps its proportions.
        itemTable.cellHeight *= Constants.Screen_Scale;
        btn_return.onClick.Add(new EventDelegate(Close));

        // Slots must exist before a toggle is set, because setting it fires onChange, which draws
        // the tree by finding slots by name.
        CreateItem();
        // If systemType matches none of these cases, no toggle is set and no tree is drawn here.
        switch (SystemDataMgr.Instance.systemType)
        {
            case proto.new_message.SystemType.system_type_freedom:
                freedom.value = true;
                break;
            case proto.new_message.SystemType.system_type_reason:
                reason.value = true;
                break;
            case proto.new_message.SystemType.system_type_honour:
                honor.value = true;
                break;
        }
        OpenSystemTraget();
    }

    private void ShowKey()
    {
        UILabel title = getElement<UILabel>("Top/TopBg/Title");
        title.text = I18N.T("system_12");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
        title.text = I18N.T("policies_name_city_1");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
        title.text = I18N.T("policies_name_city_1");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
        title.text = I18N.T("policies_name_city_2");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
        title.text = I18N.T("policies_name_city_2");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Lbl_3");
        title.text = I18N.T("policies_name_city_3");

        title = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Sprite/Lbl_3");
        title.text = I18N.T("policies_name_city_3");
    }

    /// <summary>
    /// 展示繁荣系统
    /// </summary>
    private void ShowFreedomTree()
    {
        // onChange fires for the toggle switched off as well as the one switched on, and only the
        // one switched on redraws.
        if (freedom.value)
        {
            AcitveItem();
            // The dictionaries must be emptied before CreateItem, because CreateItem skips any
            // position already present.
            itemDictionary.Clear();
            itemPosition.Clear();
            int n = systemInts.Count;
            for (int i = 0; i < n; i++)
            {
                line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
                // This tab takes rows whose type starts with "1" and reads its levels from
                // freedomDatas.
                if (line["type"].StartsWith("1"))
                {
                    CreateItem(systemInts[i], line);
                }
            }
            SetItemInfo(systemData.freedomDatas);
            view.ResetPosition();
        }
    }

    private void ShowHonorTree()
    {
        if (reason.value)
        {
            AcitveItem();
            itemDictionary.Clear();
            itemPosition.Clear();
            int n = systemInts.Count;
            for (int i = 0; i < n; i++)
            {
                line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
                if (line["type"].StartsWith("2"))
                {
                    CreateItem(systemInts[i], line);
                }
            }
            SetItemInfo(systemData.ressonDatas);
            view.ResetPosition();
        }
    }

    private void ShowReasonTree()
    {
        if (honor.value)
        {
            AcitveItem();
            itemDictionary.Clear();
            itemPosition.Clear();
            int n = systemInts.Count;
            for (int i = 0; i < n; i++)
            {
                line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
                if (line["type"].StartsWith("3"))
                {
                    CreateItem(systemInts[i], line);
                }
            }
            SetItemInfo(systemData.honourDatas);
            view.ResetPosition();
        }
    }

    private void CreateItem(int systemId, Dictionary<string, string> lineData)
    {
        // Several rows can share one position. The first row in systemInts order claims the slot
        // and later rows are ignored.
        if (itemPosition.ContainsKey(lineData["position"]))
        {
            return;
        }
        // The position value must equal one of the slot names made in CreateItem(), or the row is
        // not drawn.
        Transform trans = itemParent.Find(lineData["position"]);
        if (!trans)
        {
            return;
        }
        itemDictionary[lineData["type2"]] = trans;
        itemPosition[lineData["position"]] = trans;
        trans.gameObject.SetActive(true);

        string str = "front";
        Transform line = trans.Find("Icon_box/line");
        // Checks the columns front1 to front3. Each non-empty one names a position that gets a
        // line from this slot.
        for (int i = 1; i < 4; i++)
        {
            if (!string.IsNullOrEmpty(lineData[str + i]))
            {
                Transform item = UnityEngineExtends.InstantiateObj(line);
                item.SetParent(line.parent, false);
                item.name = lineData[str + i];
                Transform to = itemParent.Find(lineData[str + i]);
                item.gameObject.SetActive(true);
                float distance = Vector2.Distance(trans.localPosition, to.localPosition);
                float angle = VectorAngle(trans.localPosition, to.localPosition);
                wiredList[string.Format("{0}|{1}", lineData["position"], lineData[str + i])] = item;
                Transform lightLine = item.Find("light");
                lightLine.gameObject.SetActive(false);
                // The line lights only when this row's id and the id of the level-1 row at the
                // target position are both in systemDatas. GetSystemByPostion returns 0 when no
                // row matches.
                if (systemData.systemDatas.Contains(systemId)
                    && systemData.systemDatas.Contains(GetSystemByPostion(lineData[str + i])))
                {
                    lightLine.gameObject.SetActive(true);
                }
                UIWidget[] widgets = item.GetComponentsInChildren<UIWidget>(true);
                for (int j = 0, n = widgets.Length; j < n; j++)
                {
                    widgets[j].transform.localRotation = Quaternion.Euler(0, 0, angle);
                    // Width is distance * (2 - Screen_Scale). For example, 200 units at scale 1.2
                    // gives 200 - 40 = 160.
                    widgets[j].width = (int)(distance - distance * (Constants.Screen_Scale - 1));
                }
            }
        }

        // The lock starts shown and is hidden only when CreateCondition returns an empty string,
        // meaning no unlock condition is left.
        Transform lb = trans.Find("Icon_box/lock");
        lb.gameObject.SetActive(true);

        UIButton icon = trans.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
        icon.normalSprite = lineData["icon"];

        UILabel itemName = getElement<UILabel>(trans, "Icon_box/Lbl-name");
        itemName.text = I18N.T(lineData["key_1"]);
        // Unresearched state: the icon is disabled and the research button enabled. SetItemInfo
        // swaps both for rows the player has levels in.
        icon.isEnabled = false;

        UIButton btn = trans.Find("Icon_box/research").GetComponent<UIButton>();
        btn.onClick.Clear();
        // The research button opens the pop-up with this row's id as the selection and the current
        // target as systemId.
        btn.onClick.Add(new EventDelegate(() =>
        {
            TargetSystemData mTargetSystemData = new TargetSystemData();
            mTargetSystemData.systemId = systemData.target_system;
            mTargetSystemData.selectSystem = systemId;
            mTargetSystemData.cityId = DataMgr.CCastleGuid;
            mTargetSystemData.type = (SystemType)int.Parse(lineData["type"]);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, mTargetSystemData);
        }
        ));
        btn.isEnabled = true;

        string condition = CreateCondition(systemId);
        if (string.IsNullOrEmpty(condition))
        {
            lb.gameObject.SetActive(false);
        }

        //设置当前等级
        string selectTreeId = ConfigMgr.Instance.getValue(systemData.target_system, "type2", "policies");
        Transform Effect = trans.Find("Icon_box/Icon_picture/FX_UI021");
        UISprite spr_1 = getElement<UISprite>(trans, "Icon_box/Spr_1");
        spr_1.fillAmount = 0;
        UISprite spr_2 = getElement<UISprite>(trans, "Icon_box/Spr_2");
        spr_2.fillAmount = 0;
        Effect.gameObject.SetActive(false);

        // Highlights the slot in the same tree (type2) as the current target. It shows the effect,
        // records the slot in selectItem, and fills Spr_2 with the target level over this row's
        // maxlv; for example, level 2 of 5 gives 0.4.
        if (selectTreeId.Equals(lineData["type2"]))
        {
            Effect.gameObject.SetActive(true);
            selectItem = trans;
            int systemLv = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "level", "policies"));
            spr_2.fillAmount = (systemLv * 1.0f) / int.Parse(lineData["maxlv"]);
        }

        UILabel grade = getElement<UILabel>(trans, "Icon_box/Lbl_num");
        // The level label starts at 0 here. SetItemInfo overwrites it for researched rows.
        grade.text = string.Format("{0}/{1}", 0, lineData["maxlv"]);
    }

    /// <summary>
    /// 计算箭头的角度
    /// </summary>
    /// <param name="from">前系统的坐标</param>
    /// <param name="to">后系统的坐标</param>
    /// <returns>箭头的角度</returns>
    private float VectorAngle(Vector2 from, Vector2 to)
    {
        // Only the x order of the two points matters. At scale 1 a target to the right gives 50,
        // to the left 130, and straight above or below 90. At scale 1.2 these become 56 and 124.
        float angle = 0;
        if (to.x > from.x)
        {
            angle = 50f + 30f * (Constants.Screen_Scale - 1); ;
        }
        else if(to.x < from.x)
        {
            angle = 130f - 30f * (Constants.Screen_Scale - 1); ;
        }
        else
        {
            angle = 90f;
        }
            
        return angle;
    }

    private void CreateItem()
    {
        // Builds 13 by 3 = 39 hidden slots. A failed clone returns at once, so the grid is not
        // repositioned.
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                Transform trans = UnityEngineExtends.InstantiateObj(systemItem);
                if (!trans)
                {
                    return;
                }
                trans.SetParent(itemTable.transform, false);
                UnityEngineExtends.SetActive(trans, false);
                // Row i and column j give names such as "101" for the first slot and "1303" for
                // the last.
                trans.name = string.Format("{0}0{1}", i + 1, j + 1);
                trans.localScale = new Vector3(Constants.Screen_Scale, Constants.Screen_Scale, Constants.Screen_Scale);
            }
        }
        itemTable.Reposition();
    }

    private void AcitveItem()
    {
        // Hides every slot and destroys all connector lines, so each tab switch starts from a
        // blank grid.
        int n = itemParent.childCount;
        for (int i = 0; i < n; i++)
        {
            itemParent.GetChild(i).gameObject.SetActive(false);
        }
        ClearLine();
    }

    /// <summary>
    /// 清除连线
    /// </summary>
    private void ClearLine()
    {
        // Keys are copied into a list so they can be indexed. The dictionary is cleared only after
        // every line is destroyed.
        List<string> keys = new List<string>(wiredList.Keys);
        int n = wiredList.Count;
        for (int i = 0; i < n; i++)
        {
            UnityEngineExtends.DestroyImmediateObj(wiredList[keys[i]]);
        }
        wiredList.Clear();
    }

    /// <summary>
    /// 解锁条件
    /// </summary>
    private string CreateCondition(int systemId)
    {
        // Builds the unlock message, where an empty string means unlocked. The research lab text
        // is dropped if any school building in the current castle is above the required level, or
        // exactly at it with state normal. With a requirement of 3, a level-3 school not in normal
        // state keeps the text, while one at level 4 clears it.
        string relust = string.Empty;
        //研究所解锁条件
        string node = ConfigMgr.Instance.getValue(systemId, "research_laboratory_level", "policies");
        if (!string.IsNullOrEmpty(node))
        {
            //有解锁条件的
            int schoolLv = int.Parse(node);
            relust = string.Format(I18N.T("system_20"), schoolLv);
            List<CityBuildInfo> cityBuildList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
            for (int i = 0; i < cityBuildList.Count; i++)
            {
                if (cityBuildList[i].BuildLv > schoolLv
                    || cityBuildList[i].BuildLv == schoolLv && buildState.normal.Equals(cityBuildList[i].State))
                {
                    relust = string.Empty;
                    break;
                }
            }
        }
        //前置条件1
        string pre = ConfigMgr.Instance.getValue(systemId, "preb1", "policies");
        // Each preb column that names a policy missing from systemDatas appends one prerequisite
        // entry, so up to three can be appended.
        if (!string.IsNullOrEmpty(pre) && !systemData.systemDatas.Contains(int.Parse(pre)))
        {
            relust += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(pre, "key_1", "policies", true)));
        }

        //前置条件2
        pre = ConfigMgr.Instance.getValue(systemId, "preb2", "policies");
        if (!string.IsNullOrEmpty(pre) && !systemData.systemDatas.Contains(int.Parse(pre)))
        {
            relust += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(pre, "key_1", "policies", true)));
        }

        //前置条件3
        pre = ConfigMgr.Instance.getValue(systemId, "preb3", "policies");
        if (!string.IsNullOrEmpty(pre) && !systemData.systemDatas.Contains(int.Parse(pre)))
        {
            relust += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(pre, "key_1", "policies", true)));
        }
        return relust;
    }

    /// <summary>
    /// 根据坐标获取法令Id
    /// </summary>
    private int GetSystemByPostion(string postion)
    {
        // Returns the first id in systemInts at this position whose level is at most 1, or 0 when
        // none matches.
        int id = 0;
        int n = systemInts.Count;
        for (int i = 0; i < n; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["position"].Equals(postion) && int.Parse(line["level"]) <= 1)
            {
                id = systemInts[i];
                break;
            }
        }
        return id;
    }

    private void SetItemInfo(List<SystemData> datas)
    {
        if (null == datas)
        {
            // A null list leaves the tree as CreateItem drew it.
            return;
        }
        int n = datas.Count;
        for (int i = 0; i < n; i++)
        {
            line = ConfigMgr.Instance.getLine(datas[i].system_id, "policies");
            // Each entry's position must already be in itemPosition from the current redraw, or
            // the indexer throws.
            Transform trans = itemPosition[line["position"]];
            int level = datas[i].system_level;

            UILabel grade = getElement<UILabel>(trans, "Icon_box/Lbl_num");
            grade.text = string.Format("{0}/{1}", level, line["maxlv"]);

            UISprite spr = getElement<UISprite>(trans, "Icon_box/Spr_1");
            // Spr_1 shows researched progress; for example, level 3 of maxlv 5 gives 0.6.
            spr.fillAmount = (level * 1.0f) / int.Parse(line["maxlv"]);

            UIButton icon = trans.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
            UIButton btn = trans.Find("Icon_box/research").GetComponent<UIButton>();
            btn.isEnabled = false;
            icon.isEnabled = true;
            icon.onClick.Clear();
            // level and systemId are per-iteration copies, so each icon's handler keeps its own
            // values.
            int systemId = datas[i].system_id;
            icon.onClick.Add(new EventDelegate(() =>
            {
                TargetSystemData mTargetSystemData = new TargetSystemData();
                mTargetSystemData.systemId = systemData.target_system;
                mTargetSystemData.systemLv = level;
                // Selects systemId + 1 while level + 1 is within maxlv, and otherwise keeps
                // systemId. For example, level 4 of 5 selects id + 1, and level 5 of 5 keeps id.
                mTargetSystemData.selectSystem = (level + 1) <= int.Parse(ConfigMgr.Instance.getValue(systemId, "maxlv", "policies")) ? systemId + 1 : systemId;
                mTargetSystemData.cityId = DataMgr.CCastleGuid;
                mTargetSystemData.type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(systemId, "type", "policies"));
                UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, mTargetSystemData);
            }
            ));
        }
    }

    private void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        // Finds the slot of the new target's tree by type2. Targets whose tree is not on the shown
        // tab are ignored.
        string selectTreeId = ConfigMgr.Instance.getValue(e.Data.systemId, "type2", "policies");
        if (!itemDictionary.ContainsKey(selectTreeId))
        {
            return;
        }
        Transform trans = itemDictionary[selectTreeId];
        Transform Effect = trans.Find("Icon_box/Icon_picture/FX_UI021");
        UISprite sprite = getElement<UISprite>(trans, "Icon_box/Spr_2");
        int systemLv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "level", "policies"));
        int maxLv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "maxlv", "policies"));
        sprite.fillAmount = (systemLv * 1.0f) / maxLv;
        Effect.gameObject.SetActive(true);
        // The old highlight is cleared and selectItem moves only when a different slot was already
        // selected.
        if (selectItem != trans && selectItem)
        {
            Effect = selectItem.Find("Icon_box/Icon_picture/FX_UI021");
            Effect.gameObject.SetActive(false);
            sprite = getElement<UISprite>(selectItem, "Icon_box/Spr_2");
            sprite.fillAmount = 0;
            selectItem = trans;
        }
    }

    /// <summary>
    /// 升级
    /// </summary>
    private void UpResearchStstem(CoreEvent<TargetSystemData> e)
    {
        // Reloads data from SystemDataMgr first, so the rebuild below sees the new level.
        systemData = SystemDataMgr.Instance.systemData;
        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(e.Data.systemId, "policies");
        string type = dic["type2"];
        if (!itemDictionary.ContainsKey(type))
        {
            return;
        }
        Transform trans = itemDictionary[type];

        int level = int.Parse(dic["level"]);
        UILabel grade = getElement<UILabel>(trans, "Icon_box/Lbl_num");
        grade.text = string.Format("{0}/{1}", level, dic["maxlv"]);

        UISprite spr = getElement<UISprite>(trans, "Icon_box/Spr_1");
        spr.fillAmount = (level * 1.0f) / int.Parse(dic["maxlv"]);

        UIButton icon = trans.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
        icon.onClick.Clear();
        icon.isEnabled = true;
        int systemId = e.Data.systemId;
        icon.onClick.Add(new EventDelegate(() =>
        {
            TargetSystemData mTargetSystemData = new TargetSystemData();
            mTargetSystemData.systemId = systemData.target_system;
            mTargetSystemData.systemLv = level;
            mTargetSystemData.selectSystem = systemId;
            mTargetSystemData.cityId = DataMgr.CCastleGuid;
            mTargetSystemData.type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(systemId, "type", "policies"));
            UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, mTargetSystemData);
        }
        ));

        // Rebuilds the whole tab for this row's type, redrawing lines and levels from the reloaded
        // data.
        UpTree(dic["type"]);
    }

    /// <summary>
    /// 升级
    /// </summary>
    private void UpTree(string systemType)
    {

        // Clears both dictionaries and all lines but leaves slot visibility as it is. It then
        // redraws the rows whose type starts with systemType and picks the level list for "1", "2"
        // or "3".
        itemDictionary.Clear();
        itemPosition.Clear();
        ClearLine();
        int n = systemInts.Count;
        for (int i = 0; i < n; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["type"].StartsWith(systemType))
            {
                CreateItem(systemInts[i], line);
            }
        }
        switch (systemType)
        {
            case "1":
                SetItemInfo(systemData.freedomDatas);
                break;
            case "2":
                SetItemInfo(systemData.ressonDatas);
                break;
            case "3":
                SetItemInfo(systemData.honourDatas);
                break;
        }
    }

    /// <summary>
    /// 指引
    /// </summary>
    private void OpenSystemTraget()
    {
        // Runs only when SystemDataMgr reports a target. It opens the pop-up for that target with
        // systemLv set one below the target row's level.
        if (!SystemDataMgr.Instance.IsTarget)
        {
            return;
        }
        TargetSystemData mTargetSystemData = new TargetSystemData();
        mTargetSystemData.systemId = systemData.target_system;
        mTargetSystemData.systemLv = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "level", "policies")) - 1;
        mTargetSystemData.selectSystem = systemData.target_system;
        mTargetSystemData.cityId = DataMgr.CCastleGuid;
        mTargetSystemData.type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "type", "policies"));
        UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, mTargetSystemData);
    }
}
