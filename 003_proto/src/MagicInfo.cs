/*
 * Data models for the central temple's crystals and buffs: a castle's crystal set, active buffs
 * with their map origin and timers, blessing map changes, crystal box rewards and a castle's
 * crystal summary. Buffinfo parses protocol buffs and looks up config tables through ConfigMgr,
 * and MagicBoxinfo parses a JSON reward list.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;

/// 中央神庙建筑会携带的水晶
public class Magicinfo
{
    public int castle_id;
    public int magic_level;
    public List<int> m_Card_sortLsit = new List<int>();
    public Dictionary<int, MagicCard> Dic_UnLock_cards = new Dictionary<int, MagicCard>();

    public int prepare_left_time;
    public int prepare_total_time;
    public float gameRunTime;
};
/// <summary>
/// 中央神庙水晶提供的临时BUFF的数据结构
/// 目前用作:野蛮人泉水,碎石陷阱
/// </summary>
public class Buffinfo
{
    public int buff_id;
    public int buff_level;
    public int buff_from_id;
    public int left_time;
    public int total_time;
    public string userName;
    public int Pos_K;
    public Vctor2 Pos;
    public float gameRunTime;
    public int buff_Type;

    public void Parse(buff_info info)
    {
        string t_idStr = info.buff_id.ToString();
        // Only the first five digits of the id are kept, e.g. 1234567 becomes 12345; an id with
        // fewer than five digits makes Substring throw.
        t_idStr = t_idStr.Substring(0, 5);
        buff_id = int.Parse(t_idStr);
        buff_from_id = info.buff_from_id;
        userName = info.player_name;
        left_time = info.left_time;
        total_time = info.total_time;
        Pos_K = info.kingdom;
        Pos = new Vctor2(info.buff_from_x, info.buff_from_y);
        // Records Unity's Time.time at parse, pairing the server's left_time with the local moment
        // it was received.
        gameRunTime = UnityEngine.Time.time;

        // The type is looked up with the shortened id in the buff_effect table; a non-numeric
        // value makes int.Parse throw.
        buff_Type = int.Parse(ConfigMgr.Instance.getValue(buff_id, "type", "buff_effect"));
    }

    /// <summary>
    /// Runs Parse first, then may replace the shortened id, using the full info.buff_id and the
    /// column key tpye as written to query magic_exp.
    /// </summary>
    public void ParseMagic(buff_info info)
    {
        Parse(info);

        //特殊处理中级以上的buffid
        string t_magicID = ConfigMgr.Instance.getValue(info.buff_id, "tpye", "magic_exp");
        // A null or empty result means no magic_exp row, so the shortened id from Parse stays and
        // buff_level is left unchanged.
        if (!string.IsNullOrEmpty(t_magicID))
        {
            buff_level = int.Parse(ConfigMgr.Instance.getValue(info.buff_id, "lv", "magic_exp"));
            buff_id = int.Parse(t_magicID);
        }

    }
};

//野蛮人神殿护佑地图点发生变化后缓存数据
public class MagicKeepinfo
{
    public int magic_from_x;
    public int magic_from_y;
    public int magic_targert_x;
    public int magic_targert_y;
    public int Buff_id;
};

//水晶盒子奖励个数
public class MagicBoxinfo
{
    public List<Resinfo> magic_cards_id = new List<Resinfo>();
    public int box;
    public Resinfo magic_stars_id;

    /// <summary>
    /// Expects a JSON array whose entries each carry ItemType, Item and Count.
    /// </summary>
    public MagicBoxinfo(int id, string str)
    {
        box = id;
        JsonData t_data = JsonMapper.ToObject(str);
        for (int i = 0; i < t_data.Count; i++)
        {
            JsonData t_da = t_data[i];
            // glyph entries append to the card list, res entries overwrite magic_stars_id so only
            // the last one is kept, and any other type is skipped.
            switch (t_da["ItemType"].ToString())
            {
                case "glyph":
                    {
                        Resinfo t_re = new Resinfo(int.Parse(t_da["Item"].ToString()), int.Parse(t_da["Count"].ToString()));
                        magic_cards_id.Add(t_re);
                    }
                    break;
                case "res":
                    {
                        Resinfo t_re = new Resinfo(int.Parse(t_da["Item"].ToString()), int.Parse(t_da["Count"].ToString()));
                        magic_stars_id = t_re;
                    }
                    break;
            }
        }
    }
};

//水晶技能buff信息
public class SkillBuffinfo
{
    public int buff_id;
    public int xPosition;
    public int yPosition;
    public int Castledid;
};

/// <summary>
/// 基本资源信息
/// </summary>
public class Resinfo
{
    public int Res_id;
    public int Res_count;

    public Resinfo(int _id, int _count)
    {
        Res_id = _id;
        Res_count = _count;
    }
};

public class Castle_Magic_info
{
    public int Res_magic;//已有的资源量
    public int Castle_id;//中央神庙 id
    public int magic_strength;//神力值
    public string user_name;//玩家名
    public int league_id;//联盟id
    public string league_name = string.Empty;//每次开始游戏都要设置为空
    public List<Buffinfo> bufflist = new List<Buffinfo>();//buff
    public List<MagicKeepinfo> mKeepinfolist = new List<MagicKeepinfo>();//护佑信息
    public Dictionary<int, int> skill_list = new Dictionary<int, int>();//已有的技能 skill_id,skill_level

}
