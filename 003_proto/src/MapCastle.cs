/*
 * Builds the on-map labels for player castles and alliance castles. Both classes derive from a
 * shared base whose Set_Castle_Name_Color colors a name by its relation to the local player: own
 * castle, same league, enemy league or friendly league. Castle_UI_Go clones the template, then
 * binds widgets and event listeners on the clone, shows face effects and the race, relic, prison
 * and loss markers, and registers itself with the scene manager; its Dispose removes the
 * listeners. ACastle_UI_Go fills the shared template's labels first and clones it afterwards, so
 * the clone carries those values.
 */
using UnityEngine;

public abstract class MapCastleBaseUI<T> : MapBaseUI<T> where T : MapDataBase
{
    protected MapCastleBaseUI(string name)
        : base(name)
    {
    }

    /// <summary>
    /// Uses NGUI color markup [RRGGBB]text[-]. Checks run in order: own user, then no league on
    /// either side (plain), same league, enemy list, friendly list, else plain. A league found in
    /// both lists gets the enemy color because that list is checked first.
    /// </summary>
    protected void Set_Castle_Name_Color(UILabel label, string content, int userid, int leagueid)
    {
        if (userid == DataMgr.Instance.UserData.UserId)
        {
            label.text = string.Format("[{0}]{1}[-]", "F2E32E", content);
        }
        else if (DataMgr.Instance.UserData.LeagueId == 0 || leagueid == 0)
        {
            label.text = content;
        }
        else if (DataMgr.Instance.UserData.LeagueId == leagueid)
        {
            label.text = string.Format("[{0}]{1}[-]", "00BDFF", content);
        }
        else
        {
            for (int i = 0; i < DataMgr.Instance.AlliaCasDataMgr.m_Enemy_League_List.Count; i++)
            {
                if (leagueid == DataMgr.Instance.AlliaCasDataMgr.m_Enemy_League_List[i])
                {
                    label.text = string.Format("[{0}]{1}[-]", "FF391A", content);
                    return;
                }
            }

            for (int j = 0; j < DataMgr.Instance.AlliaCasDataMgr.m_Friendly_League_List.Count; j++)
            {
                if (leagueid == DataMgr.Instance.AlliaCasDataMgr.m_Friendly_League_List[j])
                {
                    label.text = string.Format("[{0}]{1}[-]", "00F47B", content);
                    return;
                }
            }

            label.text = content;
        }
    }
}

public class Castle_UI_Go : MapCastleBaseUI<MapCellData>, IMapUiSet
{
    /// <summary>
    /// Set in DoSetInfo and used to ignore face events meant for other castles.
    /// </summary>
    private int _castleId;
	private PointInfo _info;

    private UILabel _lv;
    private UISprite _icon;

	private UILabel _name;
	private UISprite _bg;
	private UISprite _sprRace;
	private UITable _table;

	Transform _islose;
	UILabel _isloseName;

    private UISprite _relicIcon; //圣遗物图标
	private UISprite _relicIconBg;

    private UISprite _prisonIcon; //囚禁

    private Transform _sprTag;

    public Castle_UI_Go()
        : base("CastleLable")
    {
    }

    /// <summary>
    /// Forwards to the base Go, so reads and writes through either name reach the same field.
    /// </summary>
    public Transform Go { get { return base.Go; } set { base.Go = value; } }

    protected override void Init()
    {
    }

    /// <summary>
    /// Binds widgets on the cloned label p rather than on the template, and subscribes to the face
    /// and name-status events; Dispose holds the matching unsubscribe.
    /// </summary>
    void Init(Transform p)
    {
        _sprTag = p.FindChild("sprite_tag");
        _lv = p.FindChild("Lv").GetComponent<UILabel>();
        _icon = p.FindChild("sprite").GetComponent<UISprite>();

        _name = p.FindChild("table/LName").GetComponent<UILabel>();
        _sprRace = p.FindChild("table/bg1").GetComponent<UISprite>();
        _table = p.FindChild("table").GetComponent<UITable>();
        _bg = p.FindChild("spr_bg").GetComponent<UISprite>();

        _islose = p.FindChild("sprite/islose");
        _isloseName = _islose.FindChild("LName").GetComponent<UILabel>();

        _relicIcon = p.FindChild("RelicIcon").GetComponent<UISprite>();
		_relicIconBg = _relicIcon.transform.FindChild("BG").GetComponent<UISprite>();

        _prisonIcon = p.FindChild("PrisonIcon").GetComponent<UISprite>();

        EventMgr.Instance.AddEventListener<CastleFace>((int)EventMgr.UsrDefinedEvent.CurrentCastleFace_Set, OnCurrentCastleFaceChanged);

		EventMgr.Instance.AddEventListener<bool>((int)EventMgr.UsrDefinedEvent.CastleNameStatusChanged, OnCastleNameStatusChanged);
    }

