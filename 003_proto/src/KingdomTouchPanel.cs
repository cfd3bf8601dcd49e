/*
 * Builds the popup shown when a point on the kingdom map is tapped, fills its bottom section and
 * builds its action buttons. ShowPop stores the tapped PointInfo as DataMgr.Instance.CSPointInfo
 * and clears CSmarchInfo. SetLandInfo then picks a filler by point type; each filler fills one
 * Popup section and chooses a row id, which SetMaplandBtns reads from the map_stat_button tables
 * to build the buttons. The handlers read the selected point and march from DataMgr instead of
 * taking arguments, so they rely on ShowPop having run first. March-starting handlers build a
 * march_pre_info and send it through OpenMarchPrepareOrExpeditionSelect, which puts an expedition
 * chooser in front when StationStayMarchInfo is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// King domain map touch panel.
/// </summary>
public class KingdomTouchPanel : BaseTouchPanelPop
{

    #region Kingdom props

    /// <summary>
    /// Key of the button column SetMaplandBtns is working on. It is reassigned on each of the five
    /// passes, empty columns included, and the case lambdas do not read it.
    /// </summary>
    private string Btnkey { get; set; }

    #endregion

    #region Kingdom panel


    //空地
    private GameObject _bottomEmpt;//空地

    /// <summary>
    /// Name and position labels of the Popup/bm_Empt section. The terrain, empty-land, relic and
    /// MagicNet fillers look them up again on every show instead of caching them once.
    /// </summary>
    private UILabel _bmEmpName;
    private UILabel _bmEmpPos;

    //盟友城池
    private GameObject _bottomCity;

    /// <summary>
    /// Labels of the Popup/bm_City section, filled by both the player-castle and league-castle
    /// fillers. That section's position label is kept in _bmResPos, not in a field of its own.
    /// </summary>
    private UILabel _bmCityUserName;
    private UILabel _bmCityCityName;

    //资源
    private GameObject _bottomRes;
    /// <summary>
    /// Occupant name holder in the resource section. It is shown only when a resource_stay march
    /// sits on the point and hidden otherwise.
    /// </summary>
    private GameObject _bmResPInfo;

    /// <summary>
    /// Resource-section widgets, fetched by full path on each resource show. _bmResPos is also
    /// written by the city fillers, so it holds whichever section was filled last.
    /// </summary>
    private UILabel _bmResPName;
    private UILabel _bmResResName;
    private UISprite _bmResPic;
    private UILabel _bmResPos;

    //蛮族
    private GameObject _bottomBoss;

    /// <summary>
    /// Name and position labels of the Popup/bm_Boss section, shared by the tribe camp and the
    /// monster fillers.
    /// </summary>
    private UILabel _bmBossName;
    private UILabel _bmBossPos;

    /// <summary>
    /// March type used when the occupation button is pressed. The empty-land and relic fillers set
    /// it to station_go and the resource filler sets it to resource_go. The other fillers do not
    /// touch it.
    /// </summary>
    private march_Type _csmarchType;
    /// <summary>
    /// The tapped point as last given to ShowPop. BtnItemOpenPlayerInfo reads its GridPos; the
    /// other handlers go through DataMgr.Instance.CSPointInfo.
    /// </summary>
    private PointInfo _pointInfo;

    #endregion

    /// <summary>
    /// Only passes the transform and camera to the base. Child widgets are looked up later, on each
    /// show.
    /// </summary>
    public KingdomTouchPanel(Transform trans, Camera cam)
        : base(trans, cam)
    {

    }

    /// <summary>
    /// Check button state and add them.
    /// </summary>
    /// <param name="statId"></param>
    private void SetMaplandBtns(int statId)
    {
        //所有的按键检查
        string table;
        // A player in their own kingdom (UserData.KingId equal to DataMgr.CKingID) uses
        // map_stat_button. In any other kingdom the cross table is read, so every row id a filler
        // passes is looked up in whichever table applies.
        if (DataMgr.Instance.UserData.KingId == DataMgr.CKingID)
        {
            table = "map_stat_button";
        }
        else
        {
            table = "map_stat_button_cross";
        }

        // Rows are keyed by the row id as text: statId 16 looks up key "16".
        var row = ConfigMgr.Instance.getLine(statId.ToString(), table);
        if (row == null)
        {
            // The method returns before BtnList.Clear, so a missing row leaves the buttons from
            // the previous show in the list.
            Log.ETag("scene", "{0} does not contains {1}", table, statId);
            return;
        }

        // The list is cleared only once the row is known to exist, so each successful call
        // rebuilds the buttons from scratch.
        BtnList.Clear();
        // A row has at most five columns, button1 to button5, each paired with key_button{i} (the
        // I18N key for the label) and icon{i}. For example, pass i = 3 reads the button3,
        // key_button3 and icon3 cells.
        for (int i = 1; i <= 5; i++)
        {
            Btnkey = row[string.Format("button{0}", i)];
            // An empty column is skipped, so a row can define fewer than five buttons and can
            // leave gaps between columns.
            if (string.IsNullOrEmpty(Btnkey)) continue;

            string text = row[string.Format("key_button{0}", i)];
            string icon = row[string.Format("icon{0}", i)];

            // An unknown key adds nothing. Several keys are added only when a runtime check
            // passes, so a row lists candidate buttons rather than the final set.
            switch (Btnkey)
            {
                case "jiancheng": // 建城
                    // The build-castle button depends on DataMgr's CanBuildCastle flag, not on the
                    // row alone.
                    if (DataMgr.Instance.CanBuildCastle)
                        AddBtn(icon, I18N.T(text), BtnItemCreatCity, Btnkey);

                    break;
                case "teleport": //城市迁移
                    AddBtn(icon, I18N.T(text), move_castle, Btnkey);
                    break;
                case "occupation": // 占领
                    AddBtn(icon, I18N.T(text), BtnItemShowZhanling, Btnkey);
                    break;
                case "lm_jiancheng"://联盟建城
                    // Offered only to a player in a league whose league info is loaded and whose
                    // league castle state is 0. The player's rank must also have a create_city
                    // authority value other than "0". teleport_union below is the matching case
                    // for state 1 and the move_city authority.
                    if (DataMgr.Instance.UserData.LeagueId != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo != null && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 0 && FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "create_city") != "0")
                        AddBtn(icon, I18N.T(text), BtnCreat_AllianceCastle, Btnkey);
                    break;
                case "teleport_union":
                    if (DataMgr.Instance.UserData.LeagueId != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo != null && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1 && FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "move_city") != "0")
                        AddBtn(icon, I18N.T(text), BtnMove_AllianceCastle, Btnkey);
                    break;
                case "data": // 玩家信息
                    AddBtn(icon, I18N.T(text), BtnItemOpenPlayerInfo, Btnkey);
                    break;
                case "data_union": // 联盟信息
                    AddBtn(icon, I18N.T(text), Btn_Alliance_Check, Btnkey);
                    break;
                case "enter_city": // 前往城市
                    AddBtn(icon, I18N.T(text), BtnItemGetIntoCity, Btnkey);
                    break;
                case "view_buff": // 查看buff
                    AddBtn(icon, I18N.T(text), OpenCityBuff, Btnkey);
                    break;
                case "reinforce": // 驻军
                    AddBtn(icon, I18N.T(text), Btn_Player_Aid_Info, Btnkey);
                    break;
                case "transport": // 运输
                    AddBtn(icon, I18N.T(text), BtnItemShowTrade, Btnkey);
                    break;
                case "scout": // 侦察
                    AddBtn(icon, I18N.T(text), Btn_Recon_Request, Btnkey);
                    break;
                case "attack": // 攻击
                    AddBtn(icon, I18N.T(text), BtnItemAttack, Btnkey);
                    break;
                case "research": // 研究
                    AddBtn(icon, I18N.T(text), BtnItemResearch, Btnkey);
                    break;
                case "buildup": // 聚集
                    // Shown when the tapped point has level 15 or more, or belongs to a league.
                    // For example, a level 12 point with league_id 0 gets no button. A player
                    // without a league (SelfLeagueID <= 0) still sees it on a qualifying point,
                    // and the click shows the aggregation_1 notice instead of opening the mass
                    // timer.
                    if (DataMgr.Instance.CSPointInfo.Level >= 15 || DataMgr.Instance.CSPointInfo.league_id != 0)
                        AddBtn(icon, I18N.T(text), ()=> 
                        {
							if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
							{
								UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"), false);
							}
							else
							{
								UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer);
							}
                        }, Btnkey);
                    break;
                case "magic": // 魔法
                    AddBtn(icon, I18N.T(text), BtnItemOpenMagicUi, Btnkey);
                    break;
                case "race": // 种族
                    // The check uses the race of the player's own current castle, not anything on
                    // the tapped point.
                    if (DataMgr.CurCastleInfo.Race != RaceType.none)
                        AddBtn(icon, I18N.T(text), BtnItemOpenRace, Btnkey);
                    break;
                case "view": // 详情
                    // TargertIsMarchArmy is set by ShowPop from the object's MarchArmy tag.
                    if (TargertIsMarchArmy)
                    {
                        // A tapped march army gets the details button only when a march is
                        // selected and it is neither hero_go nor hero_back.
                        if (DataMgr.Instance.CSmarchInfo != null && DataMgr.Instance.CSmarchInfo.MType != march_Type.hero_go && DataMgr.Instance.CSmarchInfo.MType != march_Type.hero_back)
                        {
                            AddBtn(icon, I18N.T(text), Open_Detial_Info, Btnkey);
                        }
                    }
                    else
                    {
                        // For any other point the details button is added, except on a MagicNet
                        // point whose m_Relic_Level is 3.
                        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_MagicNet && DataMgr.Instance.CSPointInfo.m_Relic_Level == 3)
                        {
                        }
                        else
                        {
                            AddBtn(icon, I18N.T(text), Open_Detial_Info, Btnkey);
                        }
                    }
                    break;
                case "retreat":// 撤退
                    // Retreat needs one of two things: the point carries no march, or its march is
                    // not a returning one according to Judge_March_Back. The selected march must
                    // also be neither march_massing_go nor league_army_hire.
                    if (DataMgr.Instance.CSPointInfo == null || DataMgr.Instance.CSPointInfo.marchInfo == null || !DataMgr.Instance.Judge_March_Back(DataMgr.Instance.CSPointInfo.marchInfo.MType))
                    {
                        if (DataMgr.Instance.CSmarchInfo.MType != march_Type.march_massing_go&&DataMgr.Instance.CSmarchInfo.MType!= march_Type.league_army_hire)
                            AddBtn(icon, I18N.T(text), BtnItemArmyGoBack, Btnkey);
                    }
                    break;
                case "hire":
                    AddBtn(icon, I18N.T(text), HireButtonFunc, Btnkey);
                    break;
                case "buy_off":
                    // buy_off and title share the handler GoNeng_Tishi.
                    AddBtn(icon, I18N.T(text), GoNeng_Tishi, Btnkey);
                    break;
                case "title":
                    AddBtn(icon, I18N.T(text), GoNeng_Tishi, Btnkey);
                    break;
                case "donation":
                    AddBtn(icon, I18N.T(text), Btn_Alliance_Donation, Btnkey);
                    break;
                case "enter_union":
                    AddBtn(icon, I18N.T(text), Btn_Enter_Alliance, Btnkey);
                    break;
                case "union_buff":
                    AddBtn(icon, I18N.T(text), () =>
                    {
                        UIMgr.Instance.Open(EUIPage.UI_Open_Alliance_Buff);
                    }, Btnkey);
                    break;
                case "attack2":
                    // attack2 reuses the occupation handler, so it marches with whatever
                    // _csmarchType the filler set.
                    AddBtn(icon, I18N.T(text), BtnItemShowZhanling, Btnkey);
                    break;
                case "speedup": // 加速
                    if (DataMgr.Instance.CSmarchInfo != null)
                    {
                        if (DataMgr.Instance.CSmarchInfo.MType == march_Type.march_massing_go)
                        {
                            return;
                        }
                    }
                    AddBtn(icon, I18N.T(text), BtnItemSpeedUp_March, Btnkey);
                    break;
                case "Relic_excavate":
                    AddBtn(icon, I18N.T(text), Excavate_Relic_Detial, Btnkey);
                    break;
                case "Relic_Detial":
                    AddBtn(icon, I18N.T(text), Check_Relic_Detial, Btnkey);
                    break;
                case "attack3":
                    // attack3 reuses BtnItemAttack, which branches on the point type at click
                    // time.
                    AddBtn(icon, I18N.T(text), BtnItemAttack, Btnkey);
                    break;
                case "node_view"://查看节点信息
                    AddBtn(icon, I18N.T(text), Btn_Node_View, Btnkey);
                    break;
                case "node_army"://节点驻军
                    AddBtn(icon, I18N.T(text), Btn_Node_army, Btnkey);
                    break;
                case "node_shop"://前往节点商店
                    AddBtn(icon, I18N.T(text), Btn_Node_shop, Btnkey);
                    break;
                case "node_attack"://进攻区域
                    AddBtn(icon, I18N.T(text), Btn_Node_attack, Btnkey);
                    break;
                case "buildup_node"://聚集区域
                    AddBtn(icon, I18N.T(text), Btn_Node_Massattack, Btnkey);
                    break;
                case "rule"://区域属性
                    AddBtn(icon, I18N.T(text), Btn_Node_Rule, Btnkey);
                    break;
            }
        }
    }

    public override void ShowPop(GridInfo gridInfo)
    {
        // Only PointInfo grids are handled. Any other GridInfo returns early, so the popup stays
        // closed and DataMgr is not touched.
        _pointInfo = gridInfo as PointInfo;
        if (_pointInfo == null)
        {
            return;
        }
        // The guide button name moves from the point onto the panel and is cleared on the point,
        // so each guide hint is used by one show only.
        GuideBtn = _pointInfo.GuideBtn;
        _pointInfo.GuideBtn = string.Empty;
        if (_pointInfo.obj.tag == "MarchArmy")
        {
            TargertIsMarchArmy = true;
        }
        // CSmarchInfo is cleared before SetLandInfo, so only the filler for this point type can
        // set it again. The handlers then read a null CSmarchInfo as "no march on this point".
        DataMgr.Instance.CSmarchInfo = null;
        DataMgr.Instance.CSPointInfo = _pointInfo;
        SetLandInfo(_pointInfo);

        // ShowPopup gets the point's object, its scale and a flag that is true only for
        // type_terrain points. Its result is stored as the open state of the touch panel.
        UIMgr.Instance.isTouchPanelOpen = ShowPopup(_pointInfo.obj, _pointInfo.scale, _pointInfo.Ptype == PointType.type_terrain, true, _pointInfo);
    }

    /// <summary>
    /// Route to get land type popup string
    /// </summary>
    /// <param name="pinfo">family type: enum PointType</param>
    private void SetLandInfo(PointInfo pinfo)
    {
        DataMgr.Instance.CSPointInfo.userName = pinfo.userName;
        // vec is the grid position the fillers use to find the land entry and its march.
        Vctor2 vec = pinfo.GridPos;
        // Each listed type fills its own bottom section and picks a button row. A type not listed
        // here sets no text and picks no row.
        switch (pinfo.Ptype)
        {
            case PointType.type_terrain:
                PointType_Terrain(pinfo);
                break;

            case PointType.type_none:
                PointType_KongDi(vec, pinfo);
                break;

            case PointType.type_playercastle:
                PointType_ChengBao(pinfo);
                break;

            case PointType.type_guildcastle:
                PointType_Guildcastle(pinfo);
                break;

            case PointType.type_resourcepoint:
                ResoureType_nongtian(vec, pinfo);
                break;

            case PointType.type_tribecastle:
                MonsterType_Manzu(pinfo);
                break;

            case PointType.type_monster:
                MonsterType_YeGuai(pinfo);
                break;

            case PointType.type_march://march_moving
                PointType_March(pinfo);
                break;
            case PointType.type_Relic:
                PointType_Relic(vec, pinfo);
                break;
            case PointType.type_MagicNet:
                PointType_MagicNet(vec, pinfo);
                break;
        }
    }

    private void PointType_Terrain(PointInfo pinfo)
    {
        // The terrain view shows the point's own userName as its name and uses button row 0. That
        // name is also stored as grid_name for the collection feature.
        _bottomEmpt = Finder.GetChild("Popup/bm_Empt").gameObject;
        _bmEmpName = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Name");
        _bmEmpPos = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Pos");
        _bmEmpName.text = pinfo.userName;

        DataMgr.Instance.CSPointInfo.grid_name = pinfo.userName;
        // The position text is built from the point's kingdom id and grid position.
        _bmEmpPos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridPos);
        _bottomEmpt.SetActive(true);
        SetMaplandBtns(0);
    }

    private void PointType_KongDi(Vctor2 vec, PointInfo pinfo)
    {
        _bottomEmpt = Finder.GetChild("Popup/bm_Empt").gameObject;
        _bmEmpName = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Name");
        _bmEmpPos = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Pos");
        _bmEmpPos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridPos);
        // Tapping the name background runs OpenAddPanel, which saves the point to the collection
        // list under its grid_name.
        Event.SetButtonClickEvent(_bottomEmpt.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomEmpt.SetActive(true);
        // Occupying empty land marches with station_go; BtnItemShowZhanling reads this field.
        _csmarchType = march_Type.station_go;

        // A march is looked up only when the kingdom scene has a land entry at vec with a UI
        // object. The entry's m_marchid is the key into marchingInfoDictionary.
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec) && KindomSceneMgr.Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            marchinfo mcinfo = null;
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid))
            {
                mcinfo = DataMgr.Instance.marchingInfoDictionary[KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid];
            }


            if (mcinfo != null)
            {
                DataMgr.Instance.CSmarchInfo = mcinfo;
                _bmEmpName.text = mcinfo.UserName;

                // The button row depends on who occupies the land: 16 for the player's own march,
                // 17 for a league member's and 18 for anyone else's. Land without a march uses row
                // 1.
                if (mcinfo.UserID == DataMgr.Instance.UserData.UserId)
                {
                    SetMaplandBtns(16);
                }
                else if (DataMgr.Instance.Leagueid_Is_My(mcinfo.league_id))
                {
                    SetMaplandBtns(17);
                }
                else
                {
                    // For another player's occupation the point takes the occupant's name and an
                    // empty grid_name. The method then returns before the empty-land label below
                    // can overwrite grid_name.
                    pinfo.userName = DataMgr.Instance.CSmarchInfo.UserName;
                    pinfo.grid_name = string.Empty;
                    SetMaplandBtns(18);
                    return;
                }
            }
            else
            {
                _bmEmpName.text = I18N.T(string.Format("MapLandType_{0}", 0));
                SetMaplandBtns(1);
            }
        }
        else
        {
            _bmEmpName.text = I18N.T(string.Format("MapLandType_{0}", 0));
            SetMaplandBtns(1);
        }

        // Every other path stores the localized MapLandType_0 text as grid_name. OpenAddPanel
        // later uses it as the collection entry's name.
        DataMgr.Instance.CSPointInfo.grid_name = I18N.T(string.Format("MapLandType_{0}", 0));

    }

    private void PointType_Relic(Vctor2 vec, PointInfo pinfo)
    {
        _bottomEmpt = Finder.GetChild("Popup/bm_Empt").gameObject;
        _bmEmpName = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Name");
        _bmEmpPos = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Pos");
        _bmEmpPos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridPos);
        Event.SetButtonClickEvent(_bottomEmpt.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomEmpt.SetActive(true);
        // Occupying a relic also uses station_go.
        _csmarchType = march_Type.station_go;

        // The displayed name comes from the relic id and level and is stored as grid_name as well.
        string name = FGetTableValue.Get_Relic_Name(pinfo.m_Relic_id, pinfo.m_Relic_Level);
        _bmEmpName.text = name;
        DataMgr.Instance.CSPointInfo.grid_name = name;

        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec) && KindomSceneMgr.Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            marchinfo mcinfo = null;
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid))
            {
                mcinfo = DataMgr.Instance.marchingInfoDictionary[KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid];
            }

            // Only an excavate_relic_stay march counts as occupying the relic. The row is 44 for
            // the player's own, 45 for a league member's and 46 for another player's. With no such
            // march the row is 43, and without a scene land entry no row is picked at all.
            if (mcinfo != null && mcinfo.MType == march_Type.excavate_relic_stay)
            {
                DataMgr.Instance.CSmarchInfo = mcinfo;
                if (mcinfo.UserID == DataMgr.Instance.UserData.UserId)
                {
                    SetMaplandBtns(44);
                }
                else if (DataMgr.Instance.Leagueid_Is_My(mcinfo.league_id))
                {
                    SetMaplandBtns(45);
                }
                else
                {
                    SetMaplandBtns(46);
                }
            }
            else
            {
                SetMaplandBtns(43);
            }
        }
    }

    private void PointType_MagicNet(Vctor2 vec, PointInfo pinfo)
    {
        _bottomEmpt = Finder.GetChild("Popup/bm_Empt").gameObject;
        _bmEmpName = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Name");
        _bmEmpPos = Finder.GetElement<UILabel>(_bottomEmpt.transform, "lbl_Pos");
        // The position text comes from the point's own FormatKxyPos.
        _bmEmpPos.text = pinfo.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomEmpt.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomEmpt.SetActive(true);

        // The league tag is added only to the displayed label. For example, tag "AB" and grid_name
        // "Node" show "(AB)Node", while grid_name itself stays "Node".
        if (!string.IsNullOrEmpty(pinfo.league_tag))
        {
            _bmEmpName.text = string.Format("({0}){1}", pinfo.league_tag, pinfo.grid_name);
        }
        else
        {
            _bmEmpName.text = pinfo.grid_name;
        }

        DataMgr.Instance.CSPointInfo.grid_name = pinfo.grid_name;

        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec) && KindomSceneMgr.Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            // A league_id of 0 never counts as the player's own, so an unowned node gives row 49
            // even to a player outside any league. Row 48 is used only when both ids are equal and
            // non-zero.
            if (pinfo.league_id != 0 && pinfo.league_id == DataMgr.Instance.UserData.LeagueId)
            {
                SetMaplandBtns(48);
            }
            else
            {
                SetMaplandBtns(49);
            }
        }
    }


    private void PointType_ChengBao(PointInfo info)
    {
        _bottomCity = Finder.GetChild("Popup/bm_City").gameObject;
        _bmCityUserName = Finder.GetElement<UILabel>("Popup/bm_City/lbl_PlayerName");
        _bmCityCityName = Finder.GetElement<UILabel>("Popup/bm_City/lbl_CityName");
        // The city section's position label is stored in _bmResPos, the same field the resource
        // section writes.
        _bmResPos = Finder.GetElement<UILabel>("Popup/bm_City/lbl_Pos");
        _bmCityUserName.text = info.userName;
        _bmCityCityName.text = info.grid_name;
        _bmResPos.text = info.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomCity.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomCity.SetActive(true);
        // The row is 2 for the player's own castle, 3 for a castle in the player's league
        // (Leagueid_Is_My) and 4 otherwise.
        if (info.userID == DataMgr.Instance.UserData.UserId)
        {
            SetMaplandBtns(2);
        }
        else if (DataMgr.Instance.Leagueid_Is_My(info.league_id))
        {
            SetMaplandBtns(3);
        }
        else
        {
            SetMaplandBtns(4);
        }
    }

    private void PointType_Guildcastle(PointInfo info)
    {
        _bottomCity = Finder.GetChild("Popup/bm_City").gameObject;
        _bmCityUserName = Finder.GetElement<UILabel>("Popup/bm_City/lbl_PlayerName");
        _bmCityCityName = Finder.GetElement<UILabel>("Popup/bm_City/lbl_CityName");
        _bmResPos = Finder.GetElement<UILabel>("Popup/bm_City/lbl_Pos");
        // League castles show no player name. The city line reads "(tag)name" from the league's
        // tag and name.
        _bmCityUserName.text = string.Empty;
        _bmCityCityName.text = string.Format("({0}){1}", info.league_tag, info.League_name);
        _bmResPos.text = info.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomCity.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomCity.SetActive(true);
        // The league id is compared directly with UserData.LeagueId: row 14 when equal, row 15
        // otherwise.
        if (info.league_id == DataMgr.Instance.UserData.LeagueId)
        {
            SetMaplandBtns(14);
        }
        else
        {
            SetMaplandBtns(15);
        }
    }

    private void MonsterType_Manzu(PointInfo info)
    {
        _bottomBoss = Finder.GetChild("Popup/bm_Boss").gameObject;
        _bmBossName = Finder.GetElement<UILabel>("Popup/bm_Boss/lbl_Name");
        _bmBossPos = Finder.GetElement<UILabel>("Popup/bm_Boss/lbl_Pos");
        // The camp name comes from both the castle id and the level, and is stored as grid_name
        // for the collection feature.
        _bmBossName.text = FGetTableValue.Get_Barbarian_camp_Name(info.CastleId, info.Level);
        DataMgr.Instance.CSPointInfo.grid_name = _bmBossName.text;
        _bmBossPos.text = info.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomBoss.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomBoss.SetActive(true);
        SetMaplandBtns(10);

        // After the section and buttons are set, EmployBarianMgr is told which camp position was
        // tapped.
        EmployBarianMgr.Instance.OnChangeGetBarianInfo(info.GridPos);
    }

    private void MonsterType_YeGuai(PointInfo info)
    {
        _bottomBoss = Finder.GetChild("Popup/bm_Boss").gameObject;
        _bmBossName = Finder.GetElement<UILabel>("Popup/bm_Boss/lbl_Name");
        _bmBossPos = Finder.GetElement<UILabel>("Popup/bm_Boss/lbl_Pos");
        // Monster names depend only on the castle id. They are copied to grid_name just as for
        // camps.
        _bmBossName.text = FGetTableValue.Get_Boss_Name(info.CastleId);
        DataMgr.Instance.CSPointInfo.grid_name = _bmBossName.text;
        _bmBossPos.text = info.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomBoss.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomBoss.SetActive(true);
        SetMaplandBtns(9);
    }

    private void PointType_March(PointInfo pinfo)
    {
        // A march point carries its march, so no dictionary lookup is needed. It becomes
        // CSmarchInfo for the retreat, speed-up and details handlers.
        marchinfo mcinfo = pinfo.marchInfo;
        DataMgr.Instance.CSmarchInfo = pinfo.marchInfo;
        Transform poMarch = Finder.GetChild(PopupWindow.transform, "bm_March");
        string userName = mcinfo.UserName;

        UiExtend.SetText(Finder.GetElement<UILabel>(poMarch, "PlayerInfo/lbl_Name"), (UiLabelText)userName);
        // Shows the march's destination. For example, Kingdom_id 3 with Target (120, 45) reads
        // "To: K:3 X:120 Y:45".
        UiExtend.SetText(Finder.GetElement<UILabel>(poMarch, "PosBg/lbl_Pos"), (UiLabelText)string.Format("To: K:{0} X:{1} Y:{2}", mcinfo.Kingdom_id, mcinfo.Target.x, mcinfo.Target.y));

        UnityEngineExtends.SetActive(poMarch, true);

        // Only the player's own marches get rows 40, 41 or 47. Any other player's march uses row
        // 42.
        if (mcinfo.UserID == DataMgr.Instance.UserData.UserId)
        {
            // hero_release_back is checked first, before the list of outbound types.
            if (mcinfo.MType == march_Type.hero_release_back)
            {
                SetMaplandBtns(47);
            }
            else if (mcinfo.MType == march_Type.attack_go ||
                    mcinfo.MType == march_Type.hero_go ||
                    mcinfo.MType == march_Type.march_massing_go ||
                    mcinfo.MType == march_Type.mass_go ||
                    mcinfo.MType == march_Type.resource_go ||
                    mcinfo.MType == march_Type.station_go ||
                    mcinfo.MType == march_Type.trade_go ||
                    mcinfo.MType == march_Type.tribeCastle_go ||
                    mcinfo.MType == march_Type.transport_res_go ||
                    mcinfo.MType == march_Type.transport_army_go ||
                    mcinfo.MType == march_Type.spy_go ||
                    mcinfo.MType == march_Type.league_army_go ||
                    mcinfo.MType == march_Type.league_army_hire ||
                    mcinfo.MType == march_Type.league_donation_go ||
                    mcinfo.MType == march_Type.attack_league_go ||
                    mcinfo.MType == march_Type.aid_army_go ||
                    mcinfo.MType == march_Type.excavate_relic_go ||
                    mcinfo.MType == march_Type.zone_attack_go ||
                    mcinfo.MType == march_Type.zone_army_go)
            {
                SetMaplandBtns(40);
            }
            else if (DataMgr.Instance.Judge_March_Back(mcinfo.MType))
            {
                SetMaplandBtns(41);
            }
            else
            {
                Log.E("检查有非法类型！  MarchType:{0}", mcinfo.MType.ToString());
            }
        }
        else
        {
            SetMaplandBtns(42);
        }
    }

    // 农田信息

    private void ResoureType_nongtian(Vctor2 vec, PointInfo info)
    {
        _bottomRes = Finder.GetChild("Popup/bm_Res").gameObject;
        _bmResPInfo = Finder.GetChild("Popup/bm_Res/PlayerInfo").gameObject;
        _bmResPName = Finder.GetElement<UILabel>("Popup/bm_Res/PlayerInfo/lbl_Name");
        _bmResResName = Finder.GetElement<UILabel>("Popup/bm_Res/lbl_ResName");
        BmResResNum = Finder.GetElement<UILabel>("Popup/bm_Res/lbl_ResNum");
        _bmResPic = Finder.GetElement<UISprite>("Popup/bm_Res/spr_ResPic");
        _bmResPos = Finder.GetElement<UILabel>("Popup/bm_Res/lbl_Pos");

        // The icon is looked up under the key res_ followed by the numeric value of Rtype. For
        // example, Rtype value 2 reads res_2 from the appkeyicon table.
        string resAppKeyString = "res_" + (int)info.Rtype;
        _bmResPic.spriteName = ConfigMgr.Instance.getValue(resAppKeyString, "name", "appkeyicon");

        // A trailing space is added to the name, and the padded text is also what goes into
        // grid_name.
        _bmResResName.text = FGetTableValue.Get_Gather_point_Name(info.CastleId, info.Level) + ' ';
        DataMgr.Instance.CSPointInfo.grid_name = _bmResResName.text;
        // N0 formats the count with group separators and no decimals. For example, 1234567 shows
        // as 1,234,567 under an English culture.
        BmResResNum.text = string.Format("{0:N0}", info.res_army_count);
        _bmResPos.text = info.FormatKxyPos();
        Event.SetButtonClickEvent(_bottomRes.transform.FindChild("NameBg").GetComponent<UIButton>(), OpenAddPanel);

        _bottomRes.SetActive(true);
        _csmarchType = march_Type.resource_go;


        // The point counts as occupied only if the march id stored in LandBuildingInfo at vec is
        // in marchingInfoDictionary, the value is not null and its type is resource_stay.
        if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(DataMgr.Instance.LandBuildingInfo[vec].MarchId) &&
            DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].MarchId] != null &&
            DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].MarchId].MType == march_Type.resource_stay)
        {
            marchinfo mcinfo = DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].MarchId];
            DataMgr.Instance.CSmarchInfo = mcinfo;
            _bmResPInfo.SetActive(true);
            _bmResPName.text = mcinfo.UserName;
            // The row is 6 for the player's own gatherer, 7 for a league member's and 8 for
            // another player's.
            if (mcinfo.UserID == DataMgr.Instance.UserData.UserId)
            {
                SetMaplandBtns(6);
            }
            else if (DataMgr.Instance.Leagueid_Is_My(mcinfo.league_id))
            {
                SetMaplandBtns(7);
            }
            else
            {
                SetMaplandBtns(8);
            }
            // The point's user fields are replaced with the gatherer's, so later handlers such as
            // trade and player info act on the occupant.
            info.userID = mcinfo.UserID;
            info.userName = mcinfo.UserName;
            // Both branches request resource details with a last argument of 0. HireButtonFunc
            // sends the same request with 1.
            C2S.ProtoKingdomMgr.Resource_detail_info_request(vec.x, vec.y, 0);
        }
        else
        {
            _bmResPInfo.SetActive(false);
            // An unoccupied resource point hides the occupant name and uses row 5.
            SetMaplandBtns(5);

            C2S.ProtoKingdomMgr.Resource_detail_info_request(vec.x, vec.y, 0);
        }
    }


    #region buttons

    // 修建王都
    void BtnItemCreatCity()
    {
        // Goes to the point in the player's own kingdom, then sets Move_Castle_Model to 5 and
        // opens the moved panel with the same value 5.
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.CSPointInfo.GridPos, false);
        KindomSceneMgr.Instance.Move_Castle_Model = 5;
        UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 5);
        Close();
    }

    //迁城
    void move_castle()
    {
        // Mode 2 is set before the card usability request and the navigation, so the state is in
        // place when those respond.
        KindomSceneMgr.Instance.Move_Castle_Model = 2;
        NetMgr.Instance.UINetMagicMsg.If_Cards_Can_Used_Request(10029, 10059);
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.CSPointInfo.GridPos, false);
        Close();
    }

    // 占领
    void BtnItemShowZhanling()
    {
        // The popup closes first. The march then starts with the type the filler put in
        // _csmarchType.
        Close();
        march_pre_info pre_info = new march_pre_info();
        pre_info.m_type = _csmarchType;
        pre_info.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        pre_info.Pos = DataMgr.Instance.CSPointInfo.GridPos;
        OpenMarchPrepareOrExpeditionSelect(pre_info);
    }

    //盟友建城
    void BtnCreat_AllianceCastle()
    {
        // League gold equal to the creation cost is enough. If the gold is short, only the union_4
        // notice is shown.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold >= DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 4);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_4"), false);
        }
    }

    //盟友迁城
    void BtnMove_AllianceCastle()
    {
        // Alliance castle move uses mode 1, set before navigating and before the moved panel opens
        // with that same value.
        KindomSceneMgr.Instance.Move_Castle_Model = 1;
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.CSPointInfo.GridPos, false);

        Close();
        UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 1);
    }

    // 查看玩家信息
    void BtnItemOpenPlayerInfo()
    {
        // When the selected march targets the tapped cell, map info for that cell is requested in
        // the march's kingdom. Otherwise the kingdom popup opens with 1.
        if (DataMgr.Instance.CSmarchInfo != null &&
            DataMgr.Instance.CSmarchInfo.Target == DataMgr.Instance.CSPointInfo.GridPos)
        {
            C2S.ProtoKingdomMgr.Get_Targert_Mapinfo_Request(_pointInfo.GridPos.x, _pointInfo.GridPos.y, DataMgr.Instance.CSmarchInfo.Kingdom_id);
        }
        else
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_KingdomPop, 1);
        }

        Close();
    }

    //查看联盟信息
    void Btn_Alliance_Check()
    {
        // The tapped point's league id is passed as the page argument.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, DataMgr.Instance.CSPointInfo.league_id);
    }

    // 进入City
    void BtnItemGetIntoCity()
    {
        PointInfo point = DataMgr.Instance.CSPointInfo;
        if (point != null)
        {
            // For the player's current castle a GUIDE_ENTER_UI event with 1 is sent instead of a
            // switch request. Any other castle id sends a switch request without the flag.
            if (point.CastleId == DataMgr.CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(Event_Enum.GUIDE_ENTER_UI, 1));
            }
            else
            {
                NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(point.CastleId, false);
            }
        }
        Close();
    }


    // 查看Buff
    private void OpenCityBuff()
    {
        // Opens the buff list with 0 and leaves this popup open.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuffList, 0);
        
    }

    // 盟友/玩家
    void Btn_Player_Aid_Info()
    {
        // Requests the garrison of the tapped point's castle and closes the popup.
        NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(DataMgr.Instance.CSPointInfo.CastleId);
        Close();
    }

    // 交易
    void BtnItemShowTrade()
    {
        // Uses the point's userID and userName. For resource points the filler replaced these with
        // the gatherer's.
        C2S.ProtoKingdomMgr.Send_Trade_Res_Pre_request(DataMgr.Instance.CSPointInfo.userID, DataMgr.Instance.CSPointInfo.CastleId, DataMgr.Instance.CSPointInfo.userName, 0, ResourceType.ResourceAlliance);
        Close();
    }


    /// <summary>
    /// 侦查
    /// </summary>
    void Btn_Recon_Request()
    {
        //是否和平状态
        if (DataMgr.Instance.CSPointInfo.protected_buff)
        {
            // A protected target only gets an explanatory dialog; no scout request is sent and the
            // popup stays open.
            Log.ETag("march", "target city open peace");
            UIMgr.Instance.PopupDialog(new global::PopDialogArg(I18N.T("alliance_administration_11_1"), I18N.T("scout_info_3"), I18N.T("research_16")));
        }
        else
        {
            UserCastleInfo castleInfo = DataMgr.CurCastleInfo;
            List<int> buff = castleInfo.CityBuffList;
            // Looks for any of four buff ids in the player's own current castle. If none is found
            // the scout page opens at once. Otherwise a confirmation runs the same three steps
            // only when the answer is 1.
            int bid = buff.FindIndex((int x) => { return x == 20101 || x == 20102 || x == 20103 || x == 20104; });
            if (bid == -1)
            {
                // Order: open the scout page with the point, close this popup, then send the scout
                // consume request.
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Recon_Request, DataMgr.Instance.CSPointInfo);
                Close();
                ReconMgr.Instance.send_scout_consume_request();
            }
            else
            {
                UIMgr.Instance.PopupDialog((int select) =>
                {
                    if (select == 1)
                    {
                        UIMgr.Instance.OpenWithObj(EUIPage.UI_Recon_Request, DataMgr.Instance.CSPointInfo);
                        Close();
                        ReconMgr.Instance.send_scout_consume_request();
                    }
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
    }

    // 攻击
    void BtnItemAttack()
    {
        if (TaskGuideMgr.Instance.IsShowing)
        {
            TaskGuideMgr.Instance.Hide_Hand();
        }

        
        // A tribe camp can be attacked only when its m_state is 0. Any other state shows the
        // prompt_1info_2 notice.
        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_tribecastle)
        {
            //检查野蛮人营地状态
            if (DataMgr.Instance.CSPointInfo.m_state == 0)
            {
                ReqResourceInfoOrOpenExpeditionSelect(march_Type.tribeCastle_go);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_1info_2"), false);
            }
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            // A map_boss row whose type is not "0" needs a league. Without one, a dialog offers
            // GotoAlliance and the method returns before Close, so the popup stays open. Otherwise
            // resource details are requested.
            string boss_type = ConfigMgr.Instance.getValue(DataMgr.Instance.CSPointInfo.CastleId, "type", "map_boss");
            if (boss_type != "0" && DataMgr.Instance.UserData.LeagueId <= 0)
            {
                UIMgr.Instance.PopupDialog(this.GotoAlliance, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("world_boss_21"));
                return;
            }
            C2S.ProtoKingdomMgr.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y, 0);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_guildcastle)
        {
            // A castle of a friendly league needs confirmation through OnCallback_L before the
            // attack flow starts.
            if (Is_MyFriend())
            {
                UIMgr.Instance.PopupDialog(OnCallback_L, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("union_friendship_7"));
            }
            else
            {
                Attack_league_castle();
            }

        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_Relic)
        {
            // Judge_Peace_Buff returning -1 starts the relic march at once. Any other value asks
            // for confirmation first.
            if (UIUsefulTool.Judge_Peace_Buff() == -1)
            {
                RealAttackRelic();
            }
            else
            {
                UIMgr.Instance.PopupDialog((int select) =>
                {
                    if (select == 1)
                    {
                        RealAttackRelic();
                    }
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        else
        {
            // Every other type, such as player castles, takes the attack_go path, with the same
            // friendly-league confirmation.
            if (Is_MyFriend())
            {
                UIMgr.Instance.PopupDialog(OnCallback_P, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("union_friendship_7"));
            }
            else
            {
                Attack_Player_Castle();
            }
        }

        // Runs after every branch except the early return for a league-only boss.
        Close();
    }

    // 研究
    void BtnItemResearch()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Technology);
    }

    // 种族
    void BtnItemOpenRace()
    {
        Close();
        // The race page gets the numeric race of the player's own current castle.
        UIMgr.Instance.OpenWithInt(EUIPage.Ui_Race_Detail, (int)DataMgr.CurCastleInfo.Race);
    }

    // 魔法
    void BtnItemOpenMagicUi()
    {
        Close();
        // Magic needs at least one magic building in the player's current castle. With none, a
        // dialog is shown and nothing is requested.
        if (DataMgr.Instance.GetCityBuildCountByType(DataMgr.CCastleGuid, BuildingType.btype_magic) == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_1info_3"));
            return;
        }
        Vctor2 @params = DataMgr.Instance.CSPointInfo.GridPos;
        // The target castle id comes from LandBuildingInfo at the point. It is stored in
        // magic_targert_castleID before any request goes out.
        int castleid = DataMgr.Instance.LandBuildingInfo[@params].CastleId;
        NetMgr.Instance.UINetMagicMsg.magic_targert_castleID = castleid;
        // When the target is one of the player's own castles (found in CastlesInfo), magic info is
        // requested directly. Other castles go through the same four-buff confirmation used for
        // scouting.
        if (DataMgr.Instance.CastlesInfo.Find((UserCastleInfo x) => { return x.GUID == castleid; }) == null)
        {
            UserCastleInfo castleInfo = DataMgr.CurCastleInfo;
            List<int> buff = castleInfo.CityBuffList;
            int bid = buff.FindIndex((int x) => { return x == 20101 || x == 20102 || x == 20103 || x == 20104; });
            if (bid == -1)
            {
                NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(@params);
            }
            else
            {
                UIMgr.Instance.PopupDialog((int select) =>
                {
                    if (select == 1)
                    {
                        NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(@params);
                    }
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        else
        {
            NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(@params);
        }
    }

    /// <summary>
    /// True only when the player is in a league and the point's league id is in
    /// m_Friendly_League_List. For example, friendly list [12, 40] and point league 40 gives true.
    /// </summary>
    bool Is_MyFriend()
    {
        if (DataMgr.Instance.UserData.LeagueId != 0)
        {
            for (int i = 0; i < DataMgr.Instance.AlliaCasDataMgr.m_Friendly_League_List.Count; i++)
            {
                if (DataMgr.Instance.CSPointInfo.league_id == DataMgr.Instance.AlliaCasDataMgr.m_Friendly_League_List[i])
                {
                    return true;
                }
            }
        }
        return false;
    }

    //点详情按钮
    void Open_Detial_Info()
    {
        // Guard in case no point is selected.
        if (DataMgr.Instance.CSPointInfo == null) return;
        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            // Monster points open the monster page with 0 when the map_boss type is "0", and with
            // 3 otherwise. Camps use 1 and relics use 2.
            if (ConfigMgr.Instance.getValue(DataMgr.Instance.CSPointInfo.CastleId, "type", "map_boss") == "0")
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_monster_thatPOP, 0);
            }
            else
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_monster_thatPOP, 3);
            }
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_tribecastle)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_monster_thatPOP, 1);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_resourcepoint)
        {
            UIMgr.Instance.Open(EUIPage.UI_FarmPOP);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_march)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_March_Army_Detail, DataMgr.Instance.CSmarchInfo);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_Relic)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_monster_thatPOP, 2);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_MagicNet)
        {
            Btn_Node_Rule();
        }

        // This check runs after the type branch, not instead of it. A station_stay march opens the
        // march detail page whatever the point type.
        if (DataMgr.Instance.CSmarchInfo != null)
        { 
            if (DataMgr.Instance.CSmarchInfo.MType == march_Type.station_stay)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_March_Army_Detail, DataMgr.Instance.CSmarchInfo);
            }
        }
    }

    //撤退
    void BtnItemArmyGoBack()
    {
        if (DataMgr.Instance.CSmarchInfo != null)
        {
            // A stationary march (resource_stay, station_stay or excavate_relic_stay) is returned
            // by a server request. Any other march is recalled through
            // KindomSceneMgr.Get_March_Back.
            if (DataMgr.Instance.CSmarchInfo.MType == march_Type.resource_stay || DataMgr.Instance.CSmarchInfo.MType == march_Type.station_stay || DataMgr.Instance.CSmarchInfo.MType == march_Type.excavate_relic_stay)
            {
                C2S.ProtoKingdomMgr.Sendmarch_ReturnRequest(DataMgr.Instance.CSmarchInfo.marchID);
            }
            else
            {
                KindomSceneMgr.Instance.Get_March_Back(DataMgr.Instance.CSmarchInfo.marchID);
            }
        }
        Close();
    }


    //雇佣
    void HireButtonFunc()
    {
        // Same resource detail request as the fillers, but with 1 as the last argument. The popup
        // stays open.
        C2S.ProtoKingdomMgr.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y, 1);
    }

    //捐献
    void Btn_Alliance_Donation()
    {
        Close();
        // Closes first, then requests donation info with 0 and names the donate page to open.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
    }

    //进入联盟界面
    void Btn_Enter_Alliance()
    {
        Close();
        // Closes the popup and sends a GUIDE_ENTER_UI event with 2.
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(Event_Enum.GUIDE_ENTER_UI, 2));
    }
    //加速
    void BtnItemSpeedUp_March()
    {
        // Looks for the selected march's bar in the player's current castle. If none is found it
        // logs the march id, and in both cases the popup closes.
        var bar = DataMgr.Instance.GetCitymarchBarInfoByID(DataMgr.CCastleGuid, DataMgr.Instance.CSmarchInfo.marchID);
        if (bar != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(bar));
        }
        else
        {
            Log.ETag("ui", "cant found the marchid {0}", DataMgr.Instance.CSmarchInfo.marchID);
        }
        Close();
    }

    //检查圣物信息
    void Check_Relic_Detial()
    {
        // Relic details use the standard request with 0. The popup stays open.
        C2S.ProtoKingdomMgr.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y, 0);
    }

    //开始挖掘圣物
    void Excavate_Relic_Detial()
    {
        // Without StationStayMarchInfo the handling popup opens directly, with m_Type 0 and the
        // relic's id, level and life values. Otherwise the expedition chooser opens with an
        // excavate_relic_go march, and its DoSrcAction opens the same popup without setting
        // m_Type.
        if (DataMgr.Instance.StationStayMarchInfo == null)
        {
            Hand_Holy_Info info = new Hand_Holy_Info();
            info.m_Type = 0;
            info.Relic_Type_id = DataMgr.Instance.CSPointInfo.m_Relic_id;
            info.Relic_level = DataMgr.Instance.CSPointInfo.m_Relic_Level;
            info.cur_num = DataMgr.Instance.CSPointInfo.m_cur_life;
            info.total_num = DataMgr.Instance.CSPointInfo.m_total_life;

            UIMgr.Instance.OpenWithObj(EUIPage.UI_Holy_handlingPOP, info);
        }
        else
        {
            march_pre_info pre_info = new march_pre_info()
            {
                m_type = march_Type.excavate_relic_go,
                KindomId = DataMgr.Instance.CSPointInfo.kingid,
                Pos = DataMgr.Instance.CSPointInfo.GridPos,
            };
            ExpeditionInfo expedition_info = new ExpeditionInfo()
            {
                PreInfo = pre_info,
                DoSrcAction = () =>
                {
                    Hand_Holy_Info src = new Hand_Holy_Info
                    {
                        Relic_Type_id = DataMgr.Instance.CSPointInfo.m_Relic_id,
                        Relic_level = DataMgr.Instance.CSPointInfo.m_Relic_Level,
                        cur_num = DataMgr.Instance.CSPointInfo.m_cur_life,
                        total_num = DataMgr.Instance.CSPointInfo.m_total_life,
                    };
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Holy_handlingPOP, src);
                },
            };
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Expedition_Select, expedition_info);
        }
    }

    //跳转联盟信息
    void GotoAlliance()
    {
        // Used as the dialog callback when a league-only boss is attacked without a league.
        UIMgr.Instance.Open(EUIPage.UI_AllianceNew);
    }

    //查看节点信息
    void Btn_Node_View()
    {
        // The node is identified by the point's m_Relic_id.
        AreaNodeData.Instance.GetAreaNodeInfo(DataMgr.Instance.CSPointInfo.m_Relic_id);
    }

    //节点驻军
    void Btn_Node_army()
    {
        // Without StationStayMarchInfo the garrison page opens for the node. Otherwise a
        // zone_army_go march carries the node id in m_Count.
        if (DataMgr.Instance.StationStayMarchInfo == null)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_Garrison, DataMgr.Instance.CSPointInfo.m_Relic_id);
        }
        else
        {
            march_pre_info pre_info = new march_pre_info()
            {
                m_type = march_Type.zone_army_go,
                KindomId = DataMgr.Instance.CSPointInfo.kingid,
                Pos = DataMgr.Instance.CSPointInfo.GridPos,
                m_Count = DataMgr.Instance.CSPointInfo.m_Relic_id,
            };
            OpenMarchPrepareOrExpeditionSelect(pre_info);
        }
    }

    //前往节点商店
    void Btn_Node_shop()
    {
        // The node shop needs a league and shows magic_net_33 otherwise.
        if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_33"), false);
            return;
        }
        AreaNodeData.Instance.OpenAreaShop(DataMgr.Instance.CSPointInfo.m_Relic_id);
    }

    //进攻节点
    void Btn_Node_attack()
    {
        // Three checks run in order and the first to fail shows its notice: a league is needed,
        // the node's m_state must not be 0, and MagicNet_AllowAttack must pass.
        if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"), false);
            return;
        }
        if (DataMgr.Instance.CSPointInfo.m_state == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("node_tips_1"), false);
            return;
        }
        if (!MagicNet_AllowAttack())
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_37"), false);
            return;
        }

        Attack_Magic_Net();
    }

    //集结节点
    void Btn_Node_Massattack()
    {
        // Same three checks as a single node attack, then the mass timer page opens.
        if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"), false);
            return;
        }
        if (DataMgr.Instance.CSPointInfo.m_state == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("node_tips_1"), false);
            return;
        }
        if (!MagicNet_AllowAttack())
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_37"), false);
            return;
        }
        UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer);
    }

    //区域属性
    void Btn_Node_Rule()
    {
        // Zhixu is the default, and a relic level of 1 switches it to Fengyin.
        WordPopType pop_type = WordPopType.Zhixu;
        if (DataMgr.Instance.CSPointInfo.m_Relic_Level == 1)
        {
            pop_type = WordPopType.Fengyin;
        }
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Word_Pop, new WordPopInfo() { PopType = pop_type });
    }

    #endregion

    #region datapanel

    /// <summary>
    /// Refuses duplicates: if a saved entry has the same kingdom id and grid position, a notice is
    /// shown. Otherwise a CollInfo named after the point's current grid_name is sent with
    /// OPEN_COLLECT_ADD_PANEL.
    /// </summary>
    private void OpenAddPanel()
    {
        foreach (CollInfo info in DataMgr.Instance.CollListInfo.Values)
        {
            if (info.kingid == DataMgr.Instance.CSPointInfo.kingid && info.PosId == DataMgr.Instance.CSPointInfo.GridPos)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_1info_5"), false);
                return;
            }
        }
        CollInfo temp = new CollInfo();
        temp.cName = DataMgr.Instance.CSPointInfo.grid_name;
        temp.kingid = DataMgr.Instance.CSPointInfo.kingid;
        temp.PosId = DataMgr.Instance.CSPointInfo.GridPos;

        EventMgr.Instance.DispatchEvent<CollInfo>(new CoreEvent<CollInfo>(Event_Enum.OPEN_COLLECT_ADD_PANEL, temp));
    }
    #endregion

    #region button logic

    void ReqResourceInfoOrOpenExpeditionSelect(march_Type type)
    {
        // Without StationStayMarchInfo the resource detail request goes out at once. Otherwise the
        // expedition chooser gets the march type and a copy of the position, and choosing an
        // expedition sends the same request.
        if (DataMgr.Instance.StationStayMarchInfo == null)
        {
            C2S.ProtoKingdomMgr.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y, 0);
        }
        else
        {
            march_pre_info pre_info = new march_pre_info()
            {
                m_type = type,
                KindomId = DataMgr.Instance.CSPointInfo.kingid,
                Pos = new Vctor2(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y)
            };
            ExpeditionInfo expedition_info = new ExpeditionInfo()
            {
                DoSrcAction = () =>
                {
                    C2S.ProtoKingdomMgr.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridPos.x, DataMgr.Instance.CSPointInfo.GridPos.y, 0);
                },
                PreInfo = pre_info,
            };
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Expedition_Select, expedition_info);
        }
    }

    #region attack

    // Pop
    void OnCallback_L(int ret)
    {
        // The dialog answer 1 continues to the league castle attack; any other answer does
        // nothing.
        if (ret == 1)
        {
            Attack_league_castle();
        }
    }

    void Attack_league_castle()
    {
        // Same peace check as the relic attack: -1 attacks at once, any other value asks first.
        if (UIUsefulTool.Judge_Peace_Buff() == -1)
        {
            RealAttackLeagueCastle();
        }
        else
        {
            UIMgr.Instance.PopupDialog((int select) =>
            {
                if (select == 1)
                {
                    RealAttackLeagueCastle();
                }
            }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
        }
    }

    void RealAttackLeagueCastle()
    {
        // League castle attacks march with attack_league_go.
        march_pre_info pre_info = new march_pre_info()
        {
            KindomId = DataMgr.Instance.CSPointInfo.kingid,
            Pos = DataMgr.Instance.CSPointInfo.GridPos,
            m_type = march_Type.attack_league_go,
        };
        OpenMarchPrepareOrExpeditionSelect(pre_info);
    }

    void RealAttackRelic()
    {
        // Attacking a relic uses excavate_relic_go, the same type as the expedition path in
        // Excavate_Relic_Detial.
        march_pre_info pre_info = new march_pre_info()
        {
            KindomId = DataMgr.Instance.CSPointInfo.kingid,
            Pos = DataMgr.Instance.CSPointInfo.GridPos,
            m_type = march_Type.excavate_relic_go,
        };
        OpenMarchPrepareOrExpeditionSelect(pre_info);
    }

    /// <summary>
    /// The dialog answer 1 continues to the player castle attack.
    /// </summary>
    void OnCallback_P(int ret)
    {
        if (ret == 1)
        {
            Attack_Player_Castle();
        }
    }

    void Attack_Player_Castle()
    {
        // Same peace check and confirmation as the league castle path.
        if (UIUsefulTool.Judge_Peace_Buff() == -1)
        {
            RealAttackPlayerCastle();
        }
        else
        {
            UIMgr.Instance.PopupDialog((int select) =>
            {
                if (select == 1)
                {
                    RealAttackPlayerCastle();
                }
            }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
        }
    }

    /// <summary>
    /// Player castle attacks march with attack_go.
    /// </summary>
    void RealAttackPlayerCastle()
    {
        march_pre_info pre_info = new march_pre_info()
        {
            KindomId = DataMgr.Instance.CSPointInfo.kingid,
            Pos = DataMgr.Instance.CSPointInfo.GridPos,
            m_type = march_Type.attack_go,
        };
        OpenMarchPrepareOrExpeditionSelect(pre_info);
    }


    void Attack_Magic_Net()
    {
        // Node attacks march with zone_attack_go. The callers have already checked league, node
        // state and MagicNet_AllowAttack.
        march_pre_info pre_info = new march_pre_info()
        {
            KindomId = DataMgr.Instance.CSPointInfo.kingid,
            Pos = DataMgr.Instance.CSPointInfo.GridPos,
            m_type = march_Type.zone_attack_go,
        };
        OpenMarchPrepareOrExpeditionSelect(pre_info);
    }


    /// <summary>
    /// Central router for march preparation. With no StationStayMarchInfo the prepare page opens at
    /// once. Otherwise the expedition chooser opens first and its DoSrcAction opens the prepare
    /// page, so both paths end there with the same march_pre_info.
    /// </summary>
    void OpenMarchPrepareOrExpeditionSelect(march_pre_info info)
    {
        Log.D("OpenMarchPrepareOrExpeditionSelect m_type:{0}", info.m_type.ToString());
        if (DataMgr.Instance.StationStayMarchInfo == null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, info);
        }
        else
        {
            ExpeditionInfo expedition_info = new ExpeditionInfo()
            {
                DoSrcAction = () =>
                {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, info);
                },
                PreInfo = info,
            };
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Expedition_Select, expedition_info);
        }

    }

    #endregion

    bool MagicNet_AllowAttack()
    {

        // Nodes below level 2 can always be attacked. From level 2 up, the node's higher_level
        // cell in map_zone_node is read as a list of ints, and the attack is allowed if the league
        // occupies any listed zone. For example, list [301, 302] with 302 occupied gives true, and
        // an empty list gives false.
        if (DataMgr.Instance.CSPointInfo.m_Relic_Level >= 2)
        {
            int info_id = DataMgr.Instance.CSPointInfo.m_Relic_id;

            List<int> zone_need_list = StringExtend.ToIntArray(ConfigMgr.Instance.getValue(info_id, "higher_level", "map_zone_node"));
            for (int i = 0; i < zone_need_list.Count; i++)
            {
                for (int j = 0; j < DataMgr.Instance.AlliaCasDataMgr.List_Zone_Occupy.Count; j++)
                {
                    if (DataMgr.Instance.AlliaCasDataMgr.List_Zone_Occupy[j] == zone_need_list[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    #endregion

    /// <summary>
    /// Nothing to release here, since widget references are fetched again on each show.
    /// </summary>
    protected override void DoDispose()
    {
        
    }
}
