/*
 * Shows a donation popup with two toggle tabs: a ranking list passed in as the open argument, and
 * a donation log fetched from the server. Open requests the popup asset. fillContent reads the
 * shown item id from the alliance data manager, localizes the headers, adds a UIWrapContent to
 * each tab's grid, wires the toggles and buttons, and builds tab 1. Choosing tab 2 sends a log
 * request keyed by the item's log type. The reply arrives as the Alli_Donate_List2 event, which
 * stores the list and builds tab 2. While the popup is up the donate statistic page is hidden, and
 * Return shows it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_pop_Donate : UIBase
{
    /// <summary>
    /// Item id taken from Donate_Show_Id; it picks the title text and the log type requested for
    /// tab 2.
    /// </summary>
    int _mId;
    Transform _mTab1;
    Transform _mItem1;
    UISprite _mSprIcon1;
    UILabel _mLblName1;
    UILabel _mLblNum1;
    UILabel _mLblDonate1;
    UIGrid _mGrid1;

    Transform _mTab2;
    Transform _mItem2;
    UILabel _mLblName2;
    UILabel _mLblNum2;
    UILabel _mLblTime2;
    UIGrid _mGrid2;

    UIWrapContent _mUiWrapTabOne;
    UIWrapContent _mUiWrapTabTwo;

    /// <summary>
    /// Lets the tab 2 log request go out once per visit; selecting tab 1 sets it back to true, so
    /// the next switch to tab 2 requests the log again.
    /// </summary>
    bool _mFirstOpen = true;
    /// <summary>
    /// Replaced by the open argument in fillContent; the log list below is replaced by each event
    /// reply.
    /// </summary>
    List<Alliance_Donate_Randking_info> _lisDonateRank = new List<Alliance_Donate_Randking_info>();
    List<Alliance_Donate_Log_info> _lisDonateLog = new List<Alliance_Donate_Log_info>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_pop_Donate");
    }

    protected override void addEventListener()
    {
        // Registered here and removed in removeEventListener with the same id and handler;
        // Init_Tab2 is the only place that fills the log list.
        EventMgr.Instance.AddEventListener<List<Alliance_Donate_Log_info>>(
            (int)EUIEventID.Alli_Donate_List2, Init_Tab2);
    }

    protected override void fillContent()
    {
        _mId = DataMgr.Instance.AlliaCasDataMgr.Donate_Show_Id;
        _lisDonateRank = GetArgData<List<Alliance_Donate_Randking_info>>();
        
        // Hides the statistic page underneath; Btn_ClosePanel shows it again, while Btn_CloseAll
        // closes it.
        Show_Hide_Page(false);

        //top
        getChild("Top/TopBg/Label").GetComponent<UILabel>().text =
            I18N.T(FGetTableValue.Get_item_bag_Str(_mId, "key_name"));
        //tog
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_add_up").text = I18N.T("union_23");
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_add_up").text = I18N.T("union_23");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_log").text = I18N.T("union_24");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite2/Lbl_log").text = I18N.T("union_24");

        _mTab1 = getChild("Tab_1");
        _mTab1.FindChild("info/Lbl_ranking").GetComponent<UILabel>().text = I18N.T("union_28");
        _mTab1.FindChild("info/Lbl_name").GetComponent<UILabel>().text = I18N.T("union_29");
        _mTab1.FindChild("info/Lbl_num").GetComponent<UILabel>().text = I18N.T("union_30");
        _mItem1 = _mTab1.FindChild("Item_ranking");
        _mGrid1 = _mTab1.FindChild("Darg_panel/Panel/Grid").GetComponent<UIGrid>();
        _mUiWrapTabOne = _mGrid1.gameObject.AddComponent<UIWrapContent>();



        _mTab2 = getChild("Tab_2");
        _mTab2.FindChild("info/Lbl_name").GetComponent<UILabel>().text = I18N.T("union_25");
        _mTab2.FindChild("info/Lbl_num").GetComponent<UILabel>().text = I18N.T("union_26");
        _mTab2.FindChild("info/Lbl_time").GetComponent<UILabel>().text = I18N.T("union_27");
        _mItem2 = _mTab2.FindChild("Item_ranking");
        _mGrid2 = _mTab2.FindChild("Darg_panel/Panel/Grid").GetComponent<UIGrid>();
        _mUiWrapTabTwo = _mGrid2.gameObject.AddComponent<UIWrapContent>();

        // Tab 2's handler gets the toggle's Transform and reads the UIToggle from it, while tab
        // 1's handler gets the UIToggle itself.
        SetToggleValueChangeEvent<Transform>(getElement<UIToggle>("Top_Group/Btn_all/Btn_2"), TogChangeEvent2, getChild("Top_Group/Btn_all/Btn_2"));
        SetToggleValueChangeEvent<UIToggle>(getElement<UIToggle>("Top_Group/Btn_all/Btn_1"), TogChangeEvent1, getElement<UIToggle>("Top_Group/Btn_all/Btn_1"));

        //button
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Close"), Btn_CloseAll);

        // Tab 1 is built at once because its data came with the open argument; tab 2 waits for the
        // server reply.
        Init_Tab_1();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<Alliance_Donate_Log_info>>(
            (int)EUIEventID.Alli_Donate_List2, Init_Tab2);
    }

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    void Init_Tab_1()
    {
        // Clears any empty-list placeholder left from the other tab before rebuilding.
        DataMgr.Instance.CloseSpacePage();
        if (_mGrid1 == null)
        {
            Log.ETag("ui","_mGrid1 is null");
            return;
        }

        // Old rows are removed first, so switching tabs back and forth does not stack duplicate
        // rows.
        _mGrid1.transform.RemoveAllChildImmediate();

        // At most 13 rows are created: 5 entries give 5 rows, and 40 entries give 13, with the
        // wrap content refilling those rows for the rest.
        int maxCount = _lisDonateRank.Count <= 13 ? _lisDonateRank.Count : 13;
        DataMgr.Instance.CloseSpacePage();
        if (maxCount ==0)
        {
            // An empty list shows the placeholder and returns before the wrap content is set up.
            DataMgr.Instance.whetherOpenSpacePage(0, "union_201", true, -170);
            return;
        }

        for (int i = 0; i < maxCount; i++)
        {
            Transform item = _mItem1.InstantiateObj();
            Init_Item1(item.transform, _lisDonateRank[i], i);
            UIUsefulTool.SetGridChild(item, _mGrid1.transform, true);
        }
        _mGrid1.Reposition();
        

        // Refills a recycled row from the rank entry at the given index, so the rank number shown
        // follows that index.
        _mUiWrapTabOne.onInitializeItem = ((go, index, realIndex) => {
            Init_Item1(go.transform, _lisDonateRank[index], index);
        });
        _mUiWrapTabOne.ReStart();
        _mUiWrapTabOne.itemSize = 11;
        _mUiWrapTabOne.cellHeight = _mGrid1.cellHeight;
        // The full list count, not the 13 built rows, so the range covers every entry.
        _mUiWrapTabOne.maxIndex = _lisDonateRank.Count;
    }

    void Init_Tab_2()
    {
        DataMgr.Instance.CloseSpacePage();
        if (_mGrid2 == null)
        {
            return;
        }

        _mGrid2.transform.RemoveAllChildImmediate();

        // Same empty-list placeholder as tab 1, checked before any row is built.
        if (_lisDonateLog.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "union_201", true, -170);
            return;
        }

        int maxCount = _lisDonateLog.Count <= 13 ? _lisDonateLog.Count : 13;
        for (int i = 0; i < maxCount; i++)
        {
            Transform item = _mItem2.InstantiateObj();
            // Rows are named by position, 0 up to 12.
            item.name = i.ToString();
            Init_Item2(item.transform, _lisDonateLog[i]);
            UIUsefulTool.SetGridChild(item, _mGrid2.transform, true);
        }
        _mGrid2.Reposition();

        _mUiWrapTabTwo.onInitializeItem = ((go, index, realIndex) => {
            Init_Item2(go.transform, _lisDonateLog[index]);
        });
        _mUiWrapTabTwo.ReStart();
        _mUiWrapTabTwo.itemSize = 11;
        _mUiWrapTabTwo.cellHeight = _mGrid2.cellHeight;
        _mUiWrapTabTwo.maxIndex = _lisDonateLog.Count;
    }

    void Init_Item1(Transform item, Alliance_Donate_Randking_info info, int num)
    {
        // These fields are overwritten on every call, so they only point at the most recently
        // filled row.
        _mSprIcon1 = item.transform.FindChild("Icon").GetComponent<UISprite>();
        _mLblName1 = item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        _mLblNum1 = item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        _mLblDonate1 = item.transform.FindChild("Lbl_donation").GetComponent<UILabel>();

        // The top three positions use a medal sprite: num 0 gives Ranking1 and num 2 gives
        // Ranking3, while num 5 hides the sprite and shows the label 6.
        if (num < 3)
        {
            _mSprIcon1.gameObject.SetActive(true);
            _mLblNum1.gameObject.SetActive(false);
            _mSprIcon1.spriteName = string.Format("Ranking{0}", num + 1);
        }
        else
        {
            _mSprIcon1.gameObject.SetActive(false);
            _mLblNum1.gameObject.SetActive(true);
            _mLblNum1.text = (num + 1).ToString();

        }
        _mLblName1.text = info._Name;
        // N0 groups thousands with no decimals, e.g. 1234567 becomes 1,234,567 under an English
        // culture.
        _mLblDonate1.text = info._Num.ToString("N0");
    }

    //给左边的rank排名重新赋值
    private void Init_Tab_1_Left()
    {
        if (_lisDonateRank.Count <= 10)
        {
            Log.ETag("ui","_lisDonateRank count less than 10 count {0}", _lisDonateRank.Count);
            return;
        }

        _mGrid1.Reposition();
        _mUiWrapTabOne.onInitializeItem = ((go, index, realIndex) => {
            Init_Item2(go.transform, _lisDonateLog[index]);
        });
        _mUiWrapTabOne.ReStart();
        _mUiWrapTabOne.itemSize = 11;
        _mUiWrapTabOne.cellHeight = _mGrid1.cellHeight;
        _mUiWrapTabOne.maxIndex = _lisDonateRank.Count;
    }

    void Init_Item2(Transform item, Alliance_Donate_Log_info info)
    {
        _mLblName2 = item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        _mLblNum2 = item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        _mLblTime2 = item.transform.FindChild("Lbl_time").GetComponent<UILabel>();

        _mLblNum2.text = info._Num.ToString("N0");
        _mLblName2.text = info._Name;
        // The time value is turned into a string, converted by DateTimeUtil.GetServerTime, and
        // shown as month/day and 24-hour time.
        _mLblTime2.text = DateTimeUtil.GetServerTime(info._Time.ToString()).ToString("MM/dd HH:mm:ss");
    }

    //请求捐助列表返回
    void Init_Tab2(CoreEvent<List<Alliance_Donate_Log_info>> e)
    {
        // The reply replaces the whole log list before tab 2 is rebuilt from it.
        _lisDonateLog = e.Data;
        Init_Tab_2();
    }

    void TogChangeEvent2(Transform go)
    {
        // Acts only when the toggle turns on and the flag is still set; turning it off, or
        // selecting it again before tab 1 resets the flag, does nothing.
        if (go.GetComponent<UIToggle>().value && _mFirstOpen)
        {
            _mFirstOpen = false;
            Log_Type ty = DataMgr.Instance.AlliaCasDataMgr.Get_Log_Type_By_Id(_mId);
            _mTab1.gameObject.SetActive(false);
            _mTab2.gameObject.SetActive(true);
            // The reply comes back through the Alli_Donate_List2 event handled by Init_Tab2.
            NetMgr.Instance.NetMsgAllianceCastle.Donate_Log_List_Request(ty);
        }
    }

    void TogChangeEvent1(UIToggle go)
    {
        // The handler also fires when the toggle turns off; only the on state switches tabs and
        // rebuilds.
        if (go.value)
        {
            _mFirstOpen = true;
            _mTab1.gameObject.SetActive(true);
            _mTab2.gameObject.SetActive(false);
            Init_Tab_1();
        }
    }

    public void Btn_ClosePanel()
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
        // The statistic page hidden in fillContent is shown again after this popup closes.
        Show_Hide_Page(true);
    }

    public void Btn_CloseAll()
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
        // Unlike Return, this closes the statistic page as well instead of showing it.
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Donate_Statistic);
    }

    void Show_Hide_Page(bool isShow)
    {
        if (isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Statistic);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Statistic);
        }
    }
}