	void OnCastleNameStatusChanged(CoreEvent<bool> arg)
	{
		// arg.Data chooses between user name and grid name; the name is rebuilt and recolored from
		// the stored _info.
		string nick = GetNick(arg.Data, _info);
		Set_Castle_Name_Color(_name, nick, _info.userID, _info.league_id);
	}

    void OnCurrentCastleFaceChanged(CoreEvent<CastleFace> arg)
    {
        // Face events reach every listening castle label, so each one filters by castle id.
        if (_castleId != arg.Data.CastleId)
            return;
        if (_info == null || _icon == null)
            return;

        // The face effect applies only when a face is set and has time left, judged from the
        // stored _info; an empty effect config also clears it.
        bool flag = _info.FaceId > 0 && _info.LeftTime > 0;

        if (flag)
        {
            string effect = ConfigMgr.Instance.getValue(_info.FaceId, "effect", "city_face");
            if (string.IsNullOrEmpty(effect))
                flag = false;
            else
                KindomSceneMgr.Instance.Add_Effect(_icon.transform, effect, "city_dress_effect");
        }

        if (flag == false)
            KindomSceneMgr.Instance.Remove_Effect(_icon.transform, "city_dress_effect");

        // The icon swap is skipped when the icon already shows _info's sprite; otherwise the new
        // sprite comes from the event data.
        if (_icon.spriteName == _info.KindomCastleSprite)
            return;
        Log.DTag("citydress", "after changed the faceid is {0} lefttime is {1} endtime is {2} sprite {3} level {4}", arg.Data.FaceId,
                arg.Data.LeftTime, arg.Data.EndTime, arg.Data.KindomCastleSprite, arg.Data.Level);
        UpdateIcon(arg.Data.KindomCastleSprite);
    }

    void UpdateIcon(string spriteName)
    {
        Log.DTag("citydress", "UpdateIcon spriteName:{0}", spriteName);
        if (_icon.spriteName == spriteName)
            return;
        _icon.spriteName = spriteName;
    }

    public void SetInfo(MapDataBase data)
    {
        // Data of any type other than MapCellData is logged and ignored.
        var cast = data as MapCellData;
        if (cast != null)
            base.SetInfo(cast);
        else
            Log.ETag("map",
                     "type exception except {0} actual {1}",
                     typeof (MapCellData).Name, data.GetType().Name);
    }

    protected override void DoSetInfo(MapCellData uicast)
    {
        _info = uicast;

        // Each call clones a new label from Prefab; a failed clone stops here, leaving _info set
        // but no widgets bound.
        Go = UnityEngineExtends.InstantiateObj( Prefab );
        if (Go == null)
        {
			Log.ETag("citydress", "Prefab ins fail");
            return;
        }

        // Must come before the dispatch below, because it finds _icon and registers the face
        // listener that the dispatch reaches.
        Init(Go);

        // Set before dispatching so the id filter in OnCurrentCastleFaceChanged accepts this
        // castle's own event.
        _castleId = uicast.CastleId;

        // Raises the face event with this cell's data so the effect and icon logic runs for the
        // new label.
        EventMgr.Instance.DispatchEvent(new CoreEvent<CastleFace>((int)EventMgr.UsrDefinedEvent.CurrentCastleFace_Set, _info));

        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot);

        Go.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
        Go.name = uicast.Level.ToString();

		Log.DTag("citydress", "after changed the faceid is {0}", uicast.spriteName);
		UpdateIcon(uicast.spriteName);
		_lv.text = uicast.Level.ToString();

		string nick = GetNick(DataMgr.Instance.GetConfig(RoleConfigType.CastleName), uicast);
		Set_Castle_Name_Color(_name, nick, uicast.userID, uicast.league_id);

