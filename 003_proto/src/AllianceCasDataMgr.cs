/*
 * Holds the alliance castle data and the alliance technology entries. AllianceCasDataMgr fills its
 * lists from JSON arrays and its building-level map from server castle info; AllianceBarracksData
 * and AllianceTechnologyItemInfo then look up levels by building key in that map. A technology
 * item is built by a Create overload or refreshed through UpdateField, which reads config tables
 * for its name, icon, level cap, points needed and sort key. Items sort by recommend_type. The
 * donate, ranking and log classes are plain value holders.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using LitJson;

public class League_Castle_Info
{
    /// <summary>
    /// Maps building type to level; each call to Add_Castle_Info replaces it.
    /// </summary>
    public Dictionary<int,int> Build_Dic;
}
public class League_Build_Info
{
    public int _Type;
    public int _Level;
    public int id;
}

public class Alliance_Donate_Info
{
    public int _Rank;
    public string _Name;
    public long _Num;
    public Alliance_Donate_Info(int _r,string _na,long _num)
    {
        _Rank = _r;
        _Name = _na;
        _Num = _num;
    }
}
public class Alliance_Donate_Res_Info
{
    public int _id;
    //donation
    public long _min_Donate;
    public int march_time;
    public uint target_kingdom;
    public Vctor2 target_grid;
    public uint march_type;
    public int res_Tax;
    public long res_max;
    public int price_update_ltime;
    public float gameRunTime;
    public List<KeyValuePair<float,float>> price_info;
    private string _str;

    /// <summary>
    /// The JSON is built on the first call and cached in _str, so field changes made after that
    /// call do not show in later results.
    /// </summary>
    public override string ToString()
    {
        if(string.IsNullOrEmpty(_str))
        {
            JsonData jd = new JsonData();
            jd["id"] = _id;
            jd["minDonate"] = _min_Donate;
            jd["runTime"] = march_time;
            jd["runTime"] = target_kingdom;
            jd["runTime"] = march_type;
            jd["tax"] = res_Tax;
            jd["max"] = res_max;
            jd["leftTime"] = price_update_ltime;
            jd["runTime"] = gameRunTime;
            _str = jd.ToJson();
        }
        return _str;
    }
}

#region technology
public class AllianceTechnologyItemInfo : IComparable<AllianceTechnologyItemInfo>
{    
    /// <summary>
    /// Used only by the Create factories, which then fill in the config-driven fields.
    /// </summary>
    private AllianceTechnologyItemInfo(int id, int type, int level, long cur_Point, int tech_status)
    {
        this.id = id;
        this._type = type;
        this.level = level;
        this.cur_Point = cur_Point;
        this.tech_status = tech_status;
    }

    public AllianceTechnologyItemInfo() { }

    public int id;
    public string _name;
    public string icon_Name;
    public int _type;
    public int level;
    public int recommend;
    public int recommend_type;
    public long cur_Point;
    public long pointneeds;
    public int tech_status;
    public int reward_item;
    public string reward_icon;
    public string reward_name;
    
    /// <summary>
    /// 兑换需要白银浮动值
    /// </summary>
    public float P_Reward_Need_Silver;
    public int Max_level { get; private set; }

    public AllianceTechType tech_set_type;

    /// <summary>
    /// Needs pointneeds above zero. Status-3 items never reload pointneeds, so they keep whatever
    /// value they held before, which is 0 on a new object.
    /// </summary>
    public bool CanLevelUp
    {
        get
        {
            return this.cur_Point >= this.pointneeds && this.pointneeds > 0;
        }
    }

    public void UpdateField()
    {
        
        // Integer division rounds down to the thousand and then adds 1. For example, id 12345
        // gives 12001, the row that holds max_level.
        int t_content_id = this.id / 1000 * 1000 + 1;

        string maxLevel =  ConfigMgr.Instance.getValue(t_content_id, "max_level", "union_research_all");
        if (!string.IsNullOrEmpty(maxLevel))
        {
            Max_level =int.Parse(maxLevel);
        }
        else
        {
            Log.ETag("cfg", "can not found the record id {0} field max_level table union_research_all"
            , t_content_id);
            // With no max_level row, none of the other fields are refreshed.
            return;
        }
        this.recommend = int.Parse(UnityEngine.FGetTableValue.Get_Union_Research_string(this.id, "recommend"));
        if (this.tech_status != 3)
        {
            this.pointneeds = long.Parse(UnityEngine.FGetTableValue.Get_Union_Research_string(this.id, "pointneeds"));
            // Sort key built from recommend and type. For example, recommend 2 and type 5 give
            // 205.
            this.recommend_type = this.recommend * 100 + this._type;
        }
        else
        {
            // Adding 100000 puts status-3 items after all others when sorted. With the same
            // example, the key becomes 100205.
            this.recommend_type = 100000 + this.recommend * 100 + this._type;
        }
        this._name = I18N.T(UnityEngine.FGetTableValue.Get_Union_Research_string(this.id, "key_name"));
        this.icon_Name = UnityEngine.FGetTableValue.Get_Union_Research_string(this.id, "icon");

        // Items with no reward item keep their earlier P_Reward_Need_Silver.
        if(this.reward_item == 0)
        {
            return;
        }
        string silver = UnityEngine.FGetTableValue.Get_Union_Research_Goal_string(this.reward_item, "silver");
        if(!string.IsNullOrEmpty(silver))
        {
            long donatebase = long.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6],
                "donate_base", "union_build_academy"));
            long p_Reward = long.Parse(silver);

            // The donate base at the castle's building key 6 level, scaled by the silver
            // percentage. For example, 500 * 30 / 100 gives 150.
            this.P_Reward_Need_Silver = donatebase * p_Reward / 100f;
        }
    }

    public static AllianceTechnologyItemInfo Create(LeagueTechnology response)
    {
        AllianceTechnologyItemInfo info = new AllianceTechnologyItemInfo(response.tech_id,
            response.tech_type, response.tech_level, response.tech_point, response.tech_status);
        
        info.reward_item = response.reward_item;
        info.UpdateField();
        return info;
    }
   
    /// <summary>
    /// reward_item is not copied here, so it stays 0 and the silver calculation is skipped.
    /// </summary>
    public static AllianceTechnologyItemInfo Create(s2c_upgrade_league_tech_response response)
    {
        AllianceTechnologyItemInfo info = new AllianceTechnologyItemInfo(response.tech_info.tech_id,
            response.tech_info.tech_type, response.tech_info.tech_level, response.tech_info.tech_point, response.tech_info.tech_status);

        info.UpdateField();
        return info;
    }

    /// <summary>
    /// Copies the server fields except id, then reloads every config-driven field.
    /// </summary>
    public void UpdateField(LeagueTechnology response)
    {
        this._type = response.tech_type;
        this.level = response.tech_level;
        this.cur_Point = response.tech_point;
        this.tech_status = response.tech_status;
        this.reward_item = response.reward_item;
        this.UpdateField();
    }
    /// <summary>
    /// Same as the overload above, taking the values from another item.
    /// </summary>
    public void UpdateField(AllianceTechnologyItemInfo response)
    {
        this._type = response._type;
        this.level = response.level;
        this.cur_Point = response.cur_Point;
        this.tech_status = response.tech_status;
        this.reward_item = response.reward_item;
        this.UpdateField();
    }

    /// <summary>
    /// A null argument returns -1, which puts non-null items before null in ascending order.
    /// </summary>
    public int CompareTo(AllianceTechnologyItemInfo other)
    {
        if (other == null)
        {
            return -1;
        }

        // Equal keys compare as 0, and the order among ties is
        // not stable.
        return this.recommend_type.CompareTo(other.recommend_type);
    }
}

public class Alliance_Tech_Base_Info
{
    public int _refresh_time;
    
    public AllianceTechnologyItemInfo _Targert_Tech;
    public List < AllianceTechnologyItemInfo> lis_sys_tech;
}

#endregion technology
public class AllianceCasDataMgr
{
    public long Creat_Castle_Cost;
    public float Donate_Gold_Ctri;
    public float Donate_Gold_Mony;
    public float Donate_Silver_Ctri;
    //勋章
    public float Donate_Spice_UBoom;
    public float Donate_Spice_Ctri;
    //-------------
    public float Donate_Indenture_Ctri;
    public float Donate_Manuscript_Ctri;
    public float SysLeagueTechAdd;                      //初始值为0   加成叠加后为1.1。
    public int RefreshUnionSysTechGold;             //刷新系统推荐科技的消耗；
    public int Price_Refresh_Time;                  //交易屋价格刷新时间
    public int Caslte_Can_ReBuild_Time = 7200;      //主城可以移动回城市的时间

    public AllianceTechnologyItemInfo chose_tech_info;//今日推荐
    public AllianceTechnologyItemInfo Alliance_Tech_info;
    public int ID_Alliance_Tech;
    /// <summary>
    /// Holds three ids; indexes outside 0 to 2 throw.
    /// </summary>
    public int[] ID_System_Tech = new int[3];

    public bool UIAlliance_Technology_Opened;
    public bool UIAlliance_TechnologyCalendar_Opened;
    public bool Alliance_City_Opened;

    /// <summary>
    /// Null until Add_Castle_Info receives a castle with state other than 0 and at least one
    /// building.
    /// </summary>
    public League_Castle_Info m_My_League_Castle;

    public List<int> m_Enemy_League_List = new List<int>();
    public List<int> m_Friendly_League_List = new List<int>();
    public List<int> List_Zone_Occupy = new List<int>();

    public int Donate_Show_Id;

    public AllianceCasDataMgr()
    {
    }
    /// <summary>
    /// 读取敌方的联盟ID
    /// </summary>
    /// <param name="_list">_list.</param>
    public void Update_Enemy_List(string _list)
    {
        // The list is cleared first, so null or empty input leaves it empty; each array element is
        // parsed with int.Parse.
        m_Enemy_League_List.Clear();
        if (_list == null ||_list==string.Empty)
        {
            return;
        }

        JsonData data = JsonMapper.ToObject(_list);
        if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                m_Enemy_League_List.Add(int.Parse(data[i].ToString()));
            }
        }
    }


    /// <summary>
    /// Works like Update_Enemy_List for friendly alliance ids.
    /// </summary>
    public void Update_Friendly_List(string _list)
    {
        m_Friendly_League_List.Clear();
        if (!string.IsNullOrEmpty(_list))
        {
            JsonData data = JsonMapper.ToObject(_list);
            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    m_Friendly_League_List.Add(int.Parse(data[i].ToString()));
                }
            }
        }
    }

    // 更新联盟据点购买次数
    public void Update_Zone_Buy_Times(int buyTimes)
    {
        // Stores the count on the user's league info, then sends an event with payload 0.
        DataMgr.Instance.LeagueData.UserLeagueInfo.ZoneBuyTimes = buyTimes;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Node_Shop, 0));
    }
    //读取已经占领的位置。
    public void Update_Zone_Occupy(string _list)
    {
        // Replaces the occupied-position list from a JSON array of integers.
        List_Zone_Occupy.Clear();
        if (!string.IsNullOrEmpty(_list))
        {
            JsonData data = JsonMapper.ToObject(_list);
            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    List_Zone_Occupy.Add(int.Parse(data[i].ToString()));
                }
            }
        }
    }
    public void Add_Castle_Info(int leagueId,proto.new_message.league_castle_info _info)
    {
        // A castle with state 0 or no buildings leaves the stored castle and position as they
        // were.
        if (_info.state != 0 && _info.build.Count>0)
        {
            if (m_My_League_Castle == null)
            {
                m_My_League_Castle = new League_Castle_Info();
            }
            m_My_League_Castle.Build_Dic = new Dictionary<int, int>();
            for (int i = 0; i < _info.build.Count; i++)
            {
                // Dictionary.Add throws if one building type appears twice in _info.build.
                m_My_League_Castle.Build_Dic.Add((int)_info.build[i].type, (int)_info.build[i].level);
            }

            DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID = _info.kingdom;
            // The castle's kingdom and grid position are copied to the user's league info.
            DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos = new Vctor2(_info.grid_x, _info.grid_y);
        }
    }

    /// <summary>
    /// Maps ids 101 to 109 to donate order types; any other id gives none_Type.
    /// </summary>
    public Oreder_Type Get_Oreder_Type_By_Id(int id)
    {
        Oreder_Type type = Oreder_Type.none_Type;
        switch (id)
        {
            case 101:
                type = Oreder_Type.oreder_type_donate_food;
                break;
            case 102:
                type = Oreder_Type.oreder_type_donate_wood;
                break;
            case 103:
                type = Oreder_Type.oreder_type_donate_stone;
                break;
            case 104:
                type = Oreder_Type.oreder_type_donate_iron;
                break;
            case 105:
                type = Oreder_Type.oreder_type_donate_silver;
                break;
            case 106:
                type = Oreder_Type.oreder_type_donate_gold;
                break;
            case 107:
                type = Oreder_Type.oreder_type_donate_indenture;
                break;
            case 108:
                type = Oreder_Type.oreder_type_donate_manuscript;
                break;
            case 109:
                type = Oreder_Type.oreder_type_donate_spice;
                break;

        }
        return type;
    }
    /// <summary>
    /// Ids 1 to 6 and 101 to 106 map to the same six log types, 107 to 109 map only in their
    /// three-digit form, and anything else gives none_Type.
    /// </summary>
    public Log_Type Get_Log_Type_By_Id(int id)
    {
        Log_Type type = Log_Type.none_Type;
        switch (id)
        {
            case 1:
            case 101:
                type = Log_Type.log_type_donate_food;
                break;
            case 2:
            case 102:
                type = Log_Type.log_type_donate_wood;
                break;
            case 3:
            case 103:
                type = Log_Type.log_type_donate_stone;
                break;
            case 4:
            case 104:
                type = Log_Type.log_type_donate_iron;
                break;
            case 5:
            case 105:
                type = Log_Type.log_type_donate_silver;
                break;
            case 6:
            case 106:
                type = Log_Type.log_type_donate_gold;
                break;
            case 107:
                type = Log_Type.log_type_donate_indenture;
                break;
            case 108:
                type = Log_Type.log_type_donate_manuscript;
                break;
            case 109:
                type = Log_Type.log_type_donate_spice;
                break;

        }
        return type;
    }
}

public class Alliance_Donate_Randking_info
{
    public string _Name;
    public ulong _Num;
    public Alliance_Donate_Randking_info(string _name,ulong _num)
    {
        _Name = _name;
        _Num = _num;
    }
}
public class Alliance_Donate_Log_info
{
    public string _Name;
    public long _Num;
    public int _Time;
    public Alliance_Donate_Log_info(string _name, long _num,int _time)
    {
        _Name = _name;
        _Num = _num;
        _Time = _time;
    }
}
