/*
 * Lets the player rename the five alliance rank titles, hiding the alliance management page while
 * open and showing it again on Dispose. Each of the five tabs has a title label, an edit button,
 * an input and a confirm button. Edit switches one tab into input mode and disables the other edit
 * buttons, and confirm sends a rename request for that rank. The AllianceEditNameUI_RefreshRankTab
 * event then returns every tab to display mode with the updated names.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 描述：联盟管理--编辑联盟官职名称
/// </summary>
public class UIAllianceEditName : UIBase
{
    private readonly string UIAssetName = "AllianceEditNameUI";
    //官职名称最大字符数
    private const int WordNumLimit = 144;

	public override void Open(UIData uidata, object data = null)
    {
	    base.Open(uidata, data);

	    AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(AppEvent.AllianceEditNameUI_RefreshRankTab, RefreshRankTab);
    }

    protected override void fillContent()
    {
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(AppEvent.AllianceEditNameUI_RefreshRankTab, RefreshRankTab);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        Show_Hide_Page(true);
        Btn_Close = null;
        TabGrid = null;

        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(Btn_Close.onClick);
    }

    #region 组件定义
    /// <summary>
    /// 返回按钮
    /// </summary>
    private UIButton Btn_Close;
    private Transform TabGrid;
    #endregion

    #region 初始化
    private void InitFields()
    {
        Btn_Close = getElement<UIButton>("Top/BuildFin/Btn_Return");
        TabGrid = getChild("Mid");

        SetButtonClickEvent(Btn_Close, BtnEventReturn);

        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_4");

        // Indexed with i - 1 for tabs 1 to 5, so the array needs at least five names.
        String[] lbl_RankArr = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        UIButton _Btn = null;
        UIInput _input = null;
        UILabel _SelNum = null;
        for (int i = 1; i < 6; i++) {
            getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", i)).text = lbl_RankArr[i - 1];

            _Btn = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", i));
            // The tab number is passed as a string and parsed back in BtnEventEditName.
            SetButtonClickEvent(_Btn, BtnEventEditName, i.ToString());
            getElement<UILabel>(_Btn.transform, "Label").text = I18N.T("record_info_10");

            _input = getElement<UIInput>(TabGrid, string.Format("Tab_{0}/input/spr_Input", i));
            _SelNum = getElement<UILabel>(TabGrid, string.Format("Tab_{0}/input/lbl_SelNum", i));
            _SelNum.text = I18N.T("record_info_4");

            _Btn = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Confirm", i));
            getElement<UILabel>(_Btn.transform, "Label").text = I18N.T("prompt_info_44");
            // These delegates are bound by method name, so renaming BtnEventConfirm or
            // InputChangeEvent breaks them without a compile error. The parameters carry that
            // tab's own input and label.
            EventDelegate _events1 = new EventDelegate(this, "BtnEventConfirm");
            _events1.parameters[0] = new EventDelegate.Parameter(_input);
            _Btn.onClick.Add(_events1);

            EventDelegate _events2 = new EventDelegate(this, "InputChangeEvent");
            _events2.parameters[0] = new EventDelegate.Parameter(_input);
            _events2.parameters[1] = new EventDelegate.Parameter(_SelNum);
            _input.onChange.Add(_events2);
        }
    }
    #endregion 

    #region 事件处理
    /// <summary>
    /// 返回按钮事件
    /// </summary>
    private void BtnEventReturn()
    {
        Close();
    }

    /// <summary>
    /// Rank of the tab being edited, from 1 to 5; BtnEventConfirm sends it with the new name.
    /// </summary>
    private int CurSelRank;
    private string CurSelName;
    //选择编辑官职
    private void BtnEventEditName(String rank)
    {
        CurSelRank = int.Parse(rank);

        UIButton _Btn = null;
        for (int i = 1; i < 6; i++) {
            _Btn = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", i));
            // Only the chosen tab switches to input mode, prefilled with its current title. The
            // others keep their display but lose their edit button, so one title is edited at a
            // time.
            if (i == CurSelRank) {
                UILabel _rank = getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", i));
                UIInput _input = getElement<UIInput>(TabGrid, string.Format("Tab_{0}/input/spr_Input", i));
                _input.value = _rank.text;
                CurSelName = _rank.text;
                _input.transform.parent.gameObject.SetActive(true);
                _rank.gameObject.SetActive(false);
                _Btn.gameObject.SetActive(false);
                getChild(TabGrid, string.Format("Tab_{0}/btn_Confirm", i)).gameObject.SetActive(true);
            } else {
                SetButtonDisable(_Btn, null);
            }
        }
    }

    //点击编辑后的确认
    private void BtnEventConfirm(UIInput lblname)
    {
        String name = lblname.value;
        name = UIUsefulTool.FilterSensitiveWord(name);
        // After filtering, rejects a name made only of spaces, dots and underscores; for example,
        // "._ ." is refused but "A.B" passes.
        if (Regex.IsMatch(name, @"^[ \._]+$")) {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_62"));
            return;
        }
        // The tabs stay in input mode until the refresh event arrives.
        NetMgr.Instance.UINetAlliaceMsg.Change_RankName_Request(DataMgr.Instance.LeagueData.SelfLeagueID, CurSelRank, name);
    }

    /// <summary>
    /// One pair of fields serves all five inputs, and m_String_pre holds the last accepted text.
    /// </summary>
    String m_String_now;
    String m_String_pre;
    private void InputChangeEvent(UIInput _input, UILabel _lbl)
    {
        m_String_now = _input.value;
        // If the label has grown wider than WordNumLimit, the edit is undone by restoring the last
        // accepted text; otherwise the new text becomes the accepted one.
        if (_lbl.width > WordNumLimit) {
            _input.value = m_String_pre;
        } else {
            m_String_pre = m_String_now;
        }
    }

    /// <summary>
    /// Re-reads the names and resets every tab: title shown, input and confirm hidden, edit button
    /// enabled and visible.
    /// </summary>
    private void RefreshRankTab(CoreEvent<bool> e)
    {
        String[] lbl_RankArr = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        UIButton _Btn = null;
        for (int i = 1; i < 6; i++) {
            getElement<UILabel>(TabGrid, string.Format("Tab_{0}/lbl_rank", i)).text = lbl_RankArr[i - 1];
            getChild(TabGrid, string.Format("Tab_{0}/lbl_rank", i)).gameObject.SetActive(true);
            getChild(TabGrid, string.Format("Tab_{0}/input", i)).gameObject.SetActive(false);
            getChild(TabGrid, string.Format("Tab_{0}/btn_Confirm", i)).gameObject.SetActive(false);
            _Btn = getElement<UIButton>(TabGrid, string.Format("Tab_{0}/btn_Edit", i));
            SetButtonEnable(_Btn, null);
            _Btn.gameObject.SetActive(true);
        }
    }
    #endregion

    //UI_show-hide
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow) {
            UIMgr.Instance.Show(EUIPage.UI_AllianceManger);
        } else {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceManger);
        }
    }
}