		if (_info.race == RaceType.none)
        {
			_sprRace.gameObject.SetActive(false);
        }
        else
        {
			_sprRace.gameObject.SetActive(true);
			// The race sprite name appends the numeric race; e.g. a race value of 2 gives
			// Spr_ZhongZu_02.
			_sprRace.spriteName = "Spr_ZhongZu_0" + (int)_info.race;
			_sprRace.MakePixelPerfect();
			_sprRace.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        }

        // Table layout runs later through the game queue; the check covers a label destroyed
        // before the queued call runs.
        GameMgr.Instance.Enqueue(() =>
        {
			if (_table)
			{
				_table.Reposition();
			}
        });

        // During a guide drama, an empty name hides the name background and the relic icon.
        if (GuideDramaMgr.IsGuideDramaing && nick == string.Empty)
        {
            _bg.gameObject.SetActive(false);
            _relicIcon.gameObject.SetActive(false);
        }
        else
        {
            _bg.gameObject.SetActive(true);

            // The own castle uses a larger background at a different offset than other castles.
            if (uicast.userID == DataMgr.Instance.UserData.UserId)
            {
                _bg.width = 465;
                _bg.height = 134;
                _bg.transform.localPosition = new Vector3(0, -114, -11);
                _bg.spriteName = "Name_Myself";
            }
            else
            {
                _bg.width = 431;
                _bg.height = 95;
                _bg.transform.localPosition = new Vector3(0, -135, 0);
                _bg.spriteName = "Name_Other";
            }

            // Relic type 1 and relic type 2 choose the single or multiple relic sprites; any other
            // value hides the relic icon.
            if (uicast.m_casetel_Relic_Icon_Type == 1)
            {
                _relicIcon.spriteName = "relic_one";
                _relicIconBg.spriteName = "relic_type_color_6";
            }
            else if (uicast.m_casetel_Relic_Icon_Type == 2)
            {
                _relicIcon.spriteName = "relic_many";
                _relicIconBg.spriteName = "relic_type_color_4";
            }
            else
            {
                _relicIcon.gameObject.SetActive(false);
            }

            if (uicast.m_prison_state == 1)
            {
                _prisonIcon.spriteName = "captive";
            }
            else
            {
                _prisonIcon.gameObject.SetActive(false);
            }
        }

		if (_islose)
		{
			if (uicast.LoseInfo.isLosing)
			{
				_islose.gameObject.SetActive(true);
				_isloseName.text = uicast.LoseInfo.winTag;
			}
			else
			{
				_islose.gameObject.SetActive(false);
			}
		}

        if (KindomSceneMgr.Instance.Show_Magic_Buff == true &&
         KindomSceneMgr.Instance.m_Magic_buff_show.ContainsKey(uicast.GridPos))
        {
            Show_Magic_Buff_OnGrid(uicast.GridPos, KindomSceneMgr.Instance.m_Magic_buff_show[uicast.GridPos]);
        }

        // Requires a KLandMgr on the cell's GameObject. Its flags are cleared and rebuilt from the
        // relic and prison state shown above, and then Tick is called.
        KLandMgr mgr = uicast.go.GetComponent<KLandMgr>();
        mgr.ClearFlag();

        if (uicast.m_casetel_Relic_Icon_Type == 1 || uicast.m_casetel_Relic_Icon_Type == 2)
            mgr.AddFlag(Go.FindChild("RelicIcon").gameObject);
        if (uicast.m_prison_state == 1)
            mgr.AddFlag(Go.FindChild("PrisonIcon").gameObject);

        mgr.Tick();


