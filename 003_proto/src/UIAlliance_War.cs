/*
 * Builds the alliance war panel from a list of League_FightInfo records. It sorts each record into
 * a mass (rally), attack or defence bucket by fight_type, then fills one NGUI grid per bucket with
 * item rows and stacks the three section widgets downward from y = 477. Attack and defence rows
 * are made by writing the shared WarItem template's labels and sprites, then cloning it. Mass rows
 * are cloned from MassItem and filled afterwards. The per-section counters and widget heights set
 * layout, and every section must be built in the order mass, attack, defence. Delete events remove
 * or convert single rows and re-stack the sections, and Union_Update_Page rebuilds the whole panel
 * from a fresh list.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 联盟战争
/// </summary>
public class UIAlliance_war : UIBase
{
    #region Other Fields
    /// <summary>
    /// Raw list as received, first from the open arguments and later from Union_Update_Page.
    /// DisPos_Info splits it into the three lists below.
    /// </summary>
    private List<League_FightInfo> _mInfo = new List<League_FightInfo>();
    readonly List<League_FightInfo> m_Mass_info = new List<League_FightInfo>(); //集结
    readonly List<League_FightInfo> m_Attack_info = new List<League_FightInfo>();   //进攻
    readonly List<League_FightInfo> m_Defence_info = new List<League_FightInfo>();   //防守
    /// <summary>
    /// Row transforms spawned into each grid. Delete events search these by GameObject name, and
    /// Clear_All_Info destroys them.
    /// </summary>
    readonly List<Transform> m_List_Mass_GO = new List<Transform>();//集结
    readonly List<Transform> m_List_Attack_GO = new List<Transform>();//进攻
    readonly List<Transform> m_List_Defence_GO = new List<Transform>();//防守
    #endregion
    #region 刷新界面的变量
    /// <summary>
    /// Section sizes used for visibility and vertical stacking. They start equal to the info list
    /// counts, but delete handlers decrement only these counters and never the info lists.
    /// </summary>
    private int m_mass_count;
    private int m_Attack_count;
    private int m_Defence_count;

    /// <summary>
    /// Row templates read from the prefab. Rows are cloned from them and are never shown directly.
    /// </summary>
    private Transform m_MassItem;
    private Transform m_WarItem;

    /// <summary>
    /// The labels and sprites from here to m_Spr_ETag live inside the WarItem template, not in any
    /// clone. Init_Attack and Init_Defence overwrite them before each clone is made.
    /// </summary>
    private UILabel m_lbl_MName;       //攻击方名称
    private UILabel m_lbl_EName;       //被攻击方名称
    private UISprite m_Spr_MIcon;       //攻击方头像
    private UISprite m_Spr_EIcon;       //被攻击方头像
    private UISprite m_Spr_MTag;        //攻击方标识
    private UISprite m_Spr_ETag;        //被攻击方标识
    private UIWidget m_Widget_Mass;     //集结面板
    private UIWidget m_Widget_Attack;   //进攻面板
    private UIWidget m_Widget_Defence;   //防守面板

    private UIGrid m_Grid_Mass;//集结Grid
    private UIGrid m_Grid_Attack;//进攻Grid
    private UIGrid m_Grid_Defence;//防守Grid

    private UIButton btn_close;
    #endregion

    #region override Methods
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the panel prefab from the "ui.ab" bundle; the loaded asset is handed to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_warUI");
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<string>(EventId.Union_Delete_Mass_Item, Event_Delete_Mass_Item);
        EventMgr.Instance.AddEventListener<string>(EventId.Union_Delete_Attack_Item, Event_Delete_Attack_Item);
        EventMgr.Instance.AddEventListener<string>(EventId.Union_Delete_Defence_Item, Event_Delete_Defence_Item);
        EventMgr.Instance.AddEventListener<List<League_FightInfo>>(EventId.Union_Update_Page, Event_Update_Page);
    }



    protected override void fillContent()
    {
        // The open argument must be a List<League_FightInfo>. InitFields walks it right away
        // through DisPos_Info.
        _mInfo = GetArgData<List<League_FightInfo>>();
        InitFields();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<string>(EventId.Union_Delete_Mass_Item, Event_Delete_Mass_Item);
        EventMgr.Instance.RemoveEventListener<string>(EventId.Union_Delete_Attack_Item, Event_Delete_Attack_Item);
        EventMgr.Instance.RemoveEventListener<string>(EventId.Union_Delete_Defence_Item, Event_Delete_Defence_Item);
        EventMgr.Instance.RemoveEventListener<List<League_FightInfo>>(EventId.Union_Update_Page, Event_Update_Page);
    }

    protected override void afterFillContent()
    {
        // Hides the alliance main page while this panel is up. Dispose shows it again.
        Show_Hide_Page(false);
    }


    public override void Dispose()
    {
        // Shows the alliance main page again before base teardown runs.
        Show_Hide_Page(true);
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        // Runs the close button's onClick list, which InitFields bound to Btn_ClosePanel, so the
        // back action closes the panel the same way as the button.
        EventDelegate.Execute(btn_close.onClick);
    }
    #endregion
    #region Private Methods
    private void InitFields()
    {
        getElement<UILabel>("Top_title/Bg/lbl_Title").text = I18N.T("union_battle_20");// 联盟战争
        btn_close = getElement<UIButton>("Top_title/Btn_Return");
        SetButtonClickEvent(btn_close, Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Bottom_Btn/Btn_dissolution"), Open_War_Record_UI);
        getElement<UILabel>("Bottom_Btn/Btn_dissolution/Lbl_War").text = I18N.T("mass_33");
        getChild("Drag_panel");
        // Labels set on a template here are carried into every clone made from it later.
        m_MassItem = getChild("MassItem");
        getElement<UILabel>(m_MassItem, "Bar_right/Lbl_des").text = I18N.T("union_battle_25"); //守备军:
        m_WarItem = getChild("WarItem");
        m_lbl_MName = getElement<UILabel>(m_WarItem, "Lbl_M_name");
        m_lbl_EName = getElement<UILabel>(m_WarItem, "Lbl_E_name");
        m_Spr_MIcon = getElement<UISprite>(m_WarItem, "Icon_attack_Head");
        m_Spr_EIcon = getElement<UISprite>(m_WarItem, "Icon_Defense_Head");
        m_Spr_MTag = getElement<UISprite>(m_WarItem, "Icon_attack");
        m_Spr_ETag = getElement<UISprite>(m_WarItem, "Icon_Defense");
        getElement<UILabel>(m_WarItem, "Lbl_des").text = I18N.T("union_battle_28");

        // Each of the three section widgets holds a Title label and a Grid, and is stacked
        // vertically by the *_POS methods.
        m_Widget_Mass = getElement<UIWidget>("Drag_panel/Mass");
        m_Widget_Attack = getElement<UIWidget>("Drag_panel/Attack");
        m_Widget_Defence = getElement<UIWidget>("Drag_panel/Defence");

        m_Grid_Mass = getElement<UIGrid>(m_Widget_Mass.transform, "Grid");
        m_Grid_Attack = getElement<UIGrid>(m_Widget_Attack.transform, "Grid");
        m_Grid_Defence = getElement<UIGrid>(m_Widget_Defence.transform, "Grid");

        Transform _Att_Lbl = m_Widget_Attack.transform.FindChild("Title");
        Transform _Def_Lbl = m_Widget_Defence.transform.FindChild("Title");

        getElement<UILabel>(m_Widget_Mass.transform, "Title/lbl_Title").text = I18N.T("union_battle_21");
        getElement<UILabel>(m_Widget_Attack.transform, "Title/lbl_Title").text = I18N.T("union_battle_26");
        getElement<UILabel>(m_Widget_Defence.transform, "Title/lbl_Title").text = I18N.T("union_battle_27");

        // Order matters: DisPos_Info fills the counters and lists first. Init_Attack positions
        // itself from the mass widget's height, which Init_Mass sets. Init_Defence positions
        // itself from both heights.
        DisPos_Info();
        Init_Mass();
        Init_Attack();
        Init_Defence();
    }

    /// <summary>
    /// Counters are added to, not reset, so Clear_All_Info must run before a second call.
    /// Event_Update_Page does this. A fight_type outside 0–12 is dropped silently.
    /// </summary>
    private void DisPos_Info()
    {
        for (int i = 0; i < _mInfo.Count; i++)
        {
            switch (_mInfo[i].fight_type)
            {
                case 0:
                case 1:
                case 9://进攻
                    m_Attack_count++;
                    m_Attack_info.Add(_mInfo[i]);
                    break;
                case 2:
                case 3:
                case 10://防守
                    m_Defence_count++;
                    m_Defence_info.Add(_mInfo[i]);
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 11:
                case 12://集结
                    m_mass_count++;
                    m_Mass_info.Add(_mInfo[i]);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Fills one mass row. It names the row after mass_id, which delete events and Open_Mass_UI
    /// rely on. It then sets the join button, the countdown, the army count, the sponsor and the
    /// target. The target details come from a different defender field depending on fight_type.
    /// </summary>
    private void SetLeagueFightInfo(Transform trans, League_FightInfo fightInfo)
    {
        Mass_B_Info _info = fightInfo.mass_attacker;
        Player_FightInfo _info2 = fightInfo.player_defender;
        Magic_NetInfo _info3 = fightInfo.Net_defender;
        Tribe_GroundInfo _info4 = fightInfo.tribe_defender;
        League_CastleFightInfo _info5 = fightInfo.lcastle_defender;
        int _type = fightInfo.fight_type;
        UIButton _go_btn = trans.GetComponent<UIButton>();
        Transform _btn = getChild(trans, "Btn");
        UILabel _lbl_Sponsor = getElement<UILabel>(trans, "Lbl_Sponsor");
        UILabel _lbl_Targert = getElement<UILabel>(trans, "Lbl_Targert");
        UILabel _lbl_Num = getElement<UILabel>(trans, "Bar_left/Lbl_num");
        UILabel _lbl_T_Pos = getElement<UILabel>(trans, "Lbl_T_Pos");
        UILabel _lbl_S_Pos = getElement<UILabel>(trans, "Lbl_S_Pos");
        Log.E("League_FightInfo**{0}", fightInfo.fight_type);

        // The row's name becomes the mass_id text, for example "1024". Open_Mass_UI parses it back
        // with int.Parse, and Event_Delete_Mass_Item compares it with its event string.
        trans.name = _info.mass_id.ToString();

        // The join button shows only for an open mass (mass_state 0) started by the player's own
        // alliance. Closed masses or other alliances' masses get a disabled, hidden button.
        if (_info.mass_state == 0 && _info.league_flag == DataMgr.Instance.UserData.LeagueTag)
        {
            _go_btn.enabled = true;
            _btn.SetActive(true);
        }
        else
        {
            _go_btn.enabled = false;
            _btn.SetActive(false);
        }
        // An open mass counts down with the mass's own timer. Once mass_state is not 0, the row
        // switches to the fight record's timer. Event_Delete_Mass_Item uses that second timer when
        // it converts a row.
        if (_info.mass_state == 0)
            trans.gameObject.AddComponent<AllianceWar_Item>().Init_Mass(trans, _info.total_time, _info.left_time);
        else
            trans.gameObject.AddComponent<AllianceWar_Item>().Init_Mass(trans, fightInfo.total_time, fightInfo.left_time);

        // "N0" adds group separators, so under an English culture 12345 of 20000 troops reads
        // 12,345/20,000.
        _lbl_Num.text = I18N.T("union_battle_24") + _info.cur_army.ToString("N0") + "/" + _info.allow_army.ToString("N0");

        // The tap-to-open handler uses the same condition as the button above, but it reads the
        // tag from LeagueData instead of UserData.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueTag == _info.league_flag && _info.mass_state == 0)
            UIEventListener.Get(trans).onClickTransform = Open_Mass_UI;

        _lbl_Sponsor.text = string.Concat(I18N.T("union_battle_22"), "(" + _info.league_flag + ")" + _info.user_name);
        Init_Pos(_lbl_S_Pos, _info);

        // Of the mass fight types, 4 and 6 target a player, 5 and 7 a league castle, and 11 and 12
        // the Net_defender. Type 8 falls through to the default branch, which looks up a barbarian
        // camp name by id.
        switch (_type)
        {
            case 4:
            case 6://集结己方玩家
                Init_Pos(_lbl_T_Pos, _info2);
                // Player targets get the "(tag)" prefix only when league_tag is not null. An empty
                // tag still prints "()".
                if (_info2.league_tag != null)
                    _lbl_Targert.text = I18N.T("union_battle_23") + "(" + _info2.league_tag + ")" + _info2.player_name;
                else
                    _lbl_Targert.text = I18N.T("union_battle_23") + _info2.player_name;// 目标： 
                break;
            case 5:
            case 7://集结己方联盟
                Init_Pos(_lbl_T_Pos, _info5);
                _lbl_Targert.text = I18N.T("union_battle_23") + "(" + _info5.league_tag + ")" + I18N.T("union_battle_29");// 目标： 
                break;
            case 11://集结魔神建造者
            case 12://集结魔神传承者
                Init_Pos(_lbl_T_Pos, _info3);
                if (string.IsNullOrEmpty(_info3.league_tag))
                    _lbl_Targert.text = I18N.T("union_battle_23") + _info3._name;
                else
                    _lbl_Targert.text = I18N.T("union_battle_23") + "(" + _info3.league_tag + ")" + _info3._name;// 目标： 
                break;
            default://集结野蛮人
                Init_Pos(_lbl_T_Pos, _info4);
                string _name = FGetTableValue.Get_Barbarian_camp_Name(_info4.id.ToString());
                _lbl_Targert.text = I18N.T("union_battle_23") + _name;// 目标： 
                break;
        }
    }

    private void Init_Mass()
    {
        // Visibility is set first, so an empty mass section is hidden before the early return.
        Init_Mass_POS();
        if (m_Mass_info.Count == 0)
            return;
        if (m_MassItem == null)
        {
            Log.ETag("war", "m_MassItem is null");
            return;
        }
        for (int i = 0; i < m_Mass_info.Count; i++)
        {
            League_FightInfo _info = m_Mass_info[i];

            // A failed clone is logged and skipped. The height below still counts it, since it
            // uses m_Mass_info.Count.
            Transform _obj = m_MassItem.InstantiateObj();
            if (_obj == null)
            {
                Log.ETag("war", "m_MassItem ins fail");
            }
            else
            {
                UIUsefulTool.SetGridChild(_obj, m_Grid_Mass.transform);
                SetLeagueFightInfo(_obj, _info);
                m_List_Mass_GO.Add(_obj);
            }
        }
        // Lets the grid re-lay its children on its next update.
        m_Grid_Mass.repositionNow = true;
        // Each mass row takes 150 units under a 60-unit title, so 2 rows make the widget 60 +
        // 2*150 = 360 tall.
        m_Widget_Mass.height = 60 + m_Mass_info.Count * 150;
    }

    /// <summary>
    /// Toggles the mass section on m_mass_count, which delete events lower, and not on m_Mass_info.
    /// </summary>
    private void Init_Mass_POS()
    {
        if (m_mass_count <= 0)
            m_Widget_Mass.gameObject.SetActive(false);
        else
            m_Widget_Mass.gameObject.SetActive(true);
    }

    private void Init_Attack()
    {
        Init_Attack_POS();
        if (m_Attack_info.Count == 0)
            return;
        for (int i = 0; i < m_Attack_info.Count; i++)
        {
            // Defaults to VIP level 1 when the attacker name is plain text and not a JSON payload.
            int _vip_lv = 1;
            JsonTool _json = new JsonTool(m_Attack_info[i].player_attacker.player_name);
            // When JsonTool reports the name as its JSON form, the record's player_name is
            // replaced by the embedded "name" value, and "vip_level" must parse as an int.
            if (_json.GetIsNew())
            {
                m_Attack_info[i].player_attacker.player_name = _json.GetJsonValue("name").ToString();
                _vip_lv = int.Parse(_json.GetJsonValue("vip_level").ToString());
            }
            m_lbl_MName.text = "(" + m_Attack_info[i].player_attacker.league_tag + ")" + m_Attack_info[i].player_attacker.player_name;
            m_Spr_MIcon.transform.SetPlayerHeadIconGroup("icon", m_Attack_info[i].player_attacker.icon_id, _vip_lv);
            // In attack rows the player's side is the attacker, so the attacker tag sprite goes on
            // the M side and the alliance tag sprite on the E side. Init_Defence swaps the two.
            m_Spr_MTag.spriteName = "Spr_Ditu_ZhanLing";
            // Attack types: 0 is a player defender, 1 is a league castle, and anything else (only
            // 9 reaches here) is the Net_defender.
            if (m_Attack_info[i].fight_type == 0)
            {
                if (m_Attack_info[i].player_defender.league_tag != null)
                    m_lbl_EName.text = "(" + m_Attack_info[i].player_defender.league_tag + ")" + m_Attack_info[i].player_defender.player_name;
                else
                    m_lbl_EName.text = m_Attack_info[i].player_defender.player_name;
                m_Spr_EIcon.transform.SetPlayerHeadIconGroup("icon", m_Attack_info[i].player_defender.icon_id, 1);
            }
            else if (m_Attack_info[i].fight_type == 1)
            {
                m_lbl_EName.text = "(" + m_Attack_info[i].lcastle_defender.league_tag + ")" + I18N.T("union_battle_29");
                m_Spr_EIcon.spriteName = "Email_Union";
            }
            else
            {
                if (m_Attack_info[i].Net_defender.league_tag == null || m_Attack_info[i].Net_defender.league_tag == string.Empty)
                    m_lbl_EName.text = m_Attack_info[i].Net_defender._name;
                else
                    m_lbl_EName.text = "(" + m_Attack_info[i].Net_defender.league_tag + ")" + m_Attack_info[i].Net_defender._name;
                m_Spr_EIcon.spriteName = "Email_Union";
            }
            m_Spr_ETag.spriteName = "Btn_XianShiLianMeng";
            // The template now holds this entry's names and icons, and the clone made here starts
            // with them. Positions are then set on the clone's own labels, so each clone gets its
            // own click target.
            Transform _inst = m_WarItem.InstantiateObj();
            Init_Pos(getElement<UILabel>(_inst, "Lbl_M_Pos"), m_Attack_info[i].player_attacker);
            if (m_Attack_info[i].fight_type == 0)
                Init_Pos(getElement<UILabel>(_inst, "Lbl_E_Pos"), m_Attack_info[i].player_defender);
            else if (m_Attack_info[i].fight_type == 1)
                Init_Pos(getElement<UILabel>(_inst, "Lbl_E_Pos"), m_Attack_info[i].lcastle_defender);
            else
                Init_Pos(getElement<UILabel>(_inst, "Lbl_E_Pos"), m_Attack_info[i].Net_defender);
            // The last argument selects the countdown mode: 0 here for attack rows, 1 in
            // Init_Defence.
            _inst.gameObject.AddComponent<AllianceWar_Item>().Init_Attack_Defence(_inst, m_Attack_info[i].total_time, m_Attack_info[i].left_time, 0);
            UIUsefulTool.SetGridChild(_inst, m_Grid_Attack.transform);
            m_List_Attack_GO.Add(_inst);
        }
        m_Grid_Attack.repositionNow = true;
        // Attack and defence rows take 132 units each, so 3 rows make 60 + 3*132 = 456.
        m_Widget_Attack.height = 60 + m_Attack_info.Count * 132;
    }

    private void Init_Attack_POS()
    {
        if (m_Attack_count <= 0)
            m_Widget_Attack.gameObject.SetActive(false);
        else
        {
            m_Widget_Attack.gameObject.SetActive(true);
            // Attack sits at y 477 when there is no mass section, or directly below it otherwise.
            // For example, a 360-tall mass widget puts attack at 117. The count check keeps a
            // stale mass height from an empty rebuild out of the result.
            if (m_mass_count == 0)
                m_Widget_Attack.transform.localPosition = new Vector3(0f, 477f, 0f);
            else
                m_Widget_Attack.transform.localPosition = new Vector3(0f, 477f - m_Widget_Mass.height, 0f);
        }
    }

    private void Init_Defence()
    {
        Init_Defence_POS();
        if (m_Defence_info.Count <= 0)
            return;
        for (int i = 0; i < m_Defence_info.Count; i++)
        {
            // Roles are mirrored from Init_Attack: the M side shows the alliance member being
            // attacked and the E side shows the attacker.
            m_Spr_MTag.spriteName = "Btn_XianShiLianMeng";
            // Defence types: 2 is a player defender, 3 is a league castle, and anything else (only
            // 10 reaches here) is the Net_defender.
            if (m_Defence_info[i].fight_type == 2)
            {
                m_lbl_MName.text = "(" + m_Defence_info[i].player_defender.league_tag + ")" + m_Defence_info[i].player_defender.player_name;
                // Icons here come from the avatar table by icon_id, not through
                // SetPlayerHeadIconGroup with a VIP level as in attack rows.
                m_Spr_MIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info(m_Defence_info[i].player_defender.icon_id, "icon");
            }
            else if (m_Defence_info[i].fight_type == 3)
            {
                m_lbl_MName.text = "(" + m_Defence_info[i].lcastle_defender.league_tag + ")" + I18N.T("union_battle_29");
                m_Spr_MIcon.spriteName = "Email_Union";
            }
            else
            {
                if (m_Defence_info[i].Net_defender.league_tag == null || m_Defence_info[i].Net_defender.league_tag == string.Empty)
                    m_lbl_MName.text = m_Defence_info[i].Net_defender._name;
                else
                    m_lbl_MName.text = "(" + m_Defence_info[i].Net_defender.league_tag + ")" + m_Defence_info[i].Net_defender._name;
                m_Spr_MIcon.spriteName = "Email_Union";
            }

            if (m_Defence_info[i].player_attacker.league_tag != null)
                m_lbl_EName.text = "(" + m_Defence_info[i].player_attacker.league_tag + ")" + m_Defence_info[i].player_attacker.player_name;
            else
                m_lbl_EName.text = m_Defence_info[i].player_attacker.player_name;
            m_Spr_ETag.spriteName = "Spr_Ditu_ZhanLing";
            m_Spr_EIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info(m_Defence_info[i].player_attacker.icon_id, "icon");
            Transform _inst = m_WarItem.InstantiateObj();
            // Here the attacker's coordinates go on the clone's E label and the defender's on the
            // M label.
            Init_Pos(getElement<UILabel>(_inst, "Lbl_E_Pos"), m_Defence_info[i].player_attacker);
            if (m_Defence_info[i].fight_type == 2)
                Init_Pos(getElement<UILabel>(_inst, "Lbl_M_Pos"), m_Defence_info[i].player_defender);
            else if (m_Defence_info[i].fight_type == 3)
                Init_Pos(getElement<UILabel>(_inst, "Lbl_M_Pos"), m_Defence_info[i].lcastle_defender);
            else
                Init_Pos(getElement<UILabel>(_inst, "Lbl_M_Pos"), m_Defence_info[i].Net_defender);
            _inst.gameObject.AddComponent<AllianceWar_Item>().Init_Attack_Defence(_inst, m_Defence_info[i].total_time, m_Defence_info[i].left_time, 1);
            UIUsefulTool.SetGridChild(_inst, m_Grid_Defence.transform);
            m_List_Defence_GO.Add(_inst);
        }
        m_Grid_Defence.repositionNow = true;
        m_Widget_Defence.height = 60 + m_Defence_info.Count * 132;
    }

    /// <summary>
    /// Defence stacks below whichever earlier sections have entries. With mass 360 tall and attack
    /// 192 tall, y = 477 - 360 - 192 = -75. With only attack present, y = 477 - 192 = 285.
    /// </summary>
    private void Init_Defence_POS()
    {
        if (m_Defence_count <= 0)
            m_Widget_Defence.gameObject.SetActive(false);
        else
        {
            m_Widget_Defence.gameObject.SetActive(true);
            if (m_Attack_count == 0)
            {
                if (m_mass_count == 0)
                    m_Widget_Defence.transform.localPosition = new Vector3(0f, 477f, 0f);
                else
                    m_Widget_Defence.transform.localPosition = new Vector3(0f, 477f - m_Widget_Mass.height, 0f);
            }
            else
            {
                if (m_mass_count == 0)
                    m_Widget_Defence.transform.localPosition = new Vector3(0f, 477f - m_Widget_Attack.height, 0f);
                else
                    m_Widget_Defence.transform.localPosition = new Vector3(0f, 477f - m_Widget_Mass.height - m_Widget_Attack.height, 0f);
            }
        }
    }

    /// <summary>
    /// The event data is a mass id as text. The first matching open mass is not removed: it is
    /// marked closed (state 1), its button is disabled and hidden, and its row switches to the
    /// fight timer. Only a later event for that id, or an id with no open mass, destroys the row.
    /// </summary>
    private void Event_Delete_Mass_Item(CoreEvent<string> e)
    {
        for (int i = 0; i < m_Mass_info.Count; i++)
        {
            // int.Parse runs on each check and throws if the event text is not an integer.
            if (m_Mass_info[i].mass_attacker.mass_id == int.Parse(e.Data) && m_Mass_info[i].mass_attacker.mass_state == 0)
            {
                m_Mass_info[i].mass_attacker.mass_state = 1;
                for (int j = 0; j < m_List_Mass_GO.Count; j++)
                {
                    if (m_List_Mass_GO[j] != null && m_List_Mass_GO[j].name == e.Data)
                    {
                        m_List_Mass_GO[j].GetComponent<UIButton>().enabled = false;
                        m_List_Mass_GO[j].transform.FindChild("Btn").gameObject.SetActive(false);
                        m_List_Mass_GO[j].GetComponent<AllianceWar_Item>().Init_Mass(m_List_Mass_GO[j], m_Mass_info[i].total_time, m_Mass_info[i].left_time);
                        break;
                    }
                }
                // Returning here skips the removal and the re-layout, because the row count and
                // heights have not changed.
                return;
            }
        }
        for (int i = 0; i < m_List_Mass_GO.Count; i++)
        {
            if (m_List_Mass_GO[i] != null && m_List_Mass_GO[i].name == e.Data)
            {

                m_List_Mass_GO[i].DestroyObj();
                m_List_Mass_GO.RemoveAt(i);
                m_mass_count--;
                // Shrinks by one mass row's 150 units to match the height rule in Init_Mass.
                m_Widget_Mass.height -= 150;
                break;
            }
        }
        // The grid is repositioned now and also flagged, and then all three sections are
        // re-stacked, since attack and defence positions depend on the mass height.
        m_Grid_Mass.Reposition();
        m_Grid_Mass.repositionNow = true;
        Init_Mass_POS();
        Init_Attack_POS();
        Init_Defence_POS();
    }

    /// <summary>
    /// Removes the first attack row whose name equals the event text, lowers the attack count and
    /// height, and re-stacks attack and defence. When nothing matches, only the re-layout runs.
    /// </summary>
    private void Event_Delete_Attack_Item(CoreEvent<string> e)
    {
        for (int i = 0; i < m_List_Attack_GO.Count; i++)
        {
            if (m_List_Attack_GO[i] != null && m_List_Attack_GO[i].name == e.Data)
            {
                m_List_Attack_GO[i].DestroyObj();
                m_List_Attack_GO.RemoveAt(i);
                m_Attack_count--;
                // One attack row is 132 units, matching Init_Attack.
                m_Widget_Attack.height -= 132;
                break;
            }
        }
        m_Grid_Attack.Reposition();
        m_Grid_Attack.repositionNow = true;
        Init_Attack_POS();
        Init_Defence_POS();
    }

    /// <summary>
    /// Same as the attack handler, but for the defence grid. Only defence is re-stacked, because
    /// nothing sits below it.
    /// </summary>
    private void Event_Delete_Defence_Item(CoreEvent<string> e)
    {
        for (int i = 0; i < m_List_Defence_GO.Count; i++)
        {
            if (m_List_Defence_GO[i] != null && m_List_Defence_GO[i].name == e.Data)
            {
                m_List_Defence_GO[i].DestroyObj();
                m_List_Defence_GO.RemoveAt(i);
                m_Defence_count--;
                m_Widget_Defence.height -= 132;
                break;
            }
        }
        m_Grid_Defence.Reposition();
        m_Grid_Defence.repositionNow = true;
        Init_Defence_POS();
    }

    /// <summary>
    /// Full rebuild: destroy old rows and reset counters, take the new list, then re-run the same
    /// sequence InitFields uses, mass before attack before defence.
    /// </summary>
    private void Event_Update_Page(CoreEvent<List<League_FightInfo>> e)
    {
        // This clears the list object the panel currently holds before the reference is replaced
        // by e.Data.
        _mInfo.Clear();
        Clear_All_Info();
        _mInfo = e.Data;
        DisPos_Info();
        Init_Mass();
        Init_Attack();
        Init_Defence();
    }

    /// <summary>
    /// 打开集结界面
    /// </summary>
    /// <param name="go"></param>
    public void Open_Mass_UI(Transform go)
    {
        // The row name was set to the mass_id in SetLeagueFightInfo, so it parses back to that id
        // for the mass details request.
        int _id = int.Parse(go.name);
        BattleMassDataMgr.Instance.Get_Battle_Mass_Message(_id);
    }

    /// <summary>
    /// Bound to every coordinate label by Init_Pos. It jumps the map to kingdom kid at pos and then
    /// closes this panel.
    /// </summary>
    public void BtnEventGotoMap(int kid, Vctor2 pos)
    {
        UnityEngineExtends.Click_Btn_GotoTar(kid, pos, true);
        Close();
    }

    public void Open_War_Record_UI()
    {
        // Only sends the war record request; nothing on this panel changes here.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_War_Record_Request();
    }

    public void Btn_ClosePanel()
    {
        Close();
    }

    /// <summary>
    /// true shows the alliance main page and false hides it. It is paired across afterFillContent
    /// and Dispose.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
        else
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
    }

    /// <summary>
    /// 刷新坐标
    /// </summary>
    /// <param name="lblPos"></param>
    /// <param name="coord"></param>
    private void Init_Pos(UILabel lblPos, MapCoord coord)
    {
        // A null coordinate leaves the label's existing text and click binding in place and only
        // logs.
        if (coord == null)
        {
            Log.ETag("war", "coord is null");
            return;
        }

        // Produces text such as "K:5 X:120 Y:340". The [u] tags are NGUI markup that underlines it
        // as a link.
        string str = string.Format("K:{0} X:{1} Y:{2}", coord.K, coord.Vec.x, coord.Vec.y);
        lblPos.text = string.Format("[u]{0}[/u]", str);
        // The label's UIButton is bound to BtnEventGotoMap with this coordinate, so tapping it
        // moves the map there.
        SetButtonClickEvent(lblPos.GetComponent<UIButton>(), BtnEventGotoMap, coord.K, coord.Vec);
        Log.I("war", "defender {0}", coord);
    }

    /// <summary>
    /// 清除所有信息
    /// </summary>
    private void Clear_All_Info()
    {
        _mInfo.Clear();
        m_Mass_info.Clear();
        m_Attack_info.Clear();
        m_Defence_info.Clear();

        m_mass_count = 0;
        m_Attack_count = 0;
        m_Defence_count = 0;

        for (int i = 0; i < m_List_Mass_GO.Count; i++)
        {
            // Null entries are skipped before destroying, and each list is emptied only after its
            // loop finishes.
            if (m_List_Mass_GO[i] != null)
                m_List_Mass_GO[i].DestroyObj();
        }
        m_List_Mass_GO.Clear();

        for (int i = 0; i < m_List_Defence_GO.Count; i++)
        {
            if (m_List_Defence_GO[i] != null)
                m_List_Defence_GO[i].DestroyObj();
        }
        m_List_Defence_GO.Clear();

        for (int i = 0; i < m_List_Attack_GO.Count; i++)
        {
            if (m_List_Attack_GO[i] != null)
                m_List_Attack_GO[i].DestroyObj();
        }
        m_List_Attack_GO.Clear();
    }
    #endregion
}
