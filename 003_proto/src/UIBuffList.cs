/*
 * Shows the current castle's buffs in one of two modes chosen by the open argument: 0 lists city
 * buff groups built from the buff_effect table, and 1 lists active magic buffs split into gain and
 * debuff sections. In city mode the view drills down through three levels tracked by
 * _curPanelIndex: the group list, then the group's sub-categories sliding in beside it, then a
 * panel of usable or buyable items for the chosen sub-category. Active buffs come from
 * DataMgr.CurCastleInfo.Buffinfos and are matched to config rows by effect id, and progress bars
 * are created later through the GameMgr queue. Events registered in addEventListener redraw the
 * rows. Three item ids pass a relic and server check before their default use or buy runs.
 */
using DG.Tweening;
using proto.new_message;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBuffList : UIBase
{
    /// <summary>
    /// Error id passed to PopupServerErrorDialog when the castle already holds a relic of level six
    /// or more.
    /// </summary>
    const int HasSixRelic = 2752;

    #region 属性声明
    private UILabel _goldLabel;
    private UILabel _lblMainTitle;
    private UIButton _btnReturn;
    private UIButton _btnRecord;
    private UILabel _lblRecord;

    private UITable _gridMain;
    private UITable _gridSecond;
    private Transform _itemPanel;
    private UIGrid _gridItem;
    private UISprite _itemPanBg;
    private UIPanel _itemPanPan;

    private Transform _itemCBuffView;
    private Transform _itemMBuffView;

    private Transform _itemSplit;

    /// <summary>
    /// Which level is showing: 1 is the group or magic list, 2 is the sub-category list, 3 is the
    /// item panel. BtnEvent_Return steps back one level from it, and OnUpdateBuffList uses it to
    /// decide on the empty page.
    /// </summary>
    private int _curPanelIndex = 1;
    /// <summary>
    /// Built once by InitBuffTable_City. It stays null in magic mode and when the table yields no
    /// grouped rows, which SetCityBuffCateItem treats as empty.
    /// </summary>
    List<UIBuffCategory> _buffCateList;
    /// <summary>
    /// Category whose sub-list is open, so a data refresh can redraw that sub-list.
    /// </summary>
    UIBuffCategory _curSelBuffCate;
    /// <summary>
    /// Sub-category whose item panel is open. OnGetMagicBuffList reopens the panel for it on
    /// refresh, and CloseItemPanel clears it.
    /// </summary>
    UIBuffInfo _curbuff;

    private UISprite _mainList;
    private UISprite _soundList;

    private Transform _gainMagic;
    private Transform _debuffMagic;

    /// <summary>
    /// Action to run after the server accepts the peace check. ReqCondition sets it, and it is
    /// cleared after it runs.
    /// </summary>
    Action _reqConditionCallback;

    /// <summary>
    /// Pixel step used by ReSetGridMain.
    /// </summary>
    int offSet = 64;

    /// <summary>
    /// One buff group: the buff_effect rows sharing a groupid, with display keys taken from the
    /// first row seen for that group.
    /// </summary>
    private class UIBuffCategory
    {
        public int cID;
        public string cNameKey;
        public string cExplKey;
        public string cIconKey;
        public string cQuality;

        /// <summary>
        /// Sub-categories of the group, one per distinct categoryid.
        /// </summary>
        public List<UIBuffInfo> bList;
        /// <summary>
        /// Cached row in _gridMain, created on first draw and reused afterwards.
        /// </summary>
        public Transform cObj;

        // 是否存在指定的效果id，如果有，则该分类应显示buff倒计时
        public bool ExistsEfId(int eId)
        {
            // Scans each sub-category's effect id list and stops at the first match, so cost grows
            // with the group's total number of effect ids.
            bool flag = false;
            for (int i = 0; i < bList.Count; i++)
            {
                if (bList[i].bEfID.Contains(eId))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }

    /// <summary>
    /// One sub-category inside a group: rows sharing a categoryid are merged, so each of their
    /// effect ids maps to this entry.
    /// </summary>
    private class UIBuffInfo
    {
        public string bNameKey;
        public string bIconKey;
        public string bExplKey;
        public string bFunType;
        public string bGroupid;
        public string cQuality;

        public List<int> bEfID;  //效果ID列表
        /// <summary>
        /// Cached row in _gridSecond, recreated whenever Unity reports it null.
        /// </summary>
        public Transform bObj;
    }
    #endregion


    public UIBuffList() { }

    #region 重写函数

    /// <summary>
    /// Ignored unless IsMax() is true. Otherwise it acts like the return button and steps back one
    /// level.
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
        // The asset arrives later through onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "BuffListUI");
    }
    #endregion

    protected override void addEventListener()
    {
        // Each subscription here is undone in removeEventListener with the same handler, so the
        // two lists must stay in step.
        EventMgr.Instance.AddEventListener<int>((int)GameMsg.OnGetMagicBuffList, OnGetMagicBuffList);
        EventMgr.Instance.AddEventListener<Buffinfo>((int)GameMsg.OnUpdateBuffInfo, OnUpdateMagicItem);

        EventSysteam.UpdateUserGold += this.ShowGold;
        EventSysteam.OnUpdateBuffList += OnUpdateBuffList;
    }



    protected override void fillContent()
    {
        // BtnCharge is inherited. It is hidden here and shown only while the item panel is open.
        BtnCharge = this.getElement<UIButton>("Top/Btn_Charge");
        _goldLabel = this.getElement<UILabel>(BtnCharge.transform, "Label");
        ShowGold(0);
        BtnCharge.gameObject.SetActive(false);


        _lblMainTitle = this.getElement<UILabel>("Top/TopBg/Label");
        _btnReturn = this.getElement<UIButton>("Top/Btn_Return");
        _btnRecord = this.getElement<UIButton>("Record/Btn");
        _lblRecord = this.getElement<UILabel>(_btnRecord.transform, "Lbl");
        _lblRecord.text = I18N.T("buff_5");
        _gridMain = this.getElement<UITable>("Mid/List/BuffPanel/Grid");
        _mainList = this.getElement<UISprite>("Mid/List");
        _soundList = this.getElement<UISprite>("Mid/Second");
        _gridSecond = this.getElement<UITable>("Mid/Second/BuffPanel/Grid");
        _itemPanel = getChild("UseItem");
        _gridItem = this.getElement<UIGrid>(_itemPanel, "ItemPanel/Grid");
        _itemPanBg = this.getElement<UISprite>(_itemPanel, "bg_Item");
        _itemPanPan = this.getElement<UIPanel>(_itemPanel, "ItemPanel");

        _gainMagic = this.getElement<Transform>("top_info");
        _debuffMagic = this.getElement<Transform>("top_info2");

        _itemCBuffView = getChild("View_City");
        _itemMBuffView = getChild("View_Magic");

        _itemSplit = getChild("SplitLine");

        this.getElement<UILabel>(_gainMagic, "Lbl_title").text = I18N.T("buff_1");
        this.getElement<UILabel>(_debuffMagic, "Lbl_title").text = I18N.T("buff_2");
        SetButtonClickEvent(_btnReturn, BtnEvent_Return);
        SetButtonClickEvent(_btnRecord, BtnEvent_Record);

        // 0 opens city buffs and 1 opens magic buffs. Any other value sets no title and sends no
        // request.
        int openIndex = GetArgData<int>();
        if (openIndex == 0)
        {
            _lblMainTitle.text = I18N.T("btn_city_24");
            // Categories are built before the request, so the group rows can be drawn when the
            // reply event arrives with data 0.
            InitBuffTable_City();

            // The spell record button is used only in magic mode.
            this.getElement<Transform>("Record").gameObject.SetActive(false);
            NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
        }
        else if (openIndex == 1)
        {
            _lblMainTitle.text = I18N.T("btn_city_25");
            NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 1);
        }
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>((int)GameMsg.OnGetMagicBuffList, OnGetMagicBuffList);
        EventMgr.Instance.RemoveEventListener<Buffinfo>((int)GameMsg.OnUpdateBuffInfo, OnUpdateMagicItem);

        EventSysteam.UpdateUserGold -= this.ShowGold;
        EventSysteam.OnUpdateBuffList -= OnUpdateBuffList;
    }


    /// <summary>
    /// The argument is not read. The label always shows the current UserData.Gold with group
    /// separators, so 1234567 becomes 1,234,567 in a culture that uses commas.
    /// </summary>
    void ShowGold(int gold)
    {
        _goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    /// <summary>
    /// For level 1 this always shows the empty-state page. For level 2 it shows the page only when
    /// no category is selected or the category has no sub-categories. Level 3 is left alone.
    /// </summary>
    void OnUpdateBuffList()
    {
        if (_curPanelIndex == 2)   //当打开城市buff 二级页面
        {
            if (_curSelBuffCate == null || _curSelBuffCate.bList.Count <= 0)
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150f);
            }
        }
        if (_curPanelIndex == 1)  //当打开魔法状态 二级页面
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150f);
        }
    }

    /// <summary>
    /// Groups buff_effect rows into _buffCateList. Rows with groupid 0 are skipped. Rows sharing a
    /// groupid form one UIBuffCategory, and inside it rows sharing a categoryid form one UIBuffInfo
    /// whose bEfID collects the row keys. For example, rows 101 and 102 in group 2 category a and
    /// row 103 in group 2 category b give one category cID 2 holding a with [101, 102] and b with
    /// [103]. Keys and groupids must parse as integers or int.Parse throws.
    /// </summary>
    void InitBuffTable_City()
    {
        Dictionary<string, Dictionary<string, string>> tData = ConfigMgr.Instance.getTable("buff_effect");
        if (tData == null)
        {
            return;
        }
        // Copying the keys gives an indexable list. Its order follows the dictionary's
        // enumeration, which sets the order of categories and sub-categories.
        List<string> keys = new List<string>(tData.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            Dictionary<string, string> bEData = tData[keys[i]];
            int bGid = int.Parse(bEData["groupid"]);
            if (bGid == 0)
            {
                continue;
            }
            if (_buffCateList == null)
            {
                _buffCateList = new List<UIBuffCategory>();
            }
            bool isExist = false;
            for (int x = 0; x < _buffCateList.Count; x++)
            {
                if (_buffCateList[x].cID == bGid)
                {
                    isExist = true;
                    bool existCates = false;
                    for (int y = 0; y < _buffCateList[x].bList.Count; y++)
                    {
                        if (_buffCateList[x].bList[y].bFunType == bEData["categoryid"])
                        {
                            existCates = true;
                            _buffCateList[x].bList[y].bEfID.Add(int.Parse(keys[i]));
                            break;
                        }
                    }
                    if (!existCates)
                    {
                        UIBuffInfo b1 = new UIBuffInfo()
                        {
                            bNameKey = bEData["categoryname"],
                            bExplKey = bEData["categorydescription"],
                            bIconKey = bEData["categoryicon"],
                            cQuality = bEData["color"],
                            bFunType = bEData["categoryid"],
                            bGroupid = bEData["groupid"],
                            bEfID = new List<int>() { int.Parse(keys[i]) }
                        };
                        _buffCateList[x].bList.Add(b1);
                    }
                    // The group was found, so the search stops here, and isExist keeps a duplicate
                    // category from being added below.
                    break;
                }
            }   // for
            if (!isExist)
            {
                // New group: its name, description, icon and color come from this first row only.
                // Later rows in the group add sub-categories but never change these values.
                UIBuffCategory cateItem = new UIBuffCategory()
                {
                    cID = int.Parse(bEData["groupid"]),
                    cNameKey = bEData["grouidname"],
                    cExplKey = bEData["grouiddescription"],
                    cQuality = bEData["color"],
                    cIconKey = bEData["grouidicon"],
                    bList = new List<UIBuffInfo>()
                };
                UIBuffInfo bitem = new UIBuffInfo()
                {
                    bNameKey = bEData["categoryname"],
                    bExplKey = bEData["categorydescription"],
                    bIconKey = bEData["categoryicon"],
                    bFunType = bEData["categoryid"],
                    cQuality = bEData["color"],
                    bGroupid = bEData["groupid"],
                    bEfID = new List<int>() { int.Parse(keys[i]) }
                };
                cateItem.bList.Add(bitem);
                _buffCateList.Add(cateItem);
            }
        }   // for
    }

    #region func
    /// <summary>
    /// Level 1 closes the window and its empty page. Level 2 slides the main list back, moves the
    /// sub-list out by its width and removes the sub-list rows. Level 3 stops the panel's progress
    /// bar before hiding the panel.
    /// </summary>
    void BtnEvent_Return()
    {
        switch (_curPanelIndex)
        {
            case 1:  // 正在界面1
                Close();
                DataMgr.Instance.CloseSpacePage();
                break;
            case 2:  // 正在界面2
                _mainList.transform.DOLocalMoveX(0, 0.2f);
                _soundList.transform.DOLocalMoveX(_soundList.localSize.x, 0.2f);
                _curSelBuffCate = null;
                _curPanelIndex = 1;
                _gridSecond.transform.RemoveAllChildImmediate(0);
                break;
            case 3:  // 正在界面3
                mProgressBar timeBar1 = this.getElement<mProgressBar>(_itemPanel, "TopTips/Top/ProgressBar");
                timeBar1.StopMoveBar();
                timeBar1.StopCalculateTime();
                CloseItemPanel();
                break;
            default:
                Log.E("error!");
                break;
        }
    }
    void BtnEvent_Record()
    {
        UIMgr.Instance.Open(EUIPage.UI_Spell_record);
    }

    /// <summary>
    /// Draws the sub-list first. It then places the second list one width to the right and tweens
    /// both lists left over 0.2 s, so the sub-list replaces the main list.
    /// </summary>
    void BtnEvent_BuffDetail(UIBuffCategory cate)
    {
        SetCitySubCateBuffItem(cate.bList);
        _soundList.transform.localPosition = new Vector3(_soundList.localSize.x, 0, 0);
        _mainList.transform.DOLocalMoveX(-_mainList.localSize.x, 0.2f);
        _soundList.transform.DOLocalMoveX(0, 0.2f);
        _curPanelIndex = 2;
        BtnCharge.gameObject.SetActive(false);
        _curSelBuffCate = cate;
    }

    /// <summary>
    /// Data 0 refreshes the city rows and, if a sub-list or item panel was open, redraws them for
    /// the stored selection. Data 1 rebuilds the magic list.
    /// </summary>
    void OnGetMagicBuffList(CoreEvent<int> type)
    {
        if (type.Data == 0)   // 获取城市buff
        {
            SetCityBuffCateItem();
            if (_curSelBuffCate != null)
            {
                SetCitySubCateBuffItem(_curSelBuffCate.bList);
                if (_curbuff != null)
                {
                    BtnEventGetItem(_curbuff, _curSelBuffCate.bList);
                }
                else
                {
                    Log.ETag("build", "Curbuff is null");
                }
            }
            else
            {
                Log.ETag("build", "CurSelBuffCate is null");
            }
        }
        else if (type.Data == 1)  // 获取魔法buff
        {
            SetMagicBuffItem();
        }
        else
        {
            Log.ETag("build", "OnSetCityBuffCateItem unkwon type {0}", type.Data);
        }
    }

    /// <summary>
    /// Reuses each category's cached row and only refreshes its progress bar. The bar is stopped
    /// and hidden, then shown for the first active buff id that belongs to the category.
    /// </summary>
    void SetCityBuffCateItem()
    {
        Dictionary<int, Buffinfo> buffs = DataMgr.CurCastleInfo.Buffinfos;

        List<int> bkeys = new List<int>(buffs.Keys);


        // Magic mode or an empty config leaves the list null, so the empty page is shown instead.
        if (_buffCateList == null)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150f);
            return;
        }

        for (int i = 0; i < _buffCateList.Count; i++)
        {
            Transform gameObj;
            if (_buffCateList[i].cObj == null)
            {
                gameObj = _itemCBuffView.InstantiateObj();

                this.getElement<UISprite>(gameObj.transform, "spr_Pic").spriteName = _buffCateList[i].cIconKey;
                this.getElement<UISprite>(gameObj.transform, "bg_Pic").spriteName = Utils.GetQ(_buffCateList[i].cQuality);
                this.getElement<UILabel>(gameObj.transform, "lbl_Name").text = I18N.T(_buffCateList[i].cNameKey);
                this.getElement<UILabel>(gameObj.transform, "lbl_Exp").text = I18N.T(_buffCateList[i].cExplKey);

                // Copied to a local so that each click handler captures its own category rather
                // than the loop index.
                UIBuffCategory buffInfo = _buffCateList[i];
                UIEventListener.Get(this.getElement<Transform>(gameObj.transform, "bg")).onClick = () =>
                {
                    BtnEvent_BuffDetail(buffInfo);
                };

                _buffCateList[i].cObj = gameObj;
                gameObj.SetGridChild(_gridMain.transform);
            }
            else
            {
                gameObj = _buffCateList[i].cObj;
            }
            mProgressBar buffBar = this.getElement<mProgressBar>(gameObj.transform, "ProgressBar");
            buffBar.StopMoveBar();
            buffBar.StopCalculateTime();

            buffBar.gameObject.SetActive(false);
            for (int j = 0; j < bkeys.Count; j++)
            {
                if (_buffCateList[i].ExistsEfId(bkeys[j]))
                {
                    Buffinfo binfo = buffs[bkeys[j]];

                    buffBar.gameObject.SetActive(true);
                    // Bar creation is deferred. The if (buffBar) test uses Unity's
                    // destroyed-object check, so a row removed before the queue runs is skipped.
                    GameMgr.Instance.Enqueue(() =>
                    {
                        if (buffBar)
                        {
                            buffBar.CreatEffectBar(TimeBarMode.Buff,
                            360,
                            binfo, false);
                        }
                    });
                    break;
                }
            }
        }
        // Asks the table to lay out its children again on its next update.
        _gridMain.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the magic list from scratch. Gain buffs (buff_Type 1) go under a header from
    /// _gainMagic, then buff_Type 0 or 2 go under a header from _debuffMagic. A header is added
    /// only with its section's first buff, so a section without buffs has no header, and other
    /// types are not shown.
    /// </summary>
    void SetMagicBuffItem()
    {
        _gridMain.transform.RemoveAllChildImmediate(0);

        Dictionary<int, Buffinfo> buffs = DataMgr.CurCastleInfo.Buffinfos;

        List<int> bkeys = new List<int>(buffs.Keys);
        if (bkeys.Count <= 0)
        {
            // The count passed here is always 0.
            DataMgr.Instance.whetherOpenSpacePage(bkeys.Count, "magic_info", false, -150f);
            return;
        }
        else
        {
            DataMgr.Instance.CloseSpacePage();
        }

        // Used as a flag: 0 until the section header has been added.
        int isAdd = 0;
        for (int i = 0; i < bkeys.Count; i++)
        {
            int bid = bkeys[i];
            if (buffs[bid].buff_Type == 1)
            {
                if (isAdd == 0)
                {
                    Transform newbgItem = _gainMagic.InstantiateObj();
                    newbgItem.SetGridChild(_gridMain.transform);
                    isAdd++;
                }
                Transform magicItem = SetMagicItem(buffs[bid]);
                magicItem.SetGridChild(_gridMain.transform);
            }
        }
        isAdd = 0;
        for (int i = 0; i < bkeys.Count; i++)
        {
            int bid = bkeys[i];
            if (buffs[bid].buff_Type == 0 || buffs[bid].buff_Type == 2)
            {
                if (isAdd == 0)
                {
                    Transform newbgItem = _debuffMagic.InstantiateObj();
                    newbgItem.SetGridChild(_gridMain.transform);
                    isAdd++;
                    // Pressing the header's tip button shows the buff_4 text next to it, offset 25
                    // left and 10 up in screen space. The press state passed on controls whether
                    // the tip shows or hides.
                    UIEventListener.Get(this.getElement<Transform>(newbgItem.transform, "Btn_Tips")).onPress = (go, state) =>
                    {
                        Vector2 workPos = UICamera.currentCamera.GetScreenPos(go.transform.position);
                        workPos.x -= 25;
                        workPos.y += 10;
                        UIMgr.Instance.ExplainTips(I18N.T("buff_4"), state, workPos, false);
                    };

                }
                Transform magicItem = SetMagicItem(buffs[bid]);
                magicItem.SetGridChild(_gridMain.transform);

            }
        }

        _gridMain.repositionNow = true;
    }

    /// <summary>
    /// Waits one physics step. It then raises the split line by offSet and every _gridMain child
    /// from lineIndex onward by twice that amount, so with offSet 64 those children move up 128.
    /// </summary>
    IEnumerator ReSetGridMain(int lineIndex)
    {
        yield return new WaitForFixedUpdate();

        Vector3 offPos = _itemSplit.localPosition;
        _itemSplit.localPosition = new Vector3(offPos.x, offPos.y + offSet, offPos.z);

        for (int i = lineIndex; i < _gridMain.transform.childCount; i++)
        {
            offPos = _gridMain.transform.GetChild(i).localPosition;
            _gridMain.transform.GetChild(i).localPosition = new Vector3(offPos.x, offPos.y + offSet * 2, offPos.z);
        }

    }



    /// <summary>
    /// Builds one magic buff row. The object is named by buff_id so that DeleteMgaicItem can find
    /// it, and the bar is created later through the queue.
    /// </summary>
    Transform SetMagicItem(Buffinfo buff)
    {
        // buff_id must be a key of buff_effect, or the indexer throws.
        Dictionary<string, Dictionary<string, string>> tData = ConfigMgr.Instance.getTable("buff_effect");
        Transform newItem = _itemMBuffView.InstantiateObj();
        newItem.name = buff.buff_id.ToString();
        newItem.Set_Magic_Buff_Icon(buff.buff_id);
        string nameKey = tData[buff.buff_id.ToString()]["categoryname"];
        this.getElement<UILabel>(newItem.transform, "lbl_Name").text = I18N.T(nameKey);
        string explKey = string.Empty;
        if (buff.buff_id != 10100)   // 神圣领域 buff_10100
        {
            // magic_exp rows are keyed by id * 1000 + level, so id 205 at level 3 reads row
            // 205003.
            string ch = ConfigMgr.Instance.getValue(buff.buff_id * 1000 + buff.buff_level, "change", "magic_exp");
            // The description template takes one argument, supplied by GetAttribute.
            explKey = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(buff.buff_id, "key_description")), GetAttribute(buff.buff_id, ch, buff.buff_level));
        }
        else
        {
            explKey = I18N.T(tData[buff.buff_id.ToString()]["description"]);
        }
        // NGUI markup: [000000] colors the text black and [-] ends the color.
        this.getElement<UILabel>(newItem.transform, "lbl_Exp").text = string.Format("[000000]{0}[-]", explKey);
        this.getElement<UILabel>(newItem.transform, "lbl_Peop").text = (buff.userName).ToString();
        UILabel posL = this.getElement<UILabel>(newItem.transform, "lbl_Pos");
        // Shows the coordinates underlined in blue. The same label's button sends Pos_K and Pos to
        // BtnEventGotoMap.
        posL.text = string.Format("[0a28b6][u]{0}[/u][-]", buff.Pos_K.FormatKXYPos(buff.Pos));
        this.SetButtonClickEvent(this.getElement<UIButton>(newItem.transform, "lbl_Pos"), BtnEventGotoMap, buff.Pos_K, buff.Pos);
        mProgressBar buffBar = this.getElement<mProgressBar>(newItem.transform, "ProgressBar");
        buffBar.gameObject.SetActive(true);
        GameMgr.Instance.Enqueue(() =>
        {
            if (buffBar)
            {
                buffBar.CreatEffectBar(TimeBarMode.Magic,
                 316,
                 buff, false);
            }
        });
        return newItem;
    }

    /// <summary>
    /// Draws one row per sub-category in _gridSecond, reusing cached rows, and shows a progress bar
    /// only on rows with an active buff. The active id is the first entry of bEfID found in
    /// Buffinfos. A value of 0 means none, so effect ids are assumed to be non-zero.
    /// </summary>
    void SetCitySubCateBuffItem(List<UIBuffInfo> bList)
    {
        Dictionary<int, Buffinfo> buffs = DataMgr.CurCastleInfo.Buffinfos;

        // Returns before clearing the grid, so rows from the earlier sub-list remain.
        if (bList == null || bList.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "magic_info", false, -150);
            return;
        }

        _gridSecond.transform.RemoveAllChildImmediate(0);
        for (int i = 0; i < bList.Count; i++)
        {
            Transform gameObj;
            if (bList[i].bObj == null)
            {
                gameObj = _itemCBuffView.InstantiateObj();

                this.getElement<UISprite>(gameObj.transform, "spr_Pic").spriteName = bList[i].bIconKey;
                this.getElement<UISprite>(gameObj.transform, "bg_Pic").spriteName = Utils.GetQ(bList[i].cQuality);
                this.getElement<UILabel>(gameObj.transform, "lbl_Name").text = I18N.T(bList[i].bNameKey);
                this.getElement<UILabel>(gameObj.transform, "lbl_Exp").text = I18N.T(bList[i].bExplKey);

                // Local copy so that each handler opens its own sub-category. bList is passed so
                // the panel can search the whole group.
                UIBuffInfo buffInfo = bList[i];
                UIEventListener.Get(this.getElement<Transform>(gameObj.transform, "bg")).onClick = () =>
                {
                    BtnEventGetItem(buffInfo, bList);
                };

                bList[i].bObj = gameObj;
                gameObj.SetGridChild(_gridSecond.transform);
            }
            else
            {
                gameObj = bList[i].bObj;
            }

            mProgressBar buffBar = this.getElement<mProgressBar>(gameObj.transform, "ProgressBar");

            int hasBuffId = 0;
            for (int j = 0; j < bList[i].bEfID.Count; j++)
            {
                if (buffs.ContainsKey(bList[i].bEfID[j]))
                {
                    hasBuffId = bList[i].bEfID[j];
                    break;
                }
            }
            if (hasBuffId == 0)
            {
                buffBar.gameObject.SetActive(false);
                continue;
            }

            buffBar.gameObject.SetActive(true);
            // hasBuffId is declared inside the loop, so each closure keeps its own id. The closure
            // looks the id up in buffs only when the queue runs.
            GameMgr.Instance.Enqueue(() => 
            {
                if (buffBar)
                {
                    buffBar.CreatEffectBar(TimeBarMode.Buff, 360, buffs[hasBuffId], false);
                }
            });
        }
        // Layout of the sub-list is deferred through the queue as well.
        GameMgr.Instance.Enqueue(() => _gridSecond.Reposition(), 3);

    }

    /// <summary>
    /// Opens the item panel for a sub-category. The active-buff search covers every sub-category in
    /// bList, not only the clicked one, and stops at the first id found in Buffinfos. When one is
    /// found, the top tip shows that buff's timer, name and description, and the item grid moves
    /// down to fit.
    /// </summary>
    void BtnEventGetItem(UIBuffInfo buff, List<UIBuffInfo> bList)
    {
        // Kept so that a data refresh can reopen this panel.
        _curbuff = buff;
        int hasBuffId = 0;
        Dictionary<int, Buffinfo> buffs = DataMgr.CurCastleInfo.Buffinfos;

        for (int i = 0, iMax = bList.Count; i < iMax; i++)
        {
            for (int j = 0, jMax = bList[i].bEfID.Count; j < jMax; j++)
            {
                if (buffs.ContainsKey(bList[i].bEfID[j]))
                {
                    hasBuffId = bList[i].bEfID[j];
                    break;
                }
            }
            if (hasBuffId > 0)
            {
                break;
            }
        }
        // With no active buff, the top tip is hidden, the background is stretched to 1030 and the
        // grid sits at 400. Otherwise the background shrinks to 930 and the grid sits at 255 under
        // the tip.
        if (hasBuffId == 0)
        {
            getChild(_itemPanel, "TopTips/Top").SetActive(false);
            _itemPanPan.SetAnchor(_itemPanel.gameObject, 0, 15, 0, -95);
            _itemPanBg.transform.localPosition = new Vector3(0, -40, 0);
            _itemPanBg.height = 1030;
            _gridItem.transform.localPosition = new Vector3(0, 400, 0);
        }
        else
        {
            getChild(_itemPanel, "TopTips/Top").SetActive(true);
            _itemPanPan.SetAnchor(_itemPanel.gameObject, 0, 15, 0, -110);
            _itemPanBg.transform.localPosition = new Vector3(0, -95, 0);
            _itemPanBg.height = 930;
            _gridItem.transform.localPosition = new Vector3(0, 255, 0);
            Buffinfo bInfo = buffs[hasBuffId];

            mProgressBar buffBar = this.getElement<mProgressBar>(_itemPanel, "TopTips/Top/ProgressBar");
            GameMgr.Instance.Enqueue(() =>
            {
                if (buffBar)
                {
                    buffBar.CreatEffectBar(TimeBarMode.Buff, 300, bInfo, true);
                }
            });

            var lblTitle = this.getElement<UILabel>(_itemPanel, "TopTips/Top/Lbl_name");
            lblTitle.text = I18N.T(FGetTableValue.Get_Buff_Effect_Str(bInfo.buff_id, "key_name"));
            var lblTitleInfo = this.getElement<UILabel>(_itemPanel, "TopTips/Top/Lbl_info");
            lblTitleInfo.text = string.Format(I18N.T("system_4"), I18N.T(FGetTableValue.Get_Buff_Effect_Str(bInfo.buff_id, "description")));
            _itemPanel.FindChild("TopTips/Top").Set_Magic_Buff_Icon(bInfo.buff_id);
        }
        _gridItem.transform.RemoveAllChildImmediate(0);
        // The buff_prompt tip is passed only when a buff is active; otherwise the tip is an empty
        // string.
        OpenItemPanel(buff.bFunType, hasBuffId <= 0 ? string.Empty : I18N.T("buff_prompt"), buff.bGroupid);
    }

    /// <summary>
    /// Only one callback is held, so a second call before the reply replaces it. The request block
    /// stays up until RespCondition closes it.
    /// </summary>
    void ReqCondition(Action callback)
    {
        _reqConditionCallback = callback;

        c2s_check_open_peace_request req = new c2s_check_open_peace_request()
        {
            city_id = (uint)DataMgr.CCastleGuid
        };
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_check_open_peace_request, req.GetProtocolBuffer(), RespCondition);
    }

    void RespCondition(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_check_open_peace_response resp = Serialize.Gamelogic_Deserialize<s2c_check_open_peace_response>(msg);

        // error_id 0 means the check passed: the stored action runs once and is dropped. Any other
        // id is shown as a server error.
        if (resp.error_id == 0)
        {
            if (_reqConditionCallback != null)
            {
                _reqConditionCallback();
                _reqConditionCallback = null;
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// Returns true when the castle with this id has any relic whose relic_attribute level is 6 or
    /// more. Returns false if the castle is not found or has no relic list.
    /// </summary>
    bool JudgeHasSixRelic(int cityid)
    {
        if (DataMgr.Instance.GetCastleInfoByGuid(cityid) is UserCastleInfo castle)
        {
            var relics = castle.RelicData.RelicInfos;
            if (relics != null)
            {
                int index = relics.FindIndex(relic =>
                {
                    int id = (int)relic.relic_id;
                    // The level is parsed from config for each relic, and a non-numeric value
                    // throws.
                    int level = int.Parse(ConfigMgr.Instance.getValue(id, "level", "relic_attribute"));
                    return level >= 6;
                });
                return index > -1;
            }
        }
        else
        {
            Log.ETag("peace", "ClickUseFunc castle is null");
        }
        return false;
    }

    /// <summary>
    /// For the three listed item ids, use goes through ReqCondition unless a level-six relic
    /// exists. In that case an error popup is shown and the item is not used. Every other item uses
    /// its default handler.
    /// </summary>
    void ClickUseFunc(UIItem item)
    {
        if (item.ItemID == 43001 || item.ItemID == 43002 || item.ItemID == 43003)
        {
            if (!JudgeHasSixRelic(DataMgr.CCastleGuid))
                ReqCondition(item.DefaultClickUseFunc);
            else
                PopHasSixRelic();
        }
        else
        {
            item.DefaultClickUseFunc();
        }
    }

    void PopHasSixRelic()
    {
        UIMgr.Instance.PopupServerErrorDialog(null, HasSixRelic);
    }

    /// <summary>
    /// Applies the same gate as ClickUseFunc to buying.
    /// </summary>
    void ClickBuyFunc(UIItem item)
    {
        if (item.ItemID == 43001 || item.ItemID == 43002 || item.ItemID == 43003)
        {
            if (!JudgeHasSixRelic(DataMgr.CCastleGuid))
                ReqCondition(item.DefaultClickBuyFunc);
            else
                PopHasSixRelic();
        }
        else
        {
            item.DefaultClickBuyFunc();
        }
    }

    /// <summary>
    /// Shows the item panel as level 3. For event_buff no items are listed, and the empty page
    /// appears unless the world boss state is Fighting with time left. Otherwise the items for
    /// funType are loaded into _gridItem with this class's use and buy handlers attached. If there
    /// are no items, group 6 shows btn_city_43 only when tips is empty, and other groups show
    /// btn_city_28.
    /// </summary>
    void OpenItemPanel(string funType,string tips,string group)
    {
        _itemPanel.SetActive(true);
        _curPanelIndex = 3;
        if (!VersionMgr.IsVerifyVersion)
            BtnCharge.gameObject.SetActive(true);
        if (funType != "event_buff")
        {
            List<UIItem> itemList = ItemMgr.Instance.GetItemObjList(funType, _gridItem, "{}", tips);
            if (itemList == null || itemList.Count <= 0)
            {
                if (group != "6")
                {
                    DataMgr.Instance.whetherOpenSpacePage(0, "btn_city_28", true, -110);
                }
                else
                {
                    if (string.IsNullOrEmpty(tips))
                        DataMgr.Instance.whetherOpenSpacePage(0, "btn_city_43", true, -110);
                }
            }
            else
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    itemList[i].ClickUseFunc = ClickUseFunc;
                    itemList[i].ClickBuyFunc = ClickBuyFunc;
                }
            }
        }
        else
        {
            if(TickMgr.Instance.WorldBossStateResponse == null || TickMgr.Instance.WorldBossStateResponse.state != (byte)EWorldBossState.Fighting || TickMgr.Instance.WorldBossStateResponse.left_time <= 0)
                DataMgr.Instance.whetherOpenSpacePage(0, "btn_city_42", true, -110);
        }
    }
    /// <summary>
    /// Returns to level 2 and leaves the sub-list as it was.
    /// </summary>
    void CloseItemPanel()
    {
        _curbuff = null;
        _itemPanel.SetActive(false);
        _curPanelIndex = 2;
        BtnCharge.gameObject.SetActive(false);
        DataMgr.Instance.CloseSpacePage();
    }

    /// <summary>
    /// Closes this window before moving the map to pos through kid.
    /// </summary>
    public void BtnEventGotoMap(int kid, Vctor2 pos)
    {
        Close();
        kid.Click_Btn_GotoTar(pos, true);
    }

    void OnUpdateMagicItem(CoreEvent<Buffinfo> buff)
    {
        UpdateMagicItem(buff.Data);
    }

    /// <summary>
    /// Ignored in city mode. A buff with time left replaces any row with the same id, and the new
    /// row goes at the end of _gridMain. A buff with no time left is only removed.
    /// </summary>
    void UpdateMagicItem(Buffinfo buff)
    {
        if (GetArgData<int>() == 0)
        {
            return;
        }

        if (buff.left_time > 0)
        {
            DeleteMgaicItem(buff.buff_id.ToString());
            Transform magicItem = SetMagicItem(buff);
            magicItem.SetGridChild(_gridMain.transform);
        }
        else
        {
            DeleteMgaicItem(buff.buff_id.ToString());
        }
        _gridMain.repositionNow = true;
    }
    void DeleteMgaicItem(string mId)
    {
        // Stops after the first name match, so destroying a child during the loop never skips
        // another child.
        for (int i = 0; i < _gridMain.transform.childCount; i++)
        {
            if (_gridMain.transform.GetChild(i).name == mId)
            {
                _gridMain.transform.GetChild(i).DestroyImmediateObj();
                break;
            }
        }
    }

    /// <summary>
    /// A change value other than "0" is used as it is. Otherwise value_1 of the same magic_exp row
    /// is parsed as an integer and passed through Convert_time; for example, change "0" for id 205
    /// at level 3 reads value_1 of row 205003.
    /// </summary>
    string GetAttribute(int _id, string change, int level)
    {
        if (change != "0")
        {
            return string.Format("{0}", change);
        }

        return int.Parse(ConfigMgr.Instance.getValue((_id * 1000) + level, "value_1", "magic_exp")).Convert_time();
    }
    #endregion
}