		// Registers this label with the scene manager for the grid position.
		KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this);

        // The world position is applied last, after parenting under the label root.
        Go.position = uicast.Pos;

        string nick2 = GetNick(DataMgr.Instance.GetConfig(RoleConfigType.CastleName), uicast);
        Set_Castle_Name_Color(_name, nick2, _info.userID, _info.league_id);
    }

	/// <summary>
	/// Chooses the user name or the grid name, then prefixes the league tag in parentheses when one
	/// is present; e.g. tag ABC and name Foo give (ABC)Foo.
	/// </summary>
	private string GetNick(bool showUserName, PointInfo cell)
    {
        string strGrid;
        if (showUserName)
        {
            strGrid = cell.userName;
        }
        else
        {
            strGrid = cell.grid_name;
        }

        if (!string.IsNullOrEmpty(cell.league_tag))
        {
            strGrid = string.Format("({0}){1}", cell.league_tag, strGrid);
        }

        return strGrid;
    }

    public void Show_Magic_Buff_OnGrid(Vctor2 vec,int id)
    {
        if (Go == null)
            return;
        
        // An id of 0 sets no buff icon but still allows the tag check below.
        if (id != 0)
        {
            UIUsefulTool.Set_Magic_Buff_Icon(Go, id);
        }
        // The tag sprite is shown only when the grid matches CSPointInfo's grid position; it is
        // not hidden here otherwise.
        if (vec.x == DataMgr.Instance.CSPointInfo.GridPos.x && vec.y == DataMgr.Instance.CSPointInfo.GridPos.y)
        {
            SetSpriteTag(true);
        }
    }

    public override void Dispose()
    {
        // Destroys the label first, then detaches both listeners added in Init(Transform).
        base.Dispose();

        EventMgr.Instance.RemoveEventListener<CastleFace>((int)EventMgr.UsrDefinedEvent.CurrentCastleFace_Set,
                                                OnCurrentCastleFaceChanged);
        EventMgr.Instance.RemoveEventListener<bool>((int)EventMgr.UsrDefinedEvent.CastleNameStatusChanged, OnCastleNameStatusChanged);
    }

    public override string ToString()
    {
        return "玩家建筑";
    }

    public void SetSpriteTag(bool show)
    {
        UnityEngineExtends.SetActive(_sprTag, show);
    }

    public void Set_Castle_disEnable()
    {
        if (Go == null)
            return;
        SetSpriteTag(false);

        Transform m_UI = Go.FindChild("buff1");

        UnityEngineExtends.SetActive(m_UI, false);

        m_UI = Go.FindChild("buff2");
        UnityEngineExtends.SetActive(m_UI, false);
    }

    void ars()
    {
		if (_table)
		{
			_table.Reposition();
		}
    }
}

public class ACastle_UI_Go : MapCastleBaseUI<MapCellData>, IMapUiSet
{
    private UILabel _lv;
    private UILabel _name;
    UILabel _isloseName;

    public ACastle_UI_Go()
        : base("ACastleLable")
    {
    }

    public Transform Go { get { return base.Go; } set { base.Go = value; } }

    /// <summary>
    /// Runs from the base constructor, so the labels are bound on the template itself; a missing
    /// template is only logged.
    /// </summary>
    protected override void Init()
    {
        if (Prefab)
        {
            _lv = Prefab.FindChild("Lv").GetComponent<UILabel>();
            _name = Prefab.transform.FindChild("LName").GetComponent<UILabel>();
            _isloseName = Prefab.transform.FindChild("islose").GetComponent<UILabel>();
        }
        else
        {
            Log.E("没有找到玩家城堡预置");
        }
    }

    public void SetInfo(MapDataBase data)
    {
        var cast = data as MapCellData;
        if (cast != null)
            base.SetInfo(cast);
        else
            Log.ETag("map",
                     "type exception except {0} actual {1}",
                     typeof(MapCellData).Name, data.GetType().Name);
    }

    /// <summary>
    /// Writes level, loss state and name onto the template before cloning it, so each clone starts
    /// with these values.
    /// </summary>
    protected override void DoSetInfo(MapCellData uicast)
    {
        _lv.text = uicast.Level.ToString();

        // Requires a KLand entry for this grid position whose alliance building has a BaiQi child;
        // that child stays hidden unless the castle is losing.
        var ts = KindomSceneMgr.Instance.m_Kland_Dic[uicast.GridPos].m_AllianceBuild.transform.Find("BaiQi");
        ts.gameObject.SetActive(false);

		_isloseName.gameObject.SetActive(false);

		if (uicast.LoseInfo.isLosing)
		{
			_isloseName.gameObject.SetActive(true);
			_isloseName.text = uicast.LoseInfo.winTag;
			ts.gameObject.SetActive(true);
			_isloseName.transform.localPosition = new Vector3(-147, -70, -699);
		}

        // User id 0 is passed, so the color comes from league relations unless the local UserId is
        // also 0.
        Set_Castle_Name_Color(_name, uicast.grid_name, 0, uicast.league_id);

        Go = UnityEngineExtends.InstantiateObj(Prefab);

        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot);
        Go.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
        Go.name = uicast.Level.ToString();
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this);

        Go.position = uicast.Pos;
    }

    public override string ToString()
    {
        return "联盟城堡";
    }
}
