/*
 * A detail panel for one research technology: it lists what the next level requires, compares
 * current and next bonus values, and offers research, instant-finish and speed-up actions. After
 * Open, fillContent binds every widget (InitFields), takes the tItemInfo argument as PopItem and
 * calls UpdateInfo. UpdateInfo resets the requirement flags, then FillResourceGrid picks the
 * Research row (OptionID) and FillResList builds the requirement rows, clearing BPreBuild,
 * BPreCity or HaveEnoughRes for each unmet row. UpdateHead then turns those flags into button and
 * warning states, so it must run after FillResList. Event handlers refresh the gold cost and time
 * (SetImmediateData), the tech level (OnUpdateTechInfo) and the resource rows after a resource
 * list closes (Close_Resource_List), using the shared OptionID, tableTech, _res and _curRes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class UITechnologyDetails : UIBase
{
    UILabel goldLabel;
    /// <summary>
    /// Name of the UI asset inside "ui.ab" that Open requests; onLoadRes receives it.
    /// </summary>
    private readonly string UIAssetName = "Technology_Research_MilitaryUI";
    UILabel lbl_Title;
    UIButton Btn_Return;
    UISprite BuildPic;
    UIGrid RequireListGrid;
    Transform RequireListItem;
    Transform RequireTitle;
    private GameObject TechPicItem;
    UILabel ResListItem_Name;
    UISprite ResListItem_Pic;
    UISprite ResListItem_Pic_Build;
    UILabel ResListItem_content;
    GameObject ResListItem_right;
    GameObject ResListItem_YorN;
    UIButton ResListItem_btn;
    UILabel ResListItem_lbl;
    Transform ResBottomBtns;
    UIButton Btn_Destroy;
    UIButton Btn_Detail;
    UIButton Btn_Detail2;
    UILabel Btn_Destroy_Lable;
    UILabel Btn_Detail_Lable;
    UILabel Btn_Detail_Lable2;
    UIButton Btn_ImmBuild;
    UIButton Btn_Build;
    UIButton Btn_SpeedUp;
    UILabel Lbl_Waring;
    mProgressBar TipSlider;
    UILabel Lbl_Info;

    UILabel ResHead_OrigTime;
    UILabel ResHead_TrueTime;
    GameObject DestoryPan;
    UILabel DesItemNum;
    UILabel MoveTime;
    UIButton Btn_DesClose;
    UIButton Btn_DesMove;
    UIButton Btn_DesBuy;
    /// <summary>
    /// The technology being shown; set from the open argument and replaced by OnUpdateTechInfo and
    /// Btn_Guid_Tech before each UpdateInfo.
    /// </summary>
    tItemInfo PopItem;
    /// <summary>
    /// Key of the Research row being displayed, as an int; FillResourceGrid sets it, and the server
    /// requests, the title and the requirement lookups all read it.
    /// </summary>
    int OptionID;
    UILabel ResHead_OrigTime_Label;
    UILabel ResHead_TrueTime_Label;
    /// <summary>
    /// Column names read from the Research row, in a fixed order that FillResList relies on: index
    /// 0 is the building requirement, 1 to 4 are prerequisite techs and 5 to 9 are resources.
    /// </summary>
    string[] ResItemNames;
    bool BPreCity = true;//科技前等级建筑条件 
    bool BPreBuild = true;//科技前等级建筑条件
    /// <summary>
    /// Cleared when any required resource is short; UpdateHead then disables only the research
    /// button and shows a warning.
    /// </summary>
    bool HaveEnoughRes = true;
    Transform _full;
    UILabel lblLeft;
    UILabel lblLeftLabel;
    UILabel lblRight;
    UILabel lblRightLabel; 
    
    //存储科技数值配置
    private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> tableTech = null;

    /// <summary>
    /// Resource row instances keyed by resource column name, filled by SetResListItemInfo and
    /// cleared by FillResList, so Close_Resource_List can update each row's count in place.
    /// </summary>
    private Dictionary<string, Transform> _res = new Dictionary<string, Transform>();

    /// <summary>
    /// Drops the cached widget references before the base dispose; fields not listed here keep
    /// their values.
    /// </summary>
    public override void Dispose()
    {
        this.lbl_Title = null;
        this.Btn_Return = null;
        this.BuildPic = null;
        this.RequireListGrid = null;
        this.RequireListItem = null;
        this.RequireTitle = null;
        this.ResListItem_Name = null;
        this.ResListItem_Pic = null;
        this.ResListItem_content = null;
        this.ResListItem_right = null;
        this.ResListItem_YorN = null;
        this.ResListItem_btn = null;
        this.ResBottomBtns = null;
        this.Btn_Destroy = null;
        this.Btn_Detail = null;
        this.Btn_Destroy_Lable = null;
        this.Btn_Detail_Lable = null;
        this.TechPicItem = null;
        this.Btn_ImmBuild = null;
        this.Btn_Build = null;
        this.Lbl_Waring = null;
        this.ResHead_OrigTime = null;
        this.ResHead_TrueTime = null;
        this.DestoryPan = null;
        this.DesItemNum = null;
        this.MoveTime = null;
        this.Btn_DesClose = null;
        this.Btn_DesMove = null;
        this.Btn_DesBuy = null;
        this.PopItem = null;
        base.Dispose();
    }


    /// <summary>
    /// The base open runs first, then the asset named by UIAssetName is requested from "ui.ab" with
    /// onLoadRes as the callback.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
    }

    /// <summary>
    /// Each registration here has a matching removal in removeEventListener; a handler added
    /// without its removal would keep running after the panel closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<ImmediateData>(ECoreEventType.EID_ImmediateBuild, SetImmediateData);
        EventMgr.Instance.AddEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Close_Resource_List, Close_Resource_List);
        EventSysteam.UpdateUserGold += ShowGold;
    }

    /// <summary>
    /// InitFields must run before UpdateInfo, because UpdateInfo writes to the labels, grid and
    /// buttons that InitFields looks up.
    /// </summary>
    protected override void fillContent()
    {
        this.InitFields();
        this.PopItem = GetArgData<tItemInfo>();
        UpdateInfo();
    }

    /// <summary>
    /// Closing through the back action happens only when IsMax() returns true; otherwise the call
    /// does nothing.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (!IsMax()) return;
        Btn_CloseUIPanel();
    }

	/*
	 * 关闭资源列表;
	 */
	private void Close_Resource_List(CoreEvent<bool> e)
	{
		// _curRes is set only by Btn_Guid_Res, so this returns unless the resource list was opened
		// from one of this panel's rows.
		if (string.IsNullOrEmpty(this._curRes)) return;
		// Each entry is a resource row created by FillResList; the loop also points _curRes at
		// that row's resource name.
		foreach (string _res in this._res.Keys)
		{
			Transform ts = this._res[_res];
		    this._curRes = _res;
            var castleData = DataMgr.CurCastleInfo;
            // With no castle data there is nothing to compare, so the panel is shown again and the
            // flags and header stay as they were.
            if (castleData == null)
            {
                UIMgr.Instance.Show(EUIPage.UI_Technology_Details);
			    return;
		    }
			// Skips rows whose resource column is absent from the current Research row.
			if (!tableTech[this.OptionID.ToString()].ContainsKey(_curRes))  continue;
			UILabel lbl_Num = ts.FindChild("lbl_Num").GetComponent<UILabel>();
			long num = castleData.GetResNum(_curRes);
			long num2 = long.Parse(this.tableTech[this.OptionID.ToString()][_curRes]);
			// A short resource gets the "build_item_4" format; a met one gets the plain ratio, a
			// tick sprite and a hidden Get button.
			if (num < num2)
            {
                lbl_Num.text = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(num), num2.ToString("N0"));
                this.HaveEnoughRes = false;
			}
			else
			{
				lbl_Num.text = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(num), num2.ToString("N0"));
				ts.FindChild("rightside/spr_YorN").GetComponent<UISprite>().spriteName = "pro_gou";
				ts.FindChild("rightside/btn_Get").gameObject.SetActive(false);
			}
            // The five resource columns checked again to recompute HaveEnoughRes.
            string[] resArray = new string[]
		  	{
			   "food",
			   "wood",
			   "stone",
			   "iron",
			   "sliver"
		  	};

            // The flag is reset and recomputed from all five resources on every pass, so its value
            // after the loop depends on the totals alone. For example, food needed 500 with 300
            // held sets it false and stops the scan.
            this.HaveEnoughRes = true;


            // An empty requirement string means the resource is not needed and is skipped before
            // long.Parse, which would throw on it.
            foreach (string resItem in resArray)
		    {
			    long num3 = castleData.GetResNum(resItem);
			    string needStr = this.tableTech[this.OptionID.ToString()][resItem];
			    if (needStr == string.Empty) continue;
			    long num4 = long.Parse(needStr);
			    if (num3 < num4)
			    {
                     this.HaveEnoughRes = false;
                    break;
			    }
		    }
        }
       
        // Passing false keeps the actual time already shown from the server reply instead of
        // resetting it to zero.
        UpdateHead(false);
        // Clearing _curRes makes a later close event with no pending resource visit return early.
        this._curRes = string.Empty;
        UIMgr.Instance.Show(EUIPage.UI_Technology_Details);
    }
   
	private void UpdateInfo()
    {
        // With no PopItem nothing is rebuilt and no request is sent.
        if (this.PopItem != null)
        {
            // All three flags start true; FillResList can only clear them, so they must be reset
            // before each rebuild.
            this.BPreCity = true;
            this.BPreBuild = true;
            this.HaveEnoughRes = true;

            Lbl_Info.text = I18N.T(ConfigMgr.Instance.getValue(PopItem.tID, "key_description", "Research"));
            // Order matters: FillResList treats the position of each name as its row type.
            this.ResItemNames = new string[]
            {
                "buildneed",
                "preb1",
                "preb2",
                "preb3",
                "preb4",
                "food",
                "wood",
                "stone",
                "iron",
                "sliver"
            };
            this.FillResourceGrid(this.PopItem);
            // Asks the server for the actual time and gold cost of OptionID; SetImmediateData,
            // registered for EID_ImmediateBuild, fills the instant-finish button from an
            // ImmediateData event.
            NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, 0);
        }
	}

    protected override void handleLanguage()
    {
        lblLeftLabel.text = string.Format(I18N.T("prompt_info_35"), string.Empty);
        lblRightLabel.text = I18N.T("research_23");
    }

    /// <summary>
    /// Must mirror addEventListener exactly, including the gold delegate, so no handler outlives
    /// the panel.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ImmediateData>(ECoreEventType.EID_ImmediateBuild, SetImmediateData);
        EventMgr.Instance.RemoveEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Close_Resource_List, Close_Resource_List);
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    private void OnUpdateTechInfo(CoreEvent<CityTechInfo> e)//接收到更新消息
    {
        // Without the technology page's item table the changed tech cannot be found, so the update
        // is ignored.
        if (UITechnology.PageItems == null) return;
        CityTechInfo techInfo = e.Data;
        // PageItems is indexed first by tab, derived from the position number by Utils.GetTp, then
        // by the position number as a string.
        int _TabNum = Utils.GetTp(techInfo.PosNum.ToString());
        tItemInfo tItem = UITechnology.PageItems[_TabNum][techInfo.PosNum.ToString()];
        // Only a non-zero ReseState updates the level; the new curLv is read from the "level"
        // column of the Research row with techInfo.ID, and then the whole panel is rebuilt.
        if(tItem!=null&&techInfo.ReseState!=0)
        {
            tItem.curLv = int.Parse(ConfigMgr.Instance.getValue(techInfo.ID, "level", "Research"));
            //刷新科技等级和UI设定
            this.PopItem = tItem;
            UpdateInfo();
        }
    }

    protected override void afterFillContent()
    {
        
    }
   
    /// <summary>
    /// false shows the research button and hides the progress bar and speed-up button; true looks
    /// up this castle's Develop queue bar.
    /// </summary>
    private void SetSliderInfo(bool show)
    {
        if(show == false)
        {
            TipSlider.gameObject.SetActive(false);
            Btn_SpeedUp.gameObject.SetActive(false);
            Btn_Build.gameObject.SetActive(true);

            //快速建造的事件
            SetButtonClickEvent(Btn_SpeedUp, Btn_Speed);

            return;
        }

        List<BaseBar> barInfo;
        // Only the first Develop bar of the current castle is used.
        barInfo = DataMgr.Instance.AllBars.FindAll(delegate(BaseBar bar)
        {
            return bar.CGuID == DataMgr.CCastleGuid &&
                bar.Type == TimeQueueType.Develop;
        });

        if (barInfo.Count > 0)
        {
            var citimebar = barInfo[0];
            // A bar with tech info and a positive ID counts as a running research: the progress
            // bar shows that tech's name and a timer sized to the widget width minus 40.
            if (citimebar!=null&&citimebar.TechInfo!=null && citimebar.TechInfo.ID>0)
            {
                TipSlider.gameObject.SetActive(true);
                Btn_SpeedUp.gameObject.SetActive(true);
                //快速建造的事件
                SetButtonClickEvent(Btn_SpeedUp, Btn_Speed);
                Btn_Build.gameObject.SetActive(false);
                this.getElement<UILabel>(TipSlider.transform, "lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(citimebar.TechInfo.ID, "key_1", "Research"));
                TipSlider.CreatTimeBar(TipSlider.GetComponent<UIWidget>().width - 40, citimebar);
            }
            else
            {              
                // With no running tech on the bar, the panel moves on to the tech whose tID is one
                // above the current one, via Btn_Guid_Tech, which rebuilds everything.
                TipSlider.gameObject.SetActive(false);
                Btn_SpeedUp.gameObject.SetActive(false);
                Btn_Build.gameObject.SetActive(true);
                Btn_Guid_Tech((PopItem.tID + 1).ToString());
            }
        }
        else
        {
            // When no Develop bar exists for this castle, only a warning is logged and the widgets
            // keep their state.
            Log.W("SetSliderInfo 找不到进度条");
        }
    }

    private void InitFields()
    {
        // goldLabel must exist before ShowGold runs; ShowGold ignores its argument and reads the
        // user's gold directly.
        this.BtnCharge = this.getElement<UIButton>("Top/Btn_Charge");
        this.goldLabel = this.getElement<UILabel>(this.BtnCharge.transform, "Label");
        ShowGold(0);

        // The "Full" marker starts hidden; UpdateHead shows it only at max level.
        _full = getChild("Upper_bg/Full");
        _full.gameObject.SetActive(false);

        lblLeft = this.getElement<UILabel>("Mid/BG1/Lbl_Info2");
        lblLeftLabel = this.getElement<UILabel>("Mid/BG1/Lbl_Info1");
        lblRight = this.getElement<UILabel>("Mid/BG2/Lbl_Info4");
        lblRightLabel = this.getElement<UILabel>("Mid/BG2/Lbl_Info3");

        lbl_Title = this.getElement<UILabel>("Top/lbl_Title");
        Btn_Return = this.getElement<UIButton>("Top/btn_Return");

        BuildPic = this.getElement<UISprite>("Upper_bg/spr_BuildPic");

        RequireListGrid = this.getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        RequireListItem = getChild("Mid/Item_ResList");
        RequireTitle = getChild("Mid/Item_TitleBg");

        // The ResListItem fields below all point into the row template RequireListItem, so writing
        // to them edits the template that SetResListItemInfo later clones.
        Transform CurrentTs = RequireListItem.transform;
        ResListItem_Name = this.getElement<UILabel>(CurrentTs, "lbl_Name");
        ResListItem_Pic = this.getElement<UISprite>(CurrentTs, "spr_Res");
        ResListItem_Pic_Build = this.getElement<UISprite>(CurrentTs, "spr_Build");
        // The building sprite on the template is hidden; SetResListItemInfo hides it again for
        // each row.
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_content = this.getElement<UILabel>(CurrentTs, "lbl_Num");
        ResListItem_right = getChild(CurrentTs, "rightside").gameObject;
        Transform rightTs = ResListItem_right.transform;
        ResListItem_YorN = getChild(rightTs, "spr_YorN").gameObject;
        ResListItem_btn = this.getElement<UIButton>(rightTs, "btn_Get");

        ResListItem_lbl = this.getElement<UILabel>(ResListItem_btn.transform, "lbl_Name");

        ResBottomBtns = getChild("ButtonItem");
        Btn_Destroy = this.getElement<UIButton>("ButtonItem/btn_Destroy");
        Btn_Detail = this.getElement<UIButton>("ButtonItem/Item_btn_detailed");
        Btn_Detail2 = this.getElement<UIButton>("ButtonItem/btn_Detail");
        Btn_Destroy_Lable = this.getElement<UILabel>("ButtonItem/btn_Destroy/Label");
        Btn_Detail_Lable = this.getElement<UILabel>("ButtonItem/Item_btn_detailed/lbl_Name");
        Btn_Detail_Lable2 = this.getElement<UILabel>("ButtonItem/btn_Detail/Label");

        Btn_Destroy_Lable.text = I18N.T("btn_build_5");
        Btn_Detail_Lable.text = I18N.T("btn_build_6");
        Btn_Detail_Lable2.text = I18N.T("btn_build_6");

        TechPicItem = getChild("Upper_bg/main_bg").gameObject;

        Btn_ImmBuild = this.getElement<UIButton>("Upper_bg/Btn_Item/btn_quickly");
        Btn_Build = this.getElement<UIButton>("Upper_bg/Btn_Item1/btn_develop");
        Btn_SpeedUp = this.getElement<UIButton>("Upper_bg/Btn_Item2/btn_speedup");

        Lbl_Info = this.getElement<UILabel>("Upper_bg/Bg_frame/Lbl_Info");
        Lbl_Waring = this.getElement<UILabel>("Upper_bg/Lbl_warning");

        TipSlider = this.getElement<mProgressBar>("Upper_bg/ProgressBar");

        ResHead_OrigTime = this.getElement<UILabel>("Upper_bg/Btn_Item/Lbl_Originally_Time");
        ResHead_TrueTime = this.getElement<UILabel>("Upper_bg/Btn_Item1/Lbl_Actual_Time");

        DestoryPan = getChild("DestoryPan").gameObject;
        DesItemNum = this.getElement<UILabel>("DestoryPan/lbl_HasNum");
        MoveTime = this.getElement<UILabel>("DestoryPan/btn_Move/lbl_Time");

        Btn_DesClose = this.getElement<UIButton>("DestoryPan/btn_Close");
        Btn_DesMove = this.getElement<UIButton>("DestoryPan/btn_Move");
        Btn_DesBuy = this.getElement<UIButton>("DestoryPan/btn_Buy");

        this.getElement<UILabel>(DestoryPan.transform, "lbl_Has").text = I18N.T("union_50");
        this.getElement<UILabel>(DestoryPan.transform, "lbl_Hree").text = I18N.T("27");

        // ShowKey runs after DestoryPan, the time labels and the three action buttons are found,
        // since it reads through them.
        ShowKey();

        SetButtonClickEvent(Btn_Return, Btn_CloseUIPanel);
        SetButtonClickEvent(Btn_DesClose, CloseDesPanel);
        SetButtonClickEvent(Btn_DesMove, Btn_DestroyBuild);
        Btn_ItemDestoryBuild();
    }
    //科技详细打开
    private void BtnEvent_PopInfo()
    {
        // The detail list reads dasType to tell a technology from a building, so it is set before
        // opening with PopItem.
        DataMgr.Instance.dasType = Des_Type.Technology;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, this.PopItem);
    }

    private void ShowKey()
    {
        UILabel lbl = this.getElement<UILabel>(DestoryPan.transform, "temp_BG/PosName");
        lbl.text = I18N.T("build_dismantle_1");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Title1");
        lbl.text = I18N.T("build_dismantle_2");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Title2");
        lbl.text = I18N.T("build_dismantle_4");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Tips1");
        lbl.text = I18N.T("build_dismantle_3");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "lbl_Tips2");
        lbl.text = I18N.T("build_dismantle_5");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "btn_Move/lbl_Name");
        lbl.text = I18N.T("build_dismantle_2");

        lbl = this.getElement<UILabel>(DestoryPan.transform, "btn_Buy/lbl_Name");
        lbl.text = I18N.T("btn_buyandsue");

        ResHead_OrigTime_Label = this.getElement<UILabel>("Upper_bg/Btn_Item/Lbl_Originally");
        ResHead_OrigTime_Label.text = I18N.T("research_1");
        ResHead_TrueTime_Label = this.getElement<UILabel>("Upper_bg/Btn_Item1/Lbl_Actual");
        ResHead_TrueTime_Label.text = I18N.T("research_2");

        this.getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information").text = I18N.T("btn_build_2");
        this.getElement<UILabel>(Btn_Build.transform, "Lal_information").text = I18N.T("btn_build_1");
        this.getElement<UILabel>(Btn_SpeedUp.transform, "Lal_information").text = I18N.T("research_btn_1");
    }

    /**
     * 关闭当前界面
     * */
    public void Btn_CloseUIPanel()
    {
        tItemInfo.ShowLoading();
        DataMgr.Instance.CloseSpacePage();
        Close();
    }

    /**
     * 最顶上的关闭按钮
     * */
    public void Btn_CloseAllUIPanel()
    {
        UiCloser.CloseTechnology();   
        Close();
    }
    
    /// <summary>
    /// Shorthand for rows without a button handler, parameter or custom button text.
    /// </summary>
    private void SetResListItemInfo(string pic, string title, string content, bool rightside, bool YorN, bool btn, int _Type = 0)
    {
        SetResListItemInfo(pic, title, content, rightside, YorN, btn, null, string.Empty, string.Empty, _Type);
    }

    /// <summary>
    /// Writes the values into the template row, clones it, and adds the clone to the grid; each
    /// call therefore makes one new row that copies the template as it is at that moment.
    /// </summary>
    private void SetResListItemInfo(string pic, string title, string content, bool rightside, bool YorN, bool btn, System.Action<string> _Method, string _param, string _name, int _Type = 0)
    {
        ResListItem_Pic.spriteName = pic;
        ResListItem_Pic.gameObject.SetActive(true);
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_Name.text = title;
        ResListItem_content.text = content;
        ResListItem_right.SetActive(rightside);
        // The tick or cross sprite is always shown; YorN only chooses which icon from the
        // "appkeyicon" table it uses.
        ResListItem_YorN.SetActive(true);
        ResListItem_btn.gameObject.SetActive(btn);

        // An empty _name keeps whatever text the template button already has from an earlier row.
        if (_name != string.Empty)
        {
            //lbl改名字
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

        // The clone is taken only after every widget is set, so the order of the writes above does
        // not matter, but they must all come before this line.
        Transform tsItem = RequireListItem.InstantiateObj();

        // Only rows whose parameter is a ResItemNames entry are kept for later updates, and the
        // first row with a given name wins.
        if (ResItemNames.Contains(_param) && !_res.ContainsKey(_param))
            _res.Add(_param, tsItem);

        // The click handler is attached to the clone's button, not the template's, and receives
        // _param when pressed.
        if (btn)
            this.SetButtonClickEvent(tsItem.FindChild("rightside/btn_Get").GetComponent<UIButton>(), _Method, _param);

        // Parents the clone under the grid; FillResList repositions the grid once all rows are
        // added.
        UIUsefulTool.SetGridChild(tsItem, RequireListGrid.transform, true);
    }

    private void Btn_ResLsitItem()
    {
    }

    /// <summary>
    /// Hides or shows the original and actual research times together with their captions.
    /// </summary>
    private void HideTimeView(bool hide)
    {
        ResHead_OrigTime.gameObject.SetActive(!hide);
        ResHead_TrueTime.gameObject.SetActive(!hide);
        ResHead_OrigTime_Label.gameObject.SetActive(!hide);
        ResHead_TrueTime_Label.gameObject.SetActive(!hide);
    }

    private void UpdateItem()
    {
        Transform goPic = getChild("Upper_bg/main_bg");

        goPic.gameObject.SetActive(true);

        PopItem.CopyItem(goPic);

    }

    /// <summary>
    /// If the Develop queue of this castle is busy, a dialog offers OnCallback instead; otherwise
    /// the research request for OptionID is sent and the panel closes.
    /// </summary>
    private void Btn_Creat()
    {

        BaseBar barInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop, 0);
        if (barInfo != null && barInfo.IsBusy)
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_11"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_7"));
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Send_Develop_Technology_Request(DataMgr.CCastleGuid, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
            Btn_CloseUIPanel();
        }
    }

    /// <summary>
    /// Opens the speed-up page for this castle's Develop bar; the two technology pages are hidden
    /// first, so when no bar is found both stay hidden and nothing opens.
    /// </summary>
    private void Btn_Speed()
    {
        BaseBar timeBar;
        timeBar = DataMgr.Instance.AllBars.Find(delegate(BaseBar bar)
        {
            return bar.CGuID == DataMgr.CCastleGuid &&
                    bar.Type == TimeQueueType.Develop;
        });
        UIMgr.Instance.Hide(EUIPage.UI_Technology_Details);
        UIMgr.Instance.Hide(EUIPage.UI_Technology);

        if (timeBar != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(timeBar));
        }
    }

    /// <summary>
    /// Only a result of 1 acts: it closes the technology pages, opens speed-up for the Develop bar
    /// if there is one, then closes this panel.
    /// </summary>
    private void OnCallback(int ret)
    {
        if (ret == 1)
        {
            BaseBar timeBar;
            timeBar = DataMgr.Instance.AllBars.Find(delegate(BaseBar bar)
            {
                return bar.CGuID == DataMgr.CCastleGuid &&
                        bar.Type == TimeQueueType.Develop;
            });
            UiCloser.CloseTechnology();
            if (timeBar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(timeBar));
            }
            Close();
        }
    }

    private void CloseDesPanel()
    {
        DestoryPan.SetActive(false);
    }

    /// <summary>
    /// A busy Building queue shows a dialog that shares OnCallback; otherwise the destroy request
    /// for the current land is sent and the panel closes.
    /// </summary>
    public void Btn_DestroyBuild()
    {
        if (DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Building))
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

    }

    private void ShowDetailPanel()
    {
        CityBuildInfo curinfo = DataMgr.Instance.CSGridInfo.Build;
        if (curinfo != null)
        {
            DataMgr.Instance.dasType = Des_Type.BuildType;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, curinfo);
        }
    }

    /// <summary>
    /// Fills the instant-finish button from the server's cost and time; the gold is formatted with
    /// N0, so 12500 shows as "12,500" in an invariant-style culture.
    /// </summary>
    private void SetImmediateData(CoreEvent<ImmediateData> e) //立即升级
    {
        this.getElement<UILabel>(Btn_ImmBuild.transform, "Gold/Label").text = e.Data.NeedGold.ToString("N0");
        // Clears earlier click handlers, so repeated events do not stack several actions on one
        // button.
        Btn_ImmBuild.onClick.Clear();
        // When the cost exceeds the user's gold, the price turns red and the button opens the
        // charge pop-up instead of finishing.
        if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold)
        {
            this.getElement<UILabel>(Btn_ImmBuild.transform, "Gold/Label").color = Color.red;
            SetButtonClickEvent(Btn_ImmBuild, NotEnoughGold);
        }
        else
        {
            SetButtonClickEvent(Btn_ImmBuild, BtnEventImmediateFinish);
        }
        // The actual time is only written if the label was found during InitFields.
        if (ResHead_TrueTime != null)
        {
            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(e.Data.NeedTime);
        }
    }

    private void BtnEventImmediateFinish()
    {
        NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
    }

    private void NotEnoughGold()
    {
        UIMgr.Instance.Open_UI_first_chargepacks_pop();
    }

    /// <summary>
    /// Removes every requirement row but leaves ResBottomBtns, which FillResList moves back into
    /// the grid each time.
    /// </summary>
    private void DestroyResList()
    {
        if (RequireListGrid.transform.childCount==0) return;
        if(RequireListGrid.transform.childCount == 1)
        {
            if (RequireListGrid.GetChild(0) != ResBottomBtns)
                RequireListGrid.GetChild(0).DestroyImmediateObj();
            return;
        }

            int _childCount = RequireListGrid.transform.childCount;
        // Goes from the last index down, so a removal cannot shift the indices still to be
        // visited.
        for (int i = _childCount - 1; i >= 0; i--)
        {
            if (RequireListGrid.GetChild(i) != ResBottomBtns)
                RequireListGrid.GetChild(i).DestroyImmediateObj();
        }
    }

    /// <summary>
    /// Set by Unity's OnDestroy so the delayed effect callback in UpdateHead can tell the panel is
    /// gone.
    /// </summary>
    bool hasDestroy;

    void OnDestroy()
    {
        this.hasDestroy = true;
    }

    /// <summary>
    /// Sets the title, the current and next bonus values and the button states from PopItem and the
    /// flags FillResList left; updateitem also refreshes the tech picture and resets the actual
    /// time to zero.
    /// </summary>
    private void UpdateHead(bool updateitem = true)
    {
        tItemInfo goItem = PopItem;
        //更新标题
        this.lbl_Title.text = I18N.T(tableTech[this.OptionID.ToString()]["key_1"]);


        //得到左边属性加成信息
        List<string> _values = GetTechDetails(goItem);
        // The list has one entry per level in order: with values "5%","10%","15%" and curLv 2 the
        // left shows "10%" and the right "15%"; at curLv 3 the right shows "--", and at curLv 0
        // the left does.
        if (goItem.curLv > 0)
            lblLeft.text = _values[goItem.curLv - 1];
        else
            lblLeft.text = "--";

        //得到右边属性加成信息
        if (goItem.curLv < _values.Count)
            lblRight.text = _values[goItem.curLv];
        else
            lblRight.text = "--";

        // Close_Resource_List passes false, so the picture and the server-supplied actual time are
        // left untouched.
        if(updateitem)
            UpdateItem();
        // Times start hidden; only the branch where every requirement is met shows them again.
        HideTimeView(true);
        // At max level all three action buttons are hidden and the "Full" marker is shown.
        if (goItem.IsMaxLv)
        {
            _full.gameObject.SetActive(true);
            Btn_ImmBuild.gameObject.SetActive(false);
            Btn_Build.gameObject.SetActive(false);
            Btn_SpeedUp.gameObject.SetActive(false);

            if (_full.FindChild("FX_full"))
            {
                // After a 0.1 second delay the effect is drawn one render queue above the marker's
                // draw call; the callback does nothing once the panel is destroyed or inactive.
                TimerMgr.Instance.AddTimer(() =>
                {
                    if (hasDestroy || this.gameObject == null || !this.gameObject.activeSelf)
                        return false;
                    _full.FindChild("FX_full").SetMaterialRenderQueue(_full.GetComponent<UISprite>().drawCall.renderQueue + 1);

                    return false;
                }, 0.1f, 0);
            }
        }
        else
        {
            //另一处 科技研究中信息显示  
            if (goItem.CityTech != null && goItem.CityTech.ReseCity != DataMgr.CCastleGuid && goItem.CityTech.ReseState==0)
            {
                // When the tech belongs to another city and ReseState is 0, the warning is shown
                // and both instant finish and speed-up are shown but disabled.
                Lbl_Waring.text = I18N.T("research_25");//科技中心更改
                Lbl_Waring.gameObject.SetActive(true);
                Btn_Build.gameObject.SetActive(false);
                this.getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information").text = I18N.T("btn_research_2");
                Btn_ImmBuild.gameObject.SetActive(true);
                this.getElement<UILabel>(Btn_SpeedUp.transform, "Lal_information").text = I18N.T("research_btn_1");
                Btn_SpeedUp.gameObject.SetActive(true);
                SetButtonDisable(Btn_ImmBuild);
                SetButtonDisable(Btn_SpeedUp);
            }
            else
            {
                _full.gameObject.SetActive(false);

                this.getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information").text = I18N.T("btn_research_2");
                this.getElement<UILabel>(Btn_Build.transform, "Lal_information").text = I18N.T("btn_research_1");

                // While the tech is loading, instant finish is shown disabled and the progress bar
                // takes the place of the research button.
                if (goItem.IsLoading)
                {
                    Btn_ImmBuild.gameObject.SetActive(true);
                    SetButtonDisable(Btn_ImmBuild);
                    Btn_Build.gameObject.SetActive(false);
                    Lbl_Waring.gameObject.SetActive(false);
                    SetSliderInfo(true);
                }
                else
                {
                    // The progress bar is hidden and both buttons are re-enabled first; the checks
                    // below may disable them again.
                    SetSliderInfo(false);
                    Btn_ImmBuild.gameObject.SetActive(true);
                    Btn_Build.gameObject.SetActive(true);
                    SetButtonEnable(Btn_ImmBuild);
                    SetButtonEnable(Btn_Build);
                    Lbl_Waring.gameObject.SetActive(false);

                    // A missing building or prerequisite tech disables both buttons and stops
                    // guide 630 if it is running.
                    if (BPreCity==false|| BPreBuild==false)
                    {
                        Lbl_Waring.text = I18N.T("city_info_7");
                        SetButtonDisable(Btn_ImmBuild);
                        if (GuideMgr.Instance.CurrentGuideID == 630 && GuideMgr.Instance.IsGuideing)
                            GuideMgr.Instance.StopGuilde(false);
                        SetButtonDisable(Btn_Build);
                        Lbl_Waring.gameObject.SetActive(true);
                    }
                    else if (HaveEnoughRes==false)
                    {
                        // Short resources disable only the research button; instant finish stays
                        // enabled.
                        Lbl_Waring.gameObject.SetActive(true);
                        Lbl_Waring.text = I18N.T("city_info_8");
                        Lbl_Waring.gameObject.SetActive(true);
                        if (GuideMgr.Instance.CurrentGuideID == 630 && GuideMgr.Instance.IsGuideing)
                            GuideMgr.Instance.StopGuilde(false);
                        SetButtonDisable(Btn_Build);
                    }
                    else
                    {
                        // The original duration comes from the "time" column of OptionID and is
                        // shown next to the actual time from the server.
                        int _time = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "Research"));


                        Lbl_Waring.gameObject.SetActive(false);
                        HideTimeView(false);

                        SetButtonClickEvent(Btn_Build, Btn_Creat);
                        ResHead_OrigTime.text = UIUsefulTool.FormatTimeStr(_time);

                        // The actual time is zeroed only on a full update; SetImmediateData
                        // replaces it when the server reply arrives.
                        if(updateitem)
                            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(0L);

                       
           
                        SetButtonEnable(Btn_ImmBuild);
                        SetButtonEnable(Btn_Build);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Builds the requirement section: a title row, one row per non-empty requirement column, a
    /// reward section, then the bottom buttons, and clears the three flags for each unmet
    /// requirement.
    /// </summary>
    private void FillResList()
    {
        tItemInfo goItem = this.PopItem;
        // At max level no requirements are listed; the space page is asked to show "research_24"
        // and the grid stays empty.
        if (goItem.IsMaxLv)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "research_24"); //满级不需要升级
            return;
        }

        // The title row is added before the castle check, so with no castle data the grid holds
        // only this title.
        Transform _goTitleItem = RequireTitle.InstantiateObj();
        _goTitleItem.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("research_5");
        UIUsefulTool.SetGridChild(_goTitleItem, RequireListGrid.transform, true);
  
        //添加需要的建筑和科技

        UserCastleInfo castleData = DataMgr.CurCastleInfo;
        if (castleData == null)
            return;
        // Old row references are dropped before new rows are registered, so _res only holds rows
        // from this build.
        _res.Clear();

        _curRes = string.Empty;

        string _keyStr = string.Empty; //如果里面填写的buildID 到表里没有找到 那么需要判断为数值填充

        string pic = string.Empty;
        string content = string.Empty;
        string title = string.Empty;
        string _contentStr = string.Empty; //内容
        string _ItemID = string.Empty;
        string _pos = string.Empty;
        int _col = 0 , _row = 0;

        for (int i = 0; i < ResItemNames.Length; i++)
        {
            _keyStr = tableTech[this.OptionID.ToString()][ResItemNames[i]];

            // Empty or "0" columns are not requirements and produce no row.
            if (_keyStr == string.Empty || _keyStr == "0") continue;

            // Index 0 holds a building ID; the requirement is met when the highest level of that
            // building type in the castle reaches the level of that building row.
            if (i ==0)
            {
                string ID = tableTech[this.OptionID.ToString()][ResItemNames[i]];
                pic = ConfigMgr.Instance.getValue(ID, "buildicon", "city_building");
                title = string.Format("{0} {1}:",I18N.T(ConfigMgr.Instance.getValue(ID, "key_name", "city_building")),I18N.T("research_info_1"));
                content = string.Format("[361C00]Lv.{0}[-]", ConfigMgr.Instance.getValue(ID, "level", "city_building"));

                int LvCe = int.Parse(ConfigMgr.Instance.getValue(ID, "level", "city_building"));

                UserCastleInfo castleInfo = DataMgr.CurCastleInfo;
                // An unmet building row gets a button that guides to the building by ID and clears
                // BPreBuild.
                if (castleInfo.BuildData.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(int.Parse(ID))) >= LvCe)
                    SetResListItemInfo(pic, title, content, true, true, false, 0);
                else
                {
                    SetResListItemInfo(pic, title, content, true, false, true, Btn_Guid_Building, _keyStr, "btn_city_20");
                    BPreBuild = false;
                } 
            }
            else if (i > 0 && i <= 4)
            {
                // Indexes 1 to 4 hold IDs of prerequisite Research rows, whose "position" is split
                // into column and row.
                _ItemID = tableTech[this.OptionID.ToString()][ResItemNames[i]];
                _pos = tableTech[_ItemID]["position"];
                _col = Utils.GetCol(_pos);
                _row = Utils.GetRow(_pos);
                // A prerequisite at the same column and row as this tech is an earlier level of
                // the same tech and gets no row.
                if(_col == goItem.colNum && _row == goItem.rowNum)
                {
                    continue;
                }
                pic = "Need_Research";
                title = string.Format("{0} {1}:", I18N.T(tableTech[_ItemID]["key_1"]), I18N.T("research_info_1"));
                content = string.Format("[361C00]Lv.{0}[-]", tableTech[_ItemID]["level"]);

                if (DataMgr.Instance.TechMgr.IsDevelopedTech(int.Parse(_ItemID)))
                    SetResListItemInfo(pic, title, content, true, true, false, 1);
                else
                {
                    SetResListItemInfo(pic, title, content, true, false, true, Btn_Guid_Tech, _keyStr, "btn_city_20",1);
                    BPreCity = false;
                }

            }
            else if (i > 4)
            {
                // Resource index i maps to icon key "res_{i-4}" and name key 40+i; for food at i=5
                // that is "res_1" and "45".
                pic = ConfigMgr.Instance.getValue(string.Format("res_{0}", i - 4), "name", "appkeyicon");
                content = string.Format("{0}:", I18N.T((40 + i).ToString()));
                long resNum, needNum;
                resNum = castleData.GetResNum(ResItemNames[i]);
                needNum = long.Parse(_keyStr);
                // The translated resource name goes to the name label and the held/needed ratio to
                // the number label; a short resource gets a button that opens the resource list
                // and clears HaveEnoughRes.
                if (resNum < needNum)
                {
                    title = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(resNum), needNum.ToString("N0"));
                    SetResListItemInfo(pic, content, title, true, false, true, Btn_Guid_Res, ResItemNames[i], "research_btn_7");
                    this.HaveEnoughRes = false;
                }
                else
                {
                    title = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(resNum), needNum.ToString("N0"));
                    SetResListItemInfo(pic, content, title, true, true, false, null, ResItemNames[i], string.Empty);
                }
            }
        }

        Transform _goTitleItem1 = RequireTitle.InstantiateObj();
        _goTitleItem1.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("research_12");
        UIUsefulTool.SetGridChild(_goTitleItem1, RequireListGrid.transform, true);

        // A non-zero "poweradd" adds a reward row using the row's power icon and a translated
        // format filled with that value.
        int _power = int.Parse(tableTech[this.OptionID.ToString()]["poweradd"]);
        if (_power != 0)
        {
            pic =tableTech[this.OptionID.ToString()]["power_icon"];
            title = string.Format(I18N.T(tableTech[this.OptionID.ToString()]["key_power"]),_power);
            SetResListItemInfo(pic, title, string.Empty, false, false, false, 0);
        }

        // The destroy and second detail buttons are removed the first time and set to null, so
        // later builds skip this.
        if (Btn_Destroy)
        {
            Btn_Destroy.transform.DestroyImmediateObj();
            Btn_Destroy = null;
        }
        if (Btn_Detail2)
        {
            Btn_Detail2.transform.DestroyImmediateObj();
            Btn_Detail2 = null;
        }

        SetButtonClickEvent(Btn_Detail, BtnEvent_PopInfo);

        // The bottom buttons are moved into the grid and made the last child so they follow all
        // rows after Reposition.
        UIUsefulTool.SetGridChild(ResBottomBtns, RequireListGrid.transform, true);
        ResBottomBtns.SetAsLastSibling();

        RequireListGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Clears old rows, caches the Research table, picks OptionID and then builds the rows and
    /// header, in that order.
    /// </summary>
    private void FillResourceGrid(tItemInfo titem)
    {
        // Does nothing before the grid has been bound by InitFields.
        if (!RequireListGrid) return;

        DestroyResList();

        //存储科技数值配置
        tableTech = ConfigMgr.Instance.getTable("Research");

        //把需要升级的里面的等级请求传给服务器
        OptionID = titem.tID;

        // When idle and below max level, a tech with curLv above 0 shows the next row: tID 1003 at
        // curLv 3 gives OptionID 1004, while curLv 0 keeps tID itself.
        if(titem.IsLoading == false && !titem.IsMaxLv)
            OptionID = titem.curLv == 0 ? OptionID : OptionID + 1;

        FillResList();

        UpdateHead(true);
    }

    /// <summary>
    /// Returns one bonus text per level of this tech, read from the attribute table through each
    /// level's "function_id" and the columns that its "city_building_info" entry defines.
    /// </summary>
    private List<string> GetTechDetails(tItemInfo item)
    {
        List<string> values = new List<string>();

        Dictionary<string, string> techs = new Dictionary<string, string>();
        Dictionary<string, Dictionary<string, string>> techTables =
            ConfigMgr.Instance.getTable("city_building_info");
        List<string> keys = new List<string>(techTables.Keys);
        string tag = "research_";

        string pos;
        int posID = 0;

        // The position comes from the city tech when there is one, otherwise from type, row and
        // column: type 2, row 3, column 4 gives 20304.
        if (item.CityTech != null)
        {
            posID = item.CityTech.PosNum;
        }
        else
        {
            posID = item.type * 10000 + item.rowNum * 100 + item.colNum;
        }

        int col = 1;

        // Finds the first "research_" key whose number between the tag and the next underscore
        // equals the position, so "research_20304_1" matches 20304; with no match techs stays
        // empty and reading "column" throws.
        for (int i = 0; i < keys.Count; ++i)
        {
            if (keys[i].Contains(tag))
            {
                pos = keys[i].Remove(0, tag.Length);
                pos = pos.Substring(0, pos.IndexOf('_'));
                if (posID == int.Parse(pos))
                {
                    techs = techTables[keys[i]];
                    break;
                }
            }
        }

        // A column count of zero or less returns an empty list, which UpdateHead shows as "--" on
        // both sides.
        col = int.Parse(techs["column"]);
        if (col > 0)
        {
            string data = string.Empty;
            string key = string.Empty;

            Dictionary<int, Dictionary<string, string>> list =
                new Dictionary<int, Dictionary<string, string>>();

            Dictionary<string, Dictionary<string, string>> documents =
                ConfigMgr.Instance.getTable("Research");
            var techKeys = new List<string>(documents.Keys);
            Dictionary<string, string> dataTable = null;

            string functionID = string.Empty;
            string attr;


            int i = 0;

            // Collects every Research row at this position keyed by level; a repeated level at the
            // same position makes Dictionary.Add throw.
            for (i = 0; i < techKeys.Count; ++i)
            {
                dataTable = documents[techKeys[i]];
                if (int.Parse(dataTable["position"]) == posID)
                {
                    list.Add(int.Parse(dataTable["level"]), dataTable);
                }
            }

            int lvIndex = 0;

            // A "maxreward" title starts at the last level, so only one level's values are listed.
            if (techs["title"].Contains("maxreward"))
            {
                lvIndex = list.Count - 1;
            }

            for (i = lvIndex; i < list.Count; ++i)
            {
                for (int j = 0; j < col; ++j)
                {
                    key = string.Empty;
                    // A column spec may carry a suffix after '#', which is appended to the
                    // attribute value; "func_" columns are skipped.
                    data = techs[string.Format("col_info_{0}", j + 1)];
                    if (data.Contains("#"))
                    {
                        key = data.Substring(data.IndexOf('#') + 1);
                        data = data.Substring(0, data.IndexOf('#'));
                    }
                    if (data.Contains("func_"))
                    {
                        continue;
                    }
                    // Levels are 1-based in the dictionary while i is 0-based, hence i + 1; a
                    // column name that exists as a key in that level row is skipped.
                    if (list[i + 1].ContainsKey(data))
                    {
                        continue;
                    }
                    functionID = list[i + 1]["function_id"];
                    attr = ConfigMgr.Instance.getValue(functionID, "value", "attribute_id");

                    // When both the attribute and the suffix are empty, "1" is added so the list
                    // still has an entry for that level.
                    if (string.IsNullOrEmpty(key) && string.IsNullOrEmpty(attr))
                        values.Add("1");
                    else
                        values.Add(string.Concat(attr, key));
                }
            }
        }

        return values;
    }

    //打开建筑

    #region KIND

    private void Btn_Guid_Close(string _param)
    {
        Btn_CloseUIPanel();
    }

    /// <summary>
    /// Closes the technology pages first; outside the city scene only a notice is shown, otherwise
    /// the city guides to the building with that ID.
    /// </summary>
    private void Btn_Guid_Building(string _id)
    {
       Btn_CloseAllUIPanel();

        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_39"));
            return;
        }

        CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(_id), "Find_Task_Building");
    }

    /// <summary>
    /// Searches every page of the technology list for the item whose tID as text equals _id and
    /// makes the first match PopItem.
    /// </summary>
    private void Btn_Guid_Tech(string _id)
    {
        foreach (var _iteam in UITechnology.PageItems.Values)
        {
            tItemInfo _runItemInfo = _iteam.FirstOrDefault(item => (item.Value.tID + string.Empty) == _id).Value;
            if (_runItemInfo != null)
            {
                PopItem = _runItemInfo;
                break;
            }
        }

        // Rebuilds even when nothing matched, which redraws the current PopItem.
        UpdateInfo();
    }

    private void Btn_Guid_Tools(string _id)
    {
        Btn_CloseUIPanel();
        ItemMgr.Instance.RechangeShopTableData();
        ItemMgr.Instance.DisposeShopData();
        UIMgr.Instance.OpenWithObj(EUIPage.UI_ItemMain, new Vctor2(OpenItemType.Shop, UIItemMain_ItemType.Func_Item));
    }
    
    /// <summary>
    /// Resource name whose list was opened from a row; Close_Resource_List checks it and clears it.
    /// </summary>
    private string _curRes;

    /// <summary>
    /// Records the resource before hiding this panel, so the close event of the resource list can
    /// bring the panel back with updated counts.
    /// </summary>
    private void Btn_Guid_Res(string _Name)
    {
        _curRes = _Name;
        UIMgr.Instance.Hide(EUIPage.UI_Technology_Details);
        UIMgr.Instance.OpenWithString(EUIPage.UI_ResourseList, _Name);
    }

    #endregion
    /// <summary>
    /// The gold argument from the event is not used; the label always shows the user's current gold
    /// with thousands separators.
    /// </summary>
    void ShowGold(int gold)
    {
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }
    void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
}
