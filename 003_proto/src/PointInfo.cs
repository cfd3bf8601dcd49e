/*
 * Holds the data of one map point on top of GridInfo: owner, league, buffs, resource and relic
 * state, and the march on it. FormatKxyPos and GetNodeName turn its position into text.
 * GetNodeName relies on GetNodePos, which maps the grid position through the map_zone and
 * map_zone_node config tables. Copy_Info overwrites this object's fields from another point.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PointInfo : GridInfo
{
    public PointType Ptype; 
	public int userID;
	public string userName = string.Empty;
	public int headIcon;
    public int league_id;
    public string League_name=string.Empty;
    public string league_tag = string.Empty;
	public bool ShowMoveCastleEffect = false;
	public bool gainBuff = false;
	public bool debuff = false;
	public bool protected_buff = false;
    public ulong time_last_defence = 0; //上次被跟别人抢占领地的时间
    public int last_march_type = 0; //上次被跟别人抢占领地的军队类型
	public int last_defence_result = 0; //上次王城战运送城的结果
	public Res_Type Rtype;
	public int res_army_count = 0;
    public float res_speed = 0f;
    public float res_lefttime = 0;
	public int m_cur_life = 0;
	public int m_total_life = 0;
	public int m_state = 0;

    public marchinfo marchInfo;//记录在地图上行军的信息
    public int left_hire = 0;
	public int hire_count = 0;
	public int power = 0;
	public LeagueSLoseInfo LoseInfo = new LeagueSLoseInfo();
    public RaceType race;
	public int m_Relic_id;
	public int m_Relic_Level;
    public int have_six_level_relic;
	public int prison_state;
    public int relic_total_num;
    public string GuideBtn;
    
   

    /// 获得格式化坐标 K.X:Y
    public string FormatKxyPos()
    {
        return UIUsefulTool.FormatKXYPos(kingid,GridPos);
    }
    //K X Y
    public Vctor3 GetNodePos()
    {
        Vctor3 pos = new Vctor3();
        pos.z = kingid;
        // Each zone column and row spans 64 grid cells, offset to the config's x3..x14 columns and
        // rows 1..12. For example, GridPos (130, 70) gives x = 2+3 = 5 and y = 1+1 = 2, so the id
        // is read from column "x5" of row 2 of map_zone. Integer division truncates toward zero,
        // so coordinates from -63 to 767 stay in range.
        int x = (GridPos.x/64)+3;
        int y = (GridPos.y/64)+1;
        if (x < 3 || x > 14 || y < 1 || y > 12)
        {
            Log.ETag("map","error point GridPos ({0},{1})",GridPos.x,GridPos.y);
        }
        else
        {
            string id = ConfigMgr.Instance.getValue(y, "x" + x, "map_zone");
            if (!String.IsNullOrEmpty(id))
            {
                Dictionary<string, string> info = ConfigMgr.Instance.getLine(id, "map_zone_node");
                if (info == null)
                {
                    Log.ETag("cfg","cant found the zone node info id {0} GridPos ({1},{2})",id,GridPos.x,GridPos.y);
                }
                else
                {
                    // An out-of-range position, an empty zone id or a missing node row leaves x
                    // and y as new Vctor3() set them; only z is filled in every case.
                    pos.x = int.Parse(info["loc1_x"]);
                    pos.y = int.Parse(info["loc1_y"]);
                }
            }
        }

        return pos;
    }
    /// <summary>
    /// 返回节点位置名字 K:0(K.ID:大王座) X:1 Y:2 name:城堡坐标节点(K.ID:0 大王座)
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetNodeName(string key)
    {
        Vctor3 mPos = GetNodePos();
        string str = String.Empty;
        // A node x above 0 counts as found and is written as "K:z X:x Y:y"; otherwise the
        // localized map_3 text is used. Either text is inserted into the localized template named
        // by key.
        if (mPos.x > 0)
        {
            str = string.Format("K:{0} X:{1} Y:{2}", mPos.z, mPos.x, mPos.y);
        }
        else
        {
            str = I18N.T("map_3");
        }
        
        return string.Format(I18N.T(key), str);
    }

	/// <summary>
	/// Overwrites GridInfo and PointInfo fields from info one by one, with Level going through
	/// SetLevel. headIcon, last_defence_result, race and GuideBtn are not copied and keep this
	/// object's values.
	/// </summary>
	public void Copy_Info(PointInfo info)
	{
		//GridInfo
		obj = info.obj;
		scale = info.scale;
		Build = info.Build;
		CityLandID = info.CityLandID;
		kingid = info.kingid;
        GridPos = info.GridPos;
        grid_name =info.grid_name;
	    SetLevel(info.Level);
		MarchId = info.MarchId;
		//PointInfo
        Ptype = info.Ptype;
        userID = info.userID;
        userName = info.userName;
        CastleId = info.CastleId;
        League_name = info.League_name;
        league_tag = info.league_tag;
        league_id = info.league_id;
        ShowMoveCastleEffect = info.ShowMoveCastleEffect;
        gainBuff = info.gainBuff;
        debuff = info.debuff;
        protected_buff = info.protected_buff;
        time_last_defence = info.time_last_defence;
        last_march_type = info.last_march_type;
        Rtype = info.Rtype;
        res_army_count = info.res_army_count;
        res_speed = info.res_speed;
        res_lefttime = info.res_lefttime;
        m_cur_life = info.m_cur_life;
        m_total_life = info.m_total_life;
        m_state = info.m_state;
        marchInfo = info.marchInfo;
        left_hire = info.left_hire;
        hire_count = info.hire_count;
        power = info.power;
        LoseInfo = info.LoseInfo;
		m_Relic_id = info.m_Relic_id;
		m_Relic_Level = info.m_Relic_Level;
	    have_six_level_relic = info.have_six_level_relic;
	    relic_total_num = info.relic_total_num;
		prison_state = info.prison_state;
		FaceId = info.FaceId;
		LeftTime = info.LeftTime;
		EndTime = info.EndTime;
		CastleId = info.CastleId;
	}
}
