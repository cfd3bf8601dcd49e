/*
 * Lists the alliance war records passed in as the open argument, one row per battle, and lets a
 * row jump to that battle's map position. InitFields localizes the headers, adds a UIWrapContent
 * to the grid and calls Init_Panel. Init_Panel builds at most 13 rows and hands them to the wrap
 * content, which rebinds them through OnInitItem. OnInitItem fills a row from one record and picks
 * win or lose art by whether the user's league tag matches the winning side. The alliance war page
 * is hidden while this one is open and shown again in Dispose.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_WarRecord : UIBase
{
    #region 成员变量
    UIGrid _mGrid;
    private Transform _mItem;
    /// <summary>
    /// These fields are reassigned on every OnInitItem call. They hold the widgets of the last row
    /// bound, not of any fixed row.
    /// </summary>
    private UISprite _mBg;
    private UISprite _mIcon;
    private UILabel _mLblAttackTag;
    private UILabel _mLblAttackName;
    private UILabel _mLblDefenceTag;
    private UILabel _mLblDefenceName;
    private UILabel _mTime;
    UIWrapContent _mUiWrapTab;
    UIButton _btnClose;

    List<War_Record_Info> _mInfo = new List<War_Record_Info>();
    #endregion

    #region 继承

    public UIAlliance_WarRecord()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_WarRecordUI");
    }

    protected override void fillContent()
    {
        _mInfo = this.GetArgData<List<War_Record_Info>>();
        InitFields();
    }

    protected override void afterFillContent()
    {
        Show_Hide_Page(false);
    }

    public override void Dispose()
    {
        Show_Hide_Page(true);
        _mInfo = null;
        _mItem = null;
        _mBg = null;
        _mIcon = null;
        _mLblAttackTag = null;
        _mLblAttackName = null;
        _mLblDefenceTag = null;
        _mLblDefenceName = null;
        _mTime = null;
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_btnClose.onClick);
    }

    void InitFields()
    {
        getElement<UILabel>("Top/TopBg/Lbl_title").text = I18N.T("union_battle_33");
        _btnClose = getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(_btnClose, Btn_ClosePanel);

        Transform trans = getChild("Top_info/Title");
        getElement<UILabel>(trans, "lbl_Type/Lbl_title").text = I18N.T("union_battle_34");
        getElement<UILabel>(trans, "lbl_Attack/Lbl_title").text = I18N.T("union_battle_35");
        getElement<UILabel>(trans, "lbl_Defence/Lbl_title").text = I18N.T("union_battle_36");
        getElement<UILabel>(trans, "lbl_Time/Lbl_title").text = I18N.T("union_battle_37");

        _mGrid = getElement<UIGrid>("Drag_Panel/Panel/Gird");
        // The wrap content is added at runtime on the grid object; Init_Panel configures it after
        // the first rows exist.
        _mUiWrapTab = _mGrid.gameObject.AddComponent<UIWrapContent>();
        _mItem = getChild("Item");
        Init_Panel();
    }

    private void OnInitItem(Transform item, War_Record_Info warRecord)
    {
        _mBg = getElement<UISprite>(item, "BG");
        _mIcon = getElement<UISprite>(item, "lbl_Type/Icon");
        _mLblAttackTag = getElement<UILabel>(item, "lbl_Attack/Lbl_title");
        _mLblAttackName = getElement<UILabel>(item, "lbl_Attack/Lbl_name");
        _mLblDefenceTag = getElement<UILabel>(item, "lbl_Defence/Lbl_title");
        _mLblDefenceName = getElement<UILabel>(item, "lbl_Defence/Lbl_name");
        _mTime = getElement<UILabel>(item, "lbl_Time/Lbl_title");
        string war_type = string.Empty;
        // Types 0–3 use the Personal icon set and types 4–7 use Assembled. The icon name is that
        // prefix plus _Win or _Lose.
        switch (warRecord.war_type)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                war_type = "Personal";
                break;
            case 4:
            case 5:
            case 6:
            case 7:
                war_type = "Assembled";
                break;
        }

        // A tag, when present, prefixes the name in brackets: tag T and name N give (T)N.
        if (string.IsNullOrEmpty(warRecord.attack_tag))
        {
            _mLblAttackName.text = warRecord.attacker;
        }
        else
        {
            _mLblAttackName.text =string.Format("({0}){1}", warRecord.attack_tag,warRecord.attacker);
        }
        if (string.IsNullOrEmpty(warRecord.defend_tag))
        {
            _mLblDefenceName.text = warRecord.defender;
        }
        else {
            _mLblDefenceName.text = string.Format("({0}){1}", warRecord.defend_tag, warRecord.defender);
        }
        // When war_result is 1, the attacker gets the union_battle_38 label; for any other value,
        // the defender gets it. Win art is used when the user's league tag equals the tag of the
        // side holding that label.
        if (warRecord.war_result == 1)
        {
            _mLblAttackTag.text = I18N.T("union_battle_38");
            _mLblDefenceTag.text = I18N.T("union_battle_39");
            if (warRecord.attack_tag == DataMgr.Instance.UserData.LeagueTag)
            {
                _mBg.spriteName = "Back_JianZhu_JianZhuXiangQing";
                _mIcon.spriteName = string.Format("{0}_{1}", war_type, "Win");
            }
            else
            {
                _mBg.spriteName = "Back_Zhanbao_Di01";
                _mIcon.spriteName = string.Format("{0}_{1}", war_type, "Lose");
            }
        }
        else
        {
            _mLblAttackTag.text = I18N.T("union_battle_39");
            _mLblDefenceTag.text = I18N.T("union_battle_38");
            if (warRecord.defend_tag == DataMgr.Instance.UserData.LeagueTag)
            {
                _mBg.spriteName = "Back_JianZhu_JianZhuXiangQing";
                _mIcon.spriteName = string.Format("{0}_{1}", war_type, "Win");
            }
            else
            {
                _mBg.spriteName = "Back_Zhanbao_Di01";
                _mIcon.spriteName = string.Format("{0}_{1}", war_type, "Lose");
            }
        }
        // The age is taken in whole seconds from server time, then floored to minutes, hours and
        // days. For example, 90000 s gives 25 hours and 1 day, shown as 1 with the union_battle_11
        // text. 7200 s shows 2 with union_battle_15. Any age of 30 days or more shows 30.
        int diffSecond = (int)((long)DateTimeUtil.ServerTime - warRecord.war_time);
        int diffMinute = diffSecond / 60;
        int diffHours = diffMinute / 60;
        int diffDays = diffHours / 24;
        if (diffDays >= 30)
        {
            _mTime.text = string.Format("{0}{1}", 30, I18N.T("union_battle_11"));
        }
        else if (diffDays > 0)
        {
            _mTime.text = string.Format("{0}{1}", diffDays, I18N.T("union_battle_11"));
        }
        else
        {
            _mTime.text = string.Format("{0}{1}", diffHours, I18N.T("union_battle_15"));
        }

        UIButton _btnGoto = getElement<UIButton>(item, "BG");
        // Rows are rebound as the list scrolls, so the old handler is cleared first. Otherwise
        // each rebind would add another jump target to the same button.
        _btnGoto.onClick.Clear();
        SetButtonClickEvent(_btnGoto, BtnEventGotoMap, warRecord.K, warRecord.Vec);
    }

    private void Init_Panel()
    {
        // At most 13 row objects are created; the wrap content reuses them for the remaining
        // records.
        int endNum = Mathf.Min(_mInfo.Count, 13);
        for (int i = 0; i < endNum; i++)
        {
            Transform item_obj = _mItem.InstantiateObj();
            if (item_obj != null)
            {
                item_obj.name = i.ToString();
                OnInitItem(item_obj.transform, _mInfo[i]);
                UIUsefulTool.SetGridChild(item_obj, _mGrid.transform, true);
            }
        }
        _mGrid.Reposition();

        // The record is picked by index, not realIndex.
        _mUiWrapTab.onInitializeItem = (GameObject go, int index, int realIndex) =>
        {
            OnInitItem(go.transform, _mInfo[index]);
        };
		_mUiWrapTab.ReStart();
		_mUiWrapTab.itemSize = 11;
        // Taking the grid's cell height keeps the spacing from the wrap content equal to the
        // spacing from Reposition.
        _mUiWrapTab.cellHeight = this._mGrid.cellHeight;
        _mUiWrapTab.maxIndex = _mInfo.Count;
    }
    #endregion

    #region 界面事件
    public void BtnEventGotoMap(int kid, Vctor2 pos)
    {
        //跳转到指定位置
        Close();
        // Both this list and the alliance war page are closed before the jump to kid and pos.
        UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
        UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(kid, pos,true);

    }
    public void Btn_ClosePanel()
    {
        Close();
    }
    void Show_Hide_Page(bool isShow)
    {
        if (isShow)
            UIMgr.Instance.Show(EUIPage.UI_Alliance_war, null);
        else
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_war);
    }
    #endregion
}
