/*
 * Shows the prisoner list for the current castle. When the page opens, its layout asset is loaded
 * and fillContent binds the widgets. It then hides the upper panel through Reset and requests the
 * list from the server. RespPrisonList keeps the reply only for the current castle, sorts it and
 * hands it to InitList, which rebuilds the grid rows, each with a countdown timer and a release
 * button. Releasing a hero sends a request after a confirmation dialog, and the response removes
 * that hero from _prisons and either rebuilds the list or returns the page to its empty state.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIPrison : UIBase
{
	# region generate code
	private UIButton _btnReturn;
	private UILabel _lblTitle;
	private UIButton _btnHelp;
	
	private UILabel _lblTopTitle;
	private UILabel _lblBuff1;
	private UILabel _lblBuff2;
	
	private Transform _prefab;
	private UIGrid _grid;

	/// <summary>
	/// Returns without closing unless IsMax() is true; otherwise it goes through BtnEvent_Return so
	/// the space page is closed as well.
	/// </summary>
	public override void ClickReturnBack()
	{
		if (!IsMax())
		{
			return;
		}
		
		BtnEvent_Return();
	}
	
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "PrisonUI");
	}

	protected override void afterFillContent()
	{
	    GuideConstants.Start("2401", 92401);
	}

	protected override void fillContent()
	{
		base.fillContent();

		_btnReturn = getElement<UIButton>("Top/Btn_Return");
		SetButtonClickEvent(_btnReturn, BtnEvent_Return);

		_lblTitle = getElement<UILabel>("Top/TopBg/Label");
		_lblTitle.text = I18N.T("77");
		
		_lblTopTitle = getElement<UILabel>("Upper/Label");
		_lblBuff1 = getElement<UILabel>("Upper/Label_1");
		_lblBuff2 = getElement<UILabel>("Upper/Label_2");
		
		_grid = getElement<UIGrid>("DragPanel/Panel/Grid");
		
		_btnHelp = getElement<UIButton>("Upper/Btn_halp");
		SetButtonPressEvent(_btnHelp.gameObject, BtnEvent_Help);

		_prefab = getChild("Item");
		
		// Reset runs before the request so the upper panel stays hidden and the space page shows
		// until a non-empty list arrives.
		Reset();
		
		UIPrisonMsg.ReqPrisonList(RespPrisonList);
	}

	/// <summary>
	/// True while the space page opened by Reset has not been closed; InitList and BtnEvent_Return
	/// read it so that page is closed when rows appear or when the page is left.
	/// </summary>
	private bool hasEmpty;
	private void Reset()
	{
		getChild("Upper").gameObject.SetActive(false);
		DataMgr.Instance.whetherOpenSpacePage(0, "prison_3", false, -200);
		hasEmpty = true;
	}

	private void DestroyAll()
	{
        // Children are destroyed from the last index down, so removing one immediately does not
        // shift the indexes still to be visited.
        int count = _grid.transform.childCount;
        for (int i = count - 1; i >= 0; --i)
        {
            _grid.GetChild(i).DestroyImmediateObj();
        }
        _grid.Reposition();
	}

    /// <summary>
    /// 初始化列表
    /// </summary>
	private void InitList()
	{
		DestroyAll();
		// An empty or missing list leaves the grid empty and the space page up; only the scroll
		// view position is reset below.
		if (_prisons != null && _prisons.Count > 0)
	    {
	        if (hasEmpty)
	        {
	            DataMgr.Instance.CloseSpacePage();
	            hasEmpty = false;
                getChild("Upper").gameObject.SetActive(true);
	        }
			for (int i = 0; i < _prisons.Count; i++)
			{
				Transform tmp = _prefab.InstantiateObj();
			    if (!tmp) continue;
				tmp.SetGridChild(_grid.transform);
				InitInfo(tmp.transform, _prisons[i]);
			}
            _lblTopTitle.text = I18N.T("prison_4");
            // Buff texts come from the first prison building of the current castle: its
            // city_building row gives two format keys and two function keys, and each key_fun
            // value is looked up in city_building_func_c to fill its format.
            List<CityBuildInfo> buildInfoList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_prison);
		    Dictionary<string, string> buildInfo = ConfigMgr.Instance.getLine(buildInfoList[0].BuildID, "city_building");
            _lblBuff1.text = string.Format(I18N.T(buildInfo["key_upgrade_des1"]), ConfigMgr.Instance.getValue(buildInfo["function_id"], buildInfo["key_fun_1"], "city_building_func_c"));
            _lblBuff2.text = string.Format(I18N.T(buildInfo["key_upgrade_des2"]), ConfigMgr.Instance.getValue(buildInfo["function_id"], buildInfo["key_fun_2"], "city_building_func_c"));
			// NOTE: reup the grid
			_grid.Reposition();
	    }
		_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	private void InitInfo(Transform tmp, PrisoHeroInfo info)
	{
		getElement<UILabel>(tmp, "lbl_Name").text = string.Format(I18N.T("prison_16"), info.hero_name);
	    if (!string.IsNullOrEmpty(info.owner_tag))
	    {
	        getElement<UILabel>(tmp, "lbl_Name1").text = string.Format(I18N.T("prison_17"), "(" + info.owner_tag + ")" + info.owner_name);
	    }
	    else
	    {
	        getElement<UILabel> (tmp, "lbl_Name1").text = string.Format (I18N.T ("prison_17"), info.owner_name);
	    }
	    UILabel lbl = getElement<UILabel>(tmp, "ProgressBar/lbl_time");

	    UISlider slider = getElement<UISlider>(tmp, "ProgressBar");

        UISprite icon = getElement<UISprite>(tmp, "Icon");
        icon.spriteName = FGetTableValue.Get_Hero_Avatar_Info(info.hero_icon, "icon");

        UIButton btn = getElement<UIButton>(tmp, "Btn_See");
        SetButtonEnable(btn, I18N.T("prison_6"));
        UIEventListener.Get(btn.gameObject).onClickTransform = BtnRelease;
        // The hero id is stored as the button's name so BtnRelease can parse it back with
        // uint.Parse when the button is clicked.
        btn.name = info.hero_id.ToString();
	    // Each tick writes the remaining time and the fill ratio, e.g. left_time 300 with
	    // TotalTime 600 gives 0.5, then decrements left_time; once it is zero or less the callback
	    // returns false without decrementing.
	    TimerMgr.Instance.AddTimer(() =>
	                               {
									   lbl.text = I18N.T( "prison_7" ) + ":" + UIUsefulTool.FormatTimeStr(info.left_time);
									   slider.value = info.left_time * 1f / UIPrisonMsg.TotalTime;
                                       if (info.left_time <= 0) return false;
									   --info.left_time;
                                       return true;
	                               }, 0, 1);
	}

    private void BtnRelease(Transform go)
    {
        // The release request is built and sent only when the dialog callback reports 1; any other
        // result sends nothing.
        UIMgr.Instance.PopupDialog(ret =>
                                   {
                                       if (ret == 1)
                                       {
                                           c2s_release_hero_request req = new c2s_release_hero_request();
                                           req.castle_id = (uint) DataMgr.CCastleGuid;
                                           req.hero_id = uint.Parse(go.name);
                                           byte[] ret_b = Serialize.GetProtocolBuffer<c2s_release_hero_request>(req);

                                           NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_release_hero_request, ret_b, RespReleaseHero);
                                       }
                                   }, I18N.T("world_info_9"), I18N.T( "research_17" ), I18N.T("research_16"),I18N.T( "prison_20" ) );
    }
    private void RespReleaseHero(byte[] msg)
    {
        s2c_release_hero_response resp = Serialize.Gamelogic_Deserialize<s2c_release_hero_response>(msg);
        // A non-zero error code shows the server error and leaves the list and grid unchanged.
        if (resp.error_code != 0)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
            return;
        }
        // Responses for a castle other than the current one are ignored.
        if (DataMgr.CCastleGuid == resp.castle_id)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prison_22"), false);
            // The released hero is matched by hero_id; if it is not found, nothing is removed and
            // the list is still rebuilt or reset below.
            int index = _prisons.FindIndex(item => { return item.hero_id == resp.hero_id; });
            if (index > -1)
            {
                _prisons.RemoveAt(index);
            }
            // When no prisoners remain, Reset restores the empty state and reopens the space page,
            // then the rows are cleared.
            if (_prisons.Count == 0)
            {
                Reset();
                DestroyAll();
            }
            else
            {
                InitList();
            }
        }
    }

    /// <summary>
    /// 退出页面
    /// </summary>
	private void BtnEvent_Return()
	{
        // Closes the space page only if InitList has not already closed it.
        if (hasEmpty)
        {
            DataMgr.Instance.CloseSpacePage();
        }
	    Close();
	}

    /// <summary>
    /// 帮助按钮事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="pressed">是否长按</param>
	private void BtnEvent_Help(GameObject go, bool pressed)
	{
        UIMgr.Instance.ExplainTips(I18N.T("prison_18"), pressed, new Vector2(220, 400));
	}

    private void RespPrisonList(byte[] msg)
    {
        s2c_prison_hero_info_response resp = Serialize.Gamelogic_Deserialize<s2c_prison_hero_info_response>(msg);
        if (resp.castle_id == DataMgr.CCastleGuid)
        {
            _prisons = resp.hero_list;
            // Sorts ascending by left_time so the hero with the least time left comes first, e.g.
            // 30, 120, 600.
            _prisons.Sort((item1, item2) => item1.left_time.CompareTo(item2.left_time));
            InitList();
        }
    }

    # endregion

    /// <summary>
    /// Prisoner entries for the current castle from the last list response; release responses
    /// remove entries from it.
    /// </summary>
    List<PrisoHeroInfo> _prisons;
}
