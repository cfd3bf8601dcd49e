/*
 * Shows a castle-grouped list of march queues, with a panel that details one march's army. Open
 * requests the "marchListUI" asset. fillContent caches widgets and clones one collapsible header
 * per castle, named by the castle GUID; afterFillContent then fills each header's ItemGrid with a
 * row per busy march bar. After that, events keep the list current: a time-queue change replaces a
 * bar's row, a removal event deletes a row, and a check event fills the detail panel. Headers are
 * looked up by GUID name and rows by march-id name, so these names must stay in step with the
 * data.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UImarchList : UIBase
{
    #region widget的变量存储到下边

    private Transform _marchItem;
    private Transform _parentItem;
    private UITable _parentGrid;

    /// <summary>
    /// Every row built by SetMarchItem is tracked here; HasMarchItem searches it by transform name
    /// and DeleteMarchItem disposes and removes entries from it.
    /// </summary>
    private readonly List<MarchItemBase> _items = new List<MarchItemBase>();

    private Transform _detailPanel;
    /// <summary>
    /// Template row for the army detail list; _lblName and _lblNum are its own labels, written just
    /// before each clone so the copy carries that entry's text.
    /// </summary>
    private Transform _detailItem;
    private UILabel _lblName;
    private UILabel _lblNum;
    private Transform _detailGrid;

    #endregion

    #region 系统函数

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "marchListUI");
    }

    /// <summary>
    /// removeEventListener must unregister these same three handlers with the same event types, or
    /// the closed screen would keep receiving march events.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EventEnum.OnMarchRemoveFromWait, OnDeleteMarchItem);
        EventMgr.Instance.AddEventListener<BaseBar>(EventEnum.OnMarchTimeQueueChange, OnAddMarchItem);
        EventMgr.Instance.AddEventListener<marchinfo>(EventEnum.MarchListItemCheck ,this.OnClickMarchItemCheck);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventEnum.OnMarchRemoveFromWait, OnDeleteMarchItem);
        EventMgr.Instance.RemoveEventListener<BaseBar>(EventEnum.OnMarchTimeQueueChange, OnAddMarchItem);
        EventMgr.Instance.RemoveEventListener<marchinfo>(EventEnum.MarchListItemCheck, this.OnClickMarchItemCheck);
    }

    /// <summary>
    /// The headers must exist before afterFillContent runs, because SetParentItem walks the
    /// children that InitParentItem adds under _parentGrid.
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        InitParentItem();
    }

    protected override void afterFillContent()
    {
        SetParentItem();
    }

    private void OnClickMarchItemCheck(CoreEvent<marchinfo> arg)
    {
        InitDetailInfo(arg.Data);
    }

    #endregion

    #region 界面初始化

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void InitPage()
    {
        // All paths below are relative to the loaded prefab; a renamed child makes FindChild
        // return null and the chained GetComponent call throws.
        _marchItem = getChild("ListBg/MarchItem");

        _parentItem = getChild("ListBg/Tab");

        _parentGrid = getElement<UITable>("ListBg/ItemPanel/Grid");

        _detailPanel = getChild("ArmyDetail");
        _detailItem = _detailPanel.transform.FindChild("InfoItem");
        _lblName = _detailItem.transform.FindChild("lbl_name").GetComponent<UILabel>();
        _lblNum = _detailItem.transform.FindChild("lbl_num").GetComponent<UILabel>();
        _detailGrid = _detailPanel.transform.FindChild("Panel/Info/Grid");
        _detailPanel.transform.FindChild("Panel/InfoTitle/lbl_num").GetComponent<UILabel>().text = I18N.T("mail_6_3");
        _detailPanel.transform.FindChild("Panel/InfoTitle/lbl_name").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_1");
        _detailPanel.transform.FindChild("Panel/temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_0");
        // Clicking the detail panel's background hides the panel again.
        SetButtonClickEvent(getElement<UIButton>(_detailPanel.transform,"bg"),CloseArmyDetPanel);

        
        var lblTip = getElement<UILabel>("ListBg/Tips/Label");
        lblTip.text = I18N.T("march_management_info");


        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), OnReturn);
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("march_management_1");
    }

    #endregion

    #region marchItem的初始化设置 需要根据marchitem的状态 启动界面的变换 比如出征 返回 等状态


    /// <summary>
    /// 初始化每个城市的队伍初始状态
    /// </summary>
    private void InitParentItem()
    {
        // With no castles, no headers are built and SetParentItem finds nothing to fill.
        if (DataMgr.Instance.GetCastleCount(0) > 0)
        {
            List<UserCastleInfo> cList = DataMgr.Instance.CastlesInfo;
            UIToggle itoggle = null;
            for (int i = 0; i < cList.Count; i++)
            {
                Transform itemT = _parentItem.InstantiateObj();
                // The GUID name is the key later parsed back with int.Parse and searched with
                // FindChild, so it must stay a plain integer string.
                itemT.name = cList[i].GUID.ToString();
                getElement<UILabel>(itemT, "lbl_cityName").text = string.Format("<{0}>", cList[i].Name);
                int mcount = DataMgr.Instance.GetTimeQueueCount(cList[i].GUID, TimeQueueType.March);
                // The label shows the castle's busy march count against its queue limit, both
                // passed into the localized format string.
                getElement<UILabel>(itemT, "lbl_troopNum").text = string.Format(I18N.T("march_management_2"), mcount, DataMgr.Instance.GetMarchQueueMaxNum(cList[i].GUID));
                //每个city的item绑定一个toggle事件
                itoggle = getElement<UIToggle>(itemT, "btn_fold");
                SetToggleValueChangeEvent(itoggle, BtnFoldEvent, itoggle.transform);
                // A per-iteration copy, so each header's background click flips its own toggle
                // rather than the one captured last.
                UIToggle BtnFolds = itoggle;
                UIEventListener.Get(getElement<Transform>(itemT, "bg")).onClick = () =>
                {
                    BtnFolds.value = !BtnFolds.value;
                };

                UIUsefulTool.SetGridChild(itemT, _parentGrid.transform);
                // The toggle is fetched again by its path under the grid after reparenting, so
                // every header starts folded.
                itoggle = getElement<UIToggle>(_parentGrid.transform, string.Format("{0}/btn_fold", cList[i].GUID));
                itoggle.value = false;
                _parentGrid.Reposition();
            }
        }

    }

    /// <summary>
    /// Fills the detail panel with one row per army entry of the checked march.
    /// </summary>
    private void InitDetailInfo(marchinfo info)
    {
        Log.I("build", "begin InitDetailInfo");
        if (_detailPanel == null)
        {
            Log.ETag("build", "DetailPanel is null");
            return;
        }
        // The panel is shown before the checks below, so an empty or null march still opens it,
        // just with no rows.
        _detailPanel.SetActive(true);
        if (_detailGrid == null)
        {
            Log.ETag("build", "DetailGrid is null");
            return;
        }
        if (_detailGrid.childCount > 0)
        {
            // Children are destroyed from the last index down so earlier indexes stay valid while
            // the list shrinks.
            for (int i = _detailGrid.childCount - 1; i >= 0; i--)
            {
                _detailGrid.GetChild(i).DestroyObj();
            }
        }
        if (info == null || info.Alist == null || info.Alist.Count == 0)
        {
            Log.ETag("build", "the info is null");
            return;
        }
        for (int i = 0; i < info.Alist.Count; i++)
        {
            // The template's labels are set first and then the template is cloned, so for two
            // entries the clones show entry 0 and entry 1, and the template keeps entry 1's text.
            _lblName.text = I18N.T(FGetTableValue.Get_Fght_Armstring(info.Alist[i].AID, "key_name"));
            _lblNum.text = info.Alist[i].ACount.ToString();
            Transform item = _detailItem.InstantiateObj();
            UIUsefulTool.SetGridChild(item, _detailGrid);
        }
        var grid = _detailGrid.GetComponent<UIGrid>();
        if (grid)
        {
            // Asks the grid to lay the new rows out again instead of repositioning immediately.
            grid.repositionNow = true;
        }
        Log.I("build", "end InitDetailInfo");
    }

    /// <summary>
    /// 折叠按钮的事件
    /// </summary>
    /// <param name="go"></param>
    private void BtnFoldEvent(Transform go)
    {
        UIToggle ft = go.GetComponent<UIToggle>();
        Transform parent = go.transform.parent;
        UITable table = parent.FindChild("ItemGrid").GetComponent<UITable>();
        if (ft.value)
        {
            // Expanded: the arrow turns -90 degrees and the row table is shown and laid out;
            // collapsed: the arrow resets and the table is hidden.
            go.transform.localRotation = Quaternion.Euler(0, 0, -90);
            table.gameObject.SetActive(true);
            table.Reposition();
        }
        else
        {
            go.transform.localRotation = Quaternion.Euler(0, 0, 0);
            table.gameObject.SetActive(false);
        }
        // A header's height changes either way, so the outer list is always relaid.
        _parentGrid.Reposition();
    }

    /// <summary>
    /// Fills each castle header with rows for that castle's busy march bars and expands the headers
    /// that received rows.
    /// </summary>
    private void SetParentItem()
    {
        Transform tr;

        for (int i = 0; i < _parentGrid.transform.childCount; i++)
        {
            tr = _parentGrid.transform.GetChild(i);
            UserCastleInfo cinfo = DataMgr.Instance.GetCastleInfoByGuid(int.Parse(tr.name));
            // Headers start hidden and are shown only when at least one row is added below; a
            // castle with no busy march stays hidden.
            tr.gameObject.SetActive(false);
            if (cinfo != null)
            {
                List<BaseBar> blist = DataMgr.Instance.AllBars.FindAll(b => b.CGuID == cinfo.GUID && b.Type == TimeQueueType.March && b.IsBusy);
                bool isNew = false;
                for (int j = 0; j < blist.Count; j++)
                {
                    if (tr.FindChild(blist[j].BarId.ToString()) != null)
                    {
                        continue;
                    }
                    BaseBar binfo = blist[j];
                    if (binfo == null)
                    {
                        continue;
                    }
                    if (!tr.gameObject.activeSelf)
                    {
                        tr.gameObject.SetActive(true);
                        isNew = true;
                    }
                    MarchItemBase item = SetMarchItem(binfo);
                    if (item != null)
                    {
                        UIUsefulTool.SetGridChild(item.Mar.marchItem, tr.FindChild("ItemGrid"));
                    }

                }
                // Only a header that this pass switched from hidden to shown is expanded through
                // its toggle.
                if (isNew)
                {
                    UIToggle itoggle = getElement<UIToggle>(_parentGrid.transform, string.Format("{0}/btn_fold", cinfo.GUID));
                    itoggle.value = true;
                }
                tr.FindChild("ItemGrid").GetComponent<UITable>().Reposition();
                _parentGrid.Reposition();
            }
            else
            {
                // No castle matches the header's GUID; the error is reported and the header stays
                // hidden.
                GalveniaSDK.ReportException("assets", "can not found castle " + tr.name, "UIMarchlist.SetParentItem");
            }
        }
        _parentGrid.Reposition();
    }

    /// <summary>
    /// Clones a row for one bar, wraps it through the factory and returns the wrapper; it returns
    /// null when the bar has no march info or the clone fails.
    /// </summary>
    private MarchItemBase SetMarchItem(BaseBar binfo)
    {
        marchinfo minfo = binfo.MarchBarInfo;
        if (minfo != null)
        {
            Transform item = _marchItem.InstantiateObj();
            if (item == null)
            {
                Log.ETag("march", "MarchItem ins fail");
                return null;
            }

            MarchItemBase ci = MarchItemFactory.CreateMarchItem(item, binfo) as MarchItemBase;
            if (ci != null)
            {
                ci.Init();
                _items.Add(ci);
            }

            Log.I("march", "SetMarchItem barid {0} type", binfo.BarId, minfo.MType);
            // The row is named by march id, which is the key HasMarchItem compares against.
            item.name = binfo.MarchBarInfo.marchID.ToString();
            item.GetComponent<UIWidget>().width = (int) Constants.Screen_Weight;
            return ci;
        }
        else
        {
            Log.ETag("march", "minfo is null");
        }
        return null;
    }



    /// <summary>
    /// Recomputes every header's busy/maximum count; each child of the grid must be named by a
    /// castle GUID, otherwise int.Parse throws.
    /// </summary>
    private void UpdateParentTitleNum()
    {
        Transform tf = _parentGrid.transform;
        int count = 0;
        for (int i = 0; i < tf.childCount; i++)
        {
            var item = tf.GetChild(i);
            var name = item.name;
            count = DataMgr.Instance.GetTimeQueueCount(int.Parse(name), TimeQueueType.March);

            UiExtend.SetText(getElement<UILabel>(tf.GetChild(i), "lbl_troopNum"), (UiLabelText)string.Format(I18N.T("march_management_2"), count, DataMgr.Instance.GetMarchQueueMaxNum(int.Parse(name))));
        }
    }

    /// <summary>
    /// 删除具体的marchitem
    /// </summary>
    /// <param name="marchId"></param>
    private void DeleteMarchItem(int marchId)
    {
        int index = HasMarchItem(marchId);
        if (index == -1)
        {
            Log.ETag("march", "can not found the march marchid {0}", marchId);
            return;
        }

        Log.DTag("march", "DeleteMarchItem and matchId is {0}", marchId);
        if (_items[index].Mar == null || _items[index].Mar.marchItem == null)
        {
            Log.ETag("march", "mitem is null or mitem.marchitem is null");
            return;
        }
        Transform parentT = _parentGrid.transform.FindChild(_items[index].Mar.marchBar.CGuID.ToString());
        if (!parentT)
        {
            Log.ETag("march", "can not found marchitem and cityid is {0}", _items[index].Mar.marchBar.CGuID);
            return;
        }
        Transform itemGrid = parentT.Find("ItemGrid");
        if (!itemGrid)
        {
            Log.ETag("march", "DeleteMarchItem can not found itemgrid");
            return;
        }
        // The row is disposed and untracked before the grid's child count is read, so an emptied
        // castle's header is hidden rather than relaid.
        _items[index].Dispose();
        _items.RemoveAt(index);
        if (itemGrid.childCount <= 0)
        {
            parentT.SetActive(false);
        }
        else
        {
            itemGrid.GetComponent<UITable>().Reposition();
        }
        _parentGrid.Reposition();
        //更新父item的数量
        UpdateParentTitleNum();

        //没有行军条目时直接关闭界面
        if (MarchItemBase.mItemList == null || MarchItemBase.mItemList.Count == 0)
        {
            OnReturn();
        }
    }

    #endregion

    #region 事件处理

    private void OnDeleteMarchItem(CoreEvent<int> e)
    {
        Log.ETag("citydress", "OnDeleteMarchItem marchID:{0}", e.Data);
        DeleteMarchItem(e.Data);
    }

    /// <summary>
    /// Returns the index of the tracked row whose transform name equals the id as text, e.g. 1024
    /// matches "1024", or -1 when none does.
    /// </summary>
    private int HasMarchItem(int marchId)
    {
        int index = _items.FindIndex((item) =>
        {
            if (item.transform == null)
            {
                Log.ETag("march", "item.transform is null");
                return false;
            }
            return item.transform.name == marchId.ToString();
        });
        return index;
    }
    #endregion

    #region


    /// <summary>
    /// 每加载一个新的执行的事件，本状态下就是增加一个新的行军时间
    /// </summary>
    /// <param name="binfo">行军时间条</param>
    private void AddMarchItem(BaseBar binfo)
    {
        //行军结果里面有对这个城市的行军时间那么在界面上添加一个条目显示倒计时
        Log.V("march", " begin AddMarchItem {0}", binfo);
        if (_parentGrid == null)
        {
            Log.ETag("march", "ParentGrid is null");
            return;
        }
        // The request block is closed in finally, so input is released even when building the row
        // throws; exceptions are logged and not rethrown.
        UIMgr.Instance.OpenReqBlock();
        try
        {
            // Any existing row for this march is removed first, so a changed bar replaces its row
            // instead of duplicating it; for a new march this only logs that nothing was found.
            DeleteMarchItem(binfo.MarchBarInfo.marchID);
            //更新 父条目 或创建父条目
            Transform parentT = _parentGrid.transform.FindChild(binfo.CGuID.ToString());//找到那个分割栏
            // If no header carries this castle's GUID, no row is added, but the layout and counts
            // below are still refreshed.
            if (parentT != null)
            {

                if (!parentT.gameObject.activeSelf)
                {
                    // A header that DeleteMarchItem hid because its rows ran out is shown again
                    // before the new row goes in.
                    parentT.gameObject.SetActive(true);
                }
                MarchItemBase item = SetMarchItem(binfo);
                if (item != null)
                {
                    UIUsefulTool.SetGridChild(item.Mar.marchItem, parentT.FindChild("ItemGrid"));                    
                }

                parentT.FindChild("ItemGrid").GetComponent<UITable>().Reposition();
            }

            //更新时间条状态
            _parentGrid.Reposition();

            //更新父item的数量
            UpdateParentTitleNum();
        }
        catch (Exception ex)
        {
            Log.ETag("fatal", "msg {0}", ex.Message + " " + ex.StackTrace);
        }
        finally
        {
            UIMgr.Instance.CloseReqBlock();
        }


        Log.V("march", " end AddMarchItem {0}", binfo);
    }

    private void OnAddMarchItem(CoreEvent<BaseBar> e)
    {
        AddMarchItem(e.Data);
    }

    #endregion

    #region close

    /// <summary>
    /// 关闭行军详情界面
    /// </summary>
    private void CloseArmyDetPanel()
    {
        // Only hides the panel; its rows stay until the next InitDetailInfo clears them.
        _detailPanel.SetActive(false);
    }

    private void OnReturn()
    {
        Close();
    }
    #endregion


}
