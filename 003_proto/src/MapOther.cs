/*
 * Builds the on-map labels for barbarian camps and monsters. Each class binds its widgets on the
 * shared template in Init. DoSetInfo then writes the cell's values onto that template and clones
 * it under the label root, so every clone starts from the values written just before it. The clone
 * is registered with the scene manager for its grid position and moved to the cell's world
 * position.
 */
using UnityEngine;

public class Tribe_Castle_UI_Go : MapBaseUI<MapCellData>, IMapUiSet
{
    private UILabel _lv;
    private UISprite _icon;
    private UILabel _name;

    //gameobject
    GameObject _relicGo;
    UISprite _relicIcon;
    UISprite _relicIconBg;

    public Tribe_Castle_UI_Go()
        : base("barbarian_campLable")
    {

    }

    public Transform Go { get { return base.Go; } set { base.Go = value; } }

    protected override void Init()
    {
        // Called from the base constructor; a missing template is only logged, which leaves every
        // widget field null.
        if (Prefab != null)
        {
            _lv = Prefab.FindChild("Lv").GetComponent<UILabel>();
            _icon = Prefab.FindChild("sprite").GetComponent<UISprite>();
            _name = Prefab.FindChild("LName").GetComponent<UILabel>();
            _relicGo = Prefab.FindChild("RelicIcon").gameObject;
            _relicIcon = _relicGo.transform.FindChild("icon").GetComponent<UISprite>();
            _relicIconBg = _relicGo.transform.FindChild("Bg").GetComponent<UISprite>();
        }
        else
        {
            Log.E("没有找到蛮族营地预置");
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
                     typeof (MapCellData).Name, data.GetType().Name);
    }

    protected override void DoSetInfo(MapCellData uicast)
    {
        _lv.text = uicast.Level.ToString();
        _name.text = uicast.grid_name;
        _icon.spriteName = uicast.spriteName;

        // A nonzero relic id shows the relic badge, with icon and background taken from table
        // lookups; the camp's config sets the badge offset.
        if (uicast.m_Relic_id != 0)
        {
            _relicGo.SetActive(true);
            _relicIcon.spriteName = FGetTableValue.Get_Relic_Type_Icon_string(uicast.m_Relic_id, "icon");
            _relicIconBg.spriteName = FGetTableValue.Get_Relic_Level_Bg_string(uicast.m_Relic_Level);

            string position = ConfigMgr.Instance.getValue(uicast.CastleId, "position", "map_barbarian_camp");

            // A config value of "1" drops the badge 10 units; any other value keeps it at the
            // origin.
            if (position == "1")
            {
                _relicGo.transform.localPosition = new Vector3(0,-10,0);
            }
            else
            {
                _relicGo.transform.localPosition = Vector3.zero;
            }
        }
        else if (_relicGo != null)
        {
            // Without a relic, the badge is hidden on the template so the new clone does not
            // inherit it from an earlier call.
            _relicGo.SetActive(false);
        }

        Go = UnityEngineExtends.InstantiateObj(Prefab);

        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot);
        Go.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
        Go.name = uicast.Level.ToString();
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this);

        Go.position = uicast.Pos;
    }

    public override string ToString()
    {
        return "蛮族营地";
    }
}

public class Monster_UI_Go : MapBaseUI<MapMonsterData>, IMapUiSet
{
    private UILabel _lv;
    private UILabel _name;

    public Monster_UI_Go()
        : base("MonsterLable")
    {
    }

    public Transform Go { get { return base.Go; } set { base.Go = value; } }

    protected override void Init()
    {
        if (Prefab != null)
        {
            _lv = Prefab.FindChild("Lv").GetComponent<UILabel>();
            _name = Prefab.FindChild("LName").GetComponent<UILabel>();
        }
        else
        {

            Log.E("没有找到野怪预置");
        }
    }

    public void SetInfo(MapDataBase data)
    {
        var cast = data as MapMonsterData;
        if (cast != null)
            base.SetInfo(cast);
        else
            Log.ETag("map",
                     "type exception except {0} actual {1}",
                     typeof(MapMonsterData).Name, data.GetType().Name);
    }

    protected override void DoSetInfo(MapMonsterData uicast)
    {
        // Life fraction for the health bar; e.g. CurLife 30 of TotalLife 120 gives 0.25. Because
        // this is float division, a TotalLife of 0 yields infinity or NaN rather than an
        // exception.
        float A = (float)uicast.CurLife / (float)uicast.TotalLife;

        _lv.text = uicast.Level.ToString();
        _name.text = uicast.GridName;

        // The health bar is set on the template before cloning, so the clone shows it.
        UIUsefulTool.Update_blood(Prefab, A);

        Go = UnityEngineExtends.InstantiateObj(Prefab);

        UIUsefulTool.SetGridChild(Go, KindomMapLabelRoot);
        // Monster labels tilt 73 degrees about x, unlike the 90 degrees used for castles and
        // camps.
        Go.localRotation = Quaternion.Euler(new Vector3(73, 0, 0));
        Go.name = uicast.Level.ToString();
        KindomSceneMgr.Instance.Add_build_info(uicast.GridPos, this);

        Go.position = uicast.Pos;
    }
}
