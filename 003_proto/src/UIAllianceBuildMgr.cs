/*
 * Shows a panel of alliance buildings, one row per id in _mIds, and a popup for upgrading one of
 * them. Open loads the UI asset. fillContent reads the labels, prepares the popup, clones the
 * template row into the grid for each building, then fills in the resource figures. A row's
 * upgrade button hands the row back through ClickUpgrade, and the popup opens for that row's index
 * and level. Confirming sends the upgrade request for the building id at that index. A
 * building-update event refreshes the matching row, and changes to league data refresh every row
 * and redraw the popup if it is open.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIAllianceBuildMgr : UIBase
{
    /// <summary>
    /// Popup background heights: the shorter one is used when the contract cost is zero and the
    /// contract line is hidden, the taller one when that line is shown.
    /// </summary>
    private const int BgHeightNormal = 366;
    private const int BgHeightHaveContract = 427;

    /// <summary>
    /// Parallel to _mTables, and the position is the row index that rows keep as NeedNum. Index 2,
    /// for example, pairs id 4 with "union_build_barracks". AllianceBuildItem holds its own copy of
    /// the table list, which must keep this same order.
    /// </summary>
    private readonly int[] _mIds = { 6, 3, 4, 5, 9, 7 };
    private readonly string[] _mTables = { "union_build_academy", "union_build_adventure", "union_build_barracks", "union_build_shop", "union_build_warehouse", "union_build_warhall" };

    /// <summary>
    /// Set once in fillContent from the rank-authority table, where any value other than "0" grants
    /// the right; Open_Upgrade_Pop also requires it before enabling the confirm button.
    /// </summary>
    private bool _mCanUpgradeAnthority;

    private readonly List<AllianceBuildItem> _lisItems = new List<AllianceBuildItem>();

    //总体
    private int _upgradeLevel;

    private long _mGold;

    private UILabel _mLblLevel;

    private UILabel _mLblGold;
    private UILabel _mLblContract;

    private UIGrid _mGrid;
    private Transform _mItem;

    private UIButton _mDetialsItem;

    private Transform _mUpgradePop;

    private UISprite _mSprBg;
    private Transform _mInfoContract;
    private UILabel _mLblGoldNum;
    private UILabel _mLblContractNum;
    private UIButton _btnToUpgrade;
    private UILabel _mLblUpDes;
    /// <summary>
    /// Holds a row index (the row's NeedNum), not a building id; Btn_Upgrade_Build turns it back
    /// into an id through _mIds.
    /// </summary>
    private int _upgradeTag;

    private UIButton _btnClose;

    /// <summary>
    /// _level and _num keep the last popup arguments so that UpdatePop can rebuild the popup with
    /// fresh league figures.
    /// </summary>
    private int _level;
    private int _num;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] {"AllianceBuildMgrUI"});
    }

    protected override void addEventListener()
    {
        // Paired with the removal in removeEventListener, so OnBuildUp only runs while the
        // listener is registered.
        EventMgr.Instance.AddEventListener<proto.new_message.league_build_info>(ECoreEventType.EID_Update_AllianceBuild,
            OnBuildUp);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<proto.new_message.league_build_info>(ECoreEventType.EID_Update_AllianceBuild,
            OnBuildUp);
    }

    protected override void fillContent()
    {
        // Compares against the string "0", so a missing or differently formatted value counts as
        // granting the right.
        if (FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank,"upgradebuilding") != "0")
        {
            _mCanUpgradeAnthority = true;
        }
        //总体
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("btn_union_build_manage");
        _mLblLevel = getChild("Upper/Resource/btn_Grade/lbl_Count").GetComponent<UILabel>();
        _mLblGold = getChild("Upper/Resource/btn_supplies/lbl_Count").GetComponent<UILabel>();
        _mLblContract = getChild("Upper/Resource/btn_contract/lbl_Count").GetComponent<UILabel>();

        _mGrid = getChild("Mid/DragPanel/Grid").GetComponent<UIGrid>();
        _mItem = getChild("Mid/BuildListItem");

        // These labels are written on the template row before Init_Items runs.
        _mDetialsItem = _mItem.FindChild("ButtonItem/btn_Detial").GetComponent<UIButton>();
        _mDetialsItem.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("army_details");

        _mItem.FindChild("ButtonItem/btn_Up/Label").GetComponent<UILabel>().text = I18N.T("28");

        _btnClose = this.getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(_btnClose, Btn_ClosePanel);

        BtnCharge = this.getElement<UIButton>("Top/Btn_Charge");

        _mUpgradePop = getChild("UpgradePop");

        // Order matters: UpdateUi calls UpdatePop, which needs the popup fields from Init_Pop, and
        // it refreshes rows that only exist after Init_Items.
        Init_Pop();

        Init_Items();
        UpdateUi();
    }

    public override void ClickReturnBack()
    {
        // Routes the back action through the close button's own handlers, so it ends in
        // Btn_ClosePanel.
        EventDelegate.Execute(_btnClose.onClick);
    }

    private void OnBuildUp(CoreEvent<proto.new_message.league_build_info> e)
    {
        proto.new_message.league_build_info build_info = e.Data;

        // Matches the event's building type against each row's Id; an update for a building with
        // no row is ignored.
        AllianceBuildItem temp = _lisItems.Find((x) =>
        {
            return x.Id == (long) build_info.type;
        });

        if (temp != null)
        {
            // Passes the row's existing NeedNum so the row keeps its index into the cost tables
            // while taking the new level.
            temp.Init((int) build_info.level, temp.NeedNum, (int) build_info.type);
        }
    }

    private void UpdateUi()
    {
        // Reads league gold, level and contract fresh, updates the top labels, then makes every
        // row and an open popup recompute from the same data.
        _mGold = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
        _mLblLevel.text = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel.ToString();
        _mLblGold.text = UIUsefulTool.NumberFormat(_mGold);
        _mLblContract.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);

        for (int i = 0; i < _lisItems.Count; i++)
        {
            _lisItems[i].Update();
        }
        UpdatePop();
    }

    private void Init_Items()
    {
        var temp = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle;
        for (int i = 0; i < _mIds.Length; i++)
        {
            // Each id in _mIds must be a key in Build_Dic, because the dictionary indexer throws
            // when a key is missing.
            var level = temp.Build_Dic[_mIds[i]];
            var item = _mItem.InstantiateObj();
            if (item == null)
            {
                // A failed clone is skipped without a row, but later rows still use their own i,
                // so their table index stays aligned with _mIds.
                Log.ETag("alliance","_mItem ins fail");
                continue;
            }
            item.SetGridChild(_mGrid.transform, true);

            var tempItem = new AllianceBuildItem(item);

            tempItem.ClickUpgrade = ClickItemUpgrade;

            // i becomes the row's NeedNum, the index into the cost tables; the building id is
            // passed separately.
            tempItem.Init(level, i, _mIds[i]);
            _lisItems.Add(tempItem);

            item.name = _mIds[i].ToString();
        }
        // Repositioned once after all rows are parented, so the grid lays them out in _mIds order.
        _mGrid.Reposition();
         _mGrid.enabled = true;
    }

    private void ClickItemUpgrade(AllianceBuildItem info)
    {
        // NeedLevel holds the building's current level as given to Init, so the popup shows costs
        // for going from that level to the next.
        _upgradeLevel = info.NeedLevel;
        _upgradeTag = info.NeedNum;

        Open_Upgrade_Pop(_upgradeTag, _upgradeLevel);
    }

    #region 数据更新

    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);
        var att = context.Att;
        // A rank change refreshes every row, and each row re-reads the upgrade authority for the
        // new rank in Init.
        switch (att)
        {
            case UserGameDataAtt.LeagueRank:
                UpdateUi();
                break;
        }
    }

    protected override void UserLeagueDataChanged(UserLeagueContext context)
    {
        base.UserLeagueDataChanged(context);
        // Only gold, league level and contract affect costs and conditions, so other attributes
        // cause no redraw.
        switch (context.Att)
        {
            case UserLeagueAtt.LeagueGold:
            case UserLeagueAtt.LeagueLevel:
            case UserLeagueAtt.leagueContract:
                UpdateUi();
                break;
        }
    }

    #endregion

    #region Tools

    /// <summary>
    /// 关闭面板
    /// </summary>
    private void Btn_ClosePanel()
    {
        Close();
    }

    #endregion


    #region 升级详情
    /// <summary>
    /// The cancel button and the dim background PopBG both close the popup; it starts hidden until
    /// a row asks for it.
    /// </summary>
    private void Init_Pop()
    {
        _mUpgradePop.FindChild("temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("union_69");

        _mUpgradePop.FindChild("upgradeButton/Label").GetComponent<UILabel>().text = I18N.T("28");
        _mUpgradePop.FindChild("CancleButton/Label").GetComponent<UILabel>().text = I18N.T("research_btn_2");

        _mSprBg = _mUpgradePop.FindChild("temp_BG").GetComponent<UISprite>();
        _mInfoContract = _mUpgradePop.FindChild("Info/Contract");
        _mLblContractNum = _mInfoContract.FindChild("lbl_num").GetComponent<UILabel>();
        _mLblGoldNum = _mUpgradePop.FindChild("Info/Gold/lbl_num").GetComponent<UILabel>();

        _btnToUpgrade = _mUpgradePop.FindChild("upgradeButton").GetComponent<UIButton>();
        _mLblUpDes = _mUpgradePop.FindChild("Info/Label_Info").GetComponent<UILabel>();

        SetButtonClickEvent(_btnToUpgrade, Btn_Upgrade_Build);
        SetButtonClickEvent(_mUpgradePop.FindChild("CancleButton").GetComponent<UIButton>(), Btn_Cancle);
        SetButtonClickEvent(_mUpgradePop.FindChild("PopBG").GetComponent<UIButton>(), Btn_Cancle);

        _mUpgradePop.gameObject.SetActive(false);
    }

    private void Btn_Cancle()
    {
        _mUpgradePop.gameObject.SetActive(false);
    }

    private void Btn_Upgrade_Build()
    {
        // Maps the stored row index back to the building id; index 0, for example, sends id 6.
        NetMgr.Instance.NetMsgAllianceCastle.League_Building_Upgrade_Request(_mIds[_upgradeTag]);
        _mUpgradePop.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新弹框
    /// </summary>
    private void UpdatePop()
    {
        // Returns when the popup transform has not been looked up yet.
        if (_mUpgradePop == null)
        {
            return;
        }
        // Redraws only a visible popup, using the arguments it was last opened with.
        if (_mUpgradePop.gameObject.activeSelf)
        {
            Open_Upgrade_Pop(_num, _level);
        }
    }
    //升级弹出框
    private void Open_Upgrade_Pop(int num, int level)
    {
        // Kept so UpdatePop can repeat this call after league data changes.
        _num = num;
        _level = level;
        //Title
        _mLblUpDes.text = string.Format(I18N.T("union_70"),I18N.T(FGetTableValue.Get_Union_Building_List(_mIds[num], "name")), level + 1);

        bool needUpgrade = true;
        //Money
        long needGold = long.Parse(Get_String(level, "funds", _mTables[num]));
        // Formatted as need/have with group separators; 12000 needed against 8500 held reads
        // "12,000/8,500" under a culture that groups with commas.
        _mLblGoldNum.text = string.Format("{0:N0}/{1:N0}",needGold,DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        _mLblGoldNum.color = Color.green;
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold < needGold)
        {
            needUpgrade = false;

            _mLblGoldNum.color = Color.red;
        }
        //Cost
        long needContract = long.Parse(Get_String(level, "indenture", _mTables[num]));
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract < needContract)
        {
            needUpgrade = false;
        }

        // The confirm button is enabled only when both gold and contract cover the cost and the
        // rank grants the upgrade right.
        if (needUpgrade && _mCanUpgradeAnthority)
        {
            SetButtonEnable(_btnToUpgrade, I18N.T("28"));
        }
        else
        {
            SetButtonDisable(_btnToUpgrade, I18N.T("28"));
        }


        // A zero contract cost hides the contract line and shrinks the background to 366; any
        // other cost shows it at 427.
        if (needContract == 0)
        {
            _mInfoContract.gameObject.SetActive(false);
            _mSprBg.height = BgHeightNormal;
        }
        else
        {
            // Red when the cost exceeds the holding; an exact match shows green, which agrees with
            // the strict less-than check above.
            _mLblContractNum.color = needContract > DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract ? Color.red : Color.green;
            _mLblContractNum.text = string.Format("{0:N0}/{1:N0}", needContract, DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);

            _mInfoContract.gameObject.SetActive(true);

            _mSprBg.height = BgHeightHaveContract;
        }

        _mUpgradePop.gameObject.SetActive(true);
    }
    #endregion

    #region 功能性函数

    /// <summary>
    /// 获得共建表值
    /// </summary>
    /// <param name="id"></param>
    /// <param name="key"></param>
    /// <param name="tabel"></param>
    /// <returns></returns>
    private string Get_String(int id, string key, string tabel)
    {
        // Looks up one value by row id, column key and table name from the config tables.
        return ConfigMgr.Instance.getValue(id, key, tabel);
    }
    #endregion
}

/// <summary>
/// One building row: Init fills its icon, texts, level, condition line and upgrade-button state
/// from the config tables and the current league data.
/// </summary>
public class AllianceBuildItem
{
    public System.Action<AllianceBuildItem> ClickUpgrade;


    /// <summary>
    /// Indexed by NeedNum, so it must match the manager's table order entry for entry.
    /// </summary>
    private readonly string[] _mTables =
       { "union_build_academy", "union_build_adventure", "union_build_barracks", "union_build_shop", "union_build_warehouse", "union_build_warhall" };

    private int _mLevel;
    private long _mGold;
    private long _mContract;

    private readonly UILabel _level;
    private readonly UILabel _condition;

    private readonly UIButton _btnUp;
    private readonly UIButton _btnDetial;

    private readonly UISprite _mIconItem;
    private readonly UILabel _mNameItem;
    private readonly UILabel _mDesItem;

    /// <summary>
    /// Keyed by the details button's transform, which is the only key ever stored; Btn_Detials
    /// receives that transform as its argument.
    /// </summary>
    private readonly Dictionary<Transform, League_Build_Info> _leagueBuild = new Dictionary<Transform, League_Build_Info>();

    private readonly GameObjectEvent _event = new GameObjectEvent();

    public AllianceBuildItem(Transform trans)
    {
        var finder = new GameObjectFinder(trans);

        _level = finder.GetElement<UILabel>("TitleBg/level");
        _condition = finder.GetElement<UILabel>("lbl_Tips");

        _btnUp = finder.GetElement<UIButton>("ButtonItem/btn_Up");
        _btnDetial = finder.GetElement<UIButton>("ButtonItem/btn_Detial");

        _mIconItem = finder.GetElement<UISprite>("spr_Pic");
        _mNameItem = finder.GetElement<UILabel>("TitleBg/Name");
        _mDesItem = finder.GetElement<UILabel>("lbl_Content");

        _event.SetButtonClickEvent(_btnUp, Btn_Upgrade);
        _event.SetButtonClickEvent(_btnDetial, Btn_Detials, _btnDetial.transform);
    }

    public int NeedLevel { get; private set; }

    public int NeedNum { get; private set; }

    public int Id { get; private set; }

    private void SetConditionTxt(string txt)
    {
        if (_condition)
        {
            _condition.text = txt;
        }
        else
        {
            Log.ETag("alliance","condition is null");
        }
    }

    /// <summary>
    /// Conditions are checked in order: league level above the building level, then gold, then
    /// contract, and the first failure sets the red text. With league level 5 and building level 5,
    /// the first check fails and the text ends "(5/6)". It returns true on every path that
    /// completes.
    /// </summary>
    public bool Init(int level, int num, int id)
    {
        NeedLevel = level;
        NeedNum = num;
        Id = id;
        _mIconItem.spriteName = FGetTableValue.Get_Union_Building_List(id, "icon");
        _mNameItem.text = I18N.T(FGetTableValue.Get_Union_Building_List(id, "name"));
        _mDesItem.text = I18N.T(FGetTableValue.Get_Union_Building_List(id, "comment"));

        _mLevel = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
        _mGold = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
        _mContract = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract;

        bool can_up = true;
        _level.text = level.ToString();

        #region Set Condition

        // Strictly greater, so a building can never reach a level above the league level.
        if (_mLevel > level)
        {
            var NeedGold = long.Parse(Get_String(level, "funds", _mTables[num]));
            if (_mGold >= NeedGold)
            {
                var NeedCon = long.Parse(Get_String(level, "indenture", _mTables[num]));
                if (_mContract >= NeedCon)
                {
                    // The text is wrapped in colour-tag markup of the form [RRGGBB]text[-], which
                    // the label renders in that colour.
                    SetConditionTxt(string.Format("[{0}]{1}[-]", "0bef07", I18N.T("union_68")));
                }
                else
                {
                    var tempStr = string.Format(I18N.T("union_67"),NeedCon);
                    SetConditionTxt(string.Format("[{0}]{1}[-]", "FF2200",tempStr));
                    can_up = false;
                }
            }
            else
            {
                var tempStr = string.Format(I18N.T("union_66"), NeedGold);
                SetConditionTxt(string.Format("[{0}]{1}[-]", "FF2200", tempStr));
                can_up = false;
            }
        }
        else
        {
            var tempStr = string.Format(I18N.T("union_65"), level + 1);
            SetConditionTxt(string.Format("[{0}]{1}({2}/{3})[-]","FF2200",tempStr, level,level + 1));
            //联盟等级不够
            can_up = false;
        }


        // Replaced on every Init, so the details page opened from this row receives the latest
        // level.
        _leagueBuild[_btnDetial.transform] = new League_Build_Info()
        {
            _Level = level,
            _Type = id,
            id =  id,
        };

        //最高级
        if (level >= 21)
        {
            // From level 21 up, the upgrade is blocked and this text overwrites any condition set
            // above.
            can_up = false;

             SetConditionTxt(string.Format("[{0}]{1}[-]", "FF2200", I18N.T("magic_name_1")));
        }
        #endregion

        // Read again on every Init, so a rank change takes effect when UpdateUi calls Update.
        bool canUpgrade = FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "upgradebuilding") != "0";
        if (!can_up || !canUpgrade)
        {
            _btnUp.isEnabled = false;
        }
        else
        {
            _btnUp.isEnabled = true;
        }

        return true;
    }

    public bool Update()
    {
        // Re-runs Init with the stored level, index and id, picking up fresh league data but not a
        // new building level.
        return Init(NeedLevel, NeedNum, Id);
    }

    #region Functions

    private void Btn_Detials(Transform go)
    {
        DataMgr.Instance.dasType = Des_Type.UnionBind;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, _leagueBuild[go]);
    }

    private void Btn_Upgrade()
    {
        // Building id 3 shows a notice in place of the upgrade popup.
        if (Id == 3)
        {
            //敬请期待
            UIMgr.Instance.AddMainUINotify(I18N.T("build_info_17"), false);
        }
        else
        {
            // Set by the manager in Init_Items; without it the click only logs.
            if (ClickUpgrade != null)
            {
                ClickUpgrade(this);
            }
            else
            {
                Log.ETag("alliance", "please set ClickUpgrade");
            }
        }
    }

    private string Get_String(int id, string key, string tabel)
    {
        return ConfigMgr.Instance.getValue(id, key, tabel);
    }

    #endregion
}
