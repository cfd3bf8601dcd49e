/*
 * Plain data holders for mail, map, league, monster-battle, rally and task screens; apart from
 * Email_User_info's constructor, none of these classes has logic. Email_total_info groups
 * Email_Info entries with unread and total counts. Mass_info nests Mass_Army_info entries, which
 * in turn nest Army_Info lists, and ArmyLowerType supplies string codes. Most list fields are
 * created empty at construction, so callers can add to them at once.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class Email_total_info
{
    /// <summary>
    /// The unread count sits beside total_email, but nothing here ties either count to the size of
    /// m_email_info, so whoever fills the object keeps them consistent.
    /// </summary>
    public int unread_num;
    public int total_email;
    public List<Email_Info> m_email_info = new List<Email_Info>();
}

public class Email_Info
{
    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public string email_content;
    public string Sender_name;
    public int email_sender_iconid;
    public string spy_tip;//侦查提示

    public string playerName;
    public string castleName;
    public int iconID;
    public MarchType MType;
    public string leagueFlag;
    public int kingdomID;
    public Vctor2 pos;
    public ulong magicPower;
    /// <summary>
    /// 军魂是否是模糊值
    /// </summary>
    public ulong mp_isValueFuzzy;

    public int armyTotal;



    /// <summary>
    /// Resource, army and buff lists start empty rather than null, so a report with none of them
    /// can still be looped over without a null check.
    /// </summary>
    public List<Materialitem> get_resource = new List<Materialitem>();
    public List<ReconArmyStruct> armyGroup = new List<ReconArmyStruct>();

    public List<BuffStruct> BuffGroup = new List<BuffStruct>();
}

public class Email_User_info
{
    /// <summary>
    /// Sets the four read-only values once; only From and Content can change afterward. Content is
    /// an empty string when the argument is left out.
    /// </summary>
    public Email_User_info(int id, string name, string title, int type, string content = "")
    {
        UserId = id;
        UserName = name;
        Title = title;
        WriteType = type;
        Content = content;
    }
    public int UserId { get; private set; }
    public string UserName { get; private set; }
    public string Title { get; private set; }
    public int WriteType { get; private set; }
    public EUIPage From { get; set; }
    public string Content { get; set; }
}

public class league_coord_data
{
    public int league_type;
    public int posx;
    public int posy;
}

public class Kingdom_Area_Info
{
    public int area_id;
    public int league_id;
    public string league_name;
    public string league_tag;
    public int color;
}

public class Grid_Address
{
    /// <summary>
    /// Kingdom and grid coordinates are kept as strings rather than ints, so any parsing is left to
    /// whoever reads them.
    /// </summary>
    public string K;
    public string X;
    public string Y;
}

//怪物战斗详情
public class Mter_MZu_DetialInfo
{
    public int id;
    //怪物等级
    public int level;
    //总兵力
    public int Total_Army;
    //雇佣兵数量
    public int Mercenary_Count;

    public Army_Info Ainfo;

    public int Total_Res;
    public Resinfo Rinfo;

    public float m_leftTime ;

    public int cur_Monster_blood;//剩余血量
    public int total_Monster_blood;//总血量

    public float gameruntime;

    public int m_Relic_id;
    public int m_Relic_Level;
}
//怪物攻击BUFF
public class Email_Buff_Info
{
    public string _Name;
    public int _Count;
}
//怪物攻击，联盟成员信息
public class Email_Member_Info
{
    public int _id;
    public string _Name;
}
//集结详情
public class Mass_Army_info
{
    //集结数据类型
    public Mass_Type MassingType;
    public int Army_id;
    public string User_name;
    /// <summary>
    /// Unlike the lists in Email_Info and Mass_info, this one has no initializer and is null until
    /// assigned.
    /// </summary>
    public List<Army_Info> ArmyInfo_list;
    public int ArmtCount;
    //行军时间
    public int Massing_total_time;
    //集结到达的时间
    public int Massing_left_time;
}

//Mass详细
public class Mass_info
{
    public int mass_id;//集结id
    public ulong user_id;//发出集结id
    public string user_name;//集结名字
    public int castle_id;//主堡id
    public int castle_id_grid_x;//坐标x
    public int castle_id_grid_y;//坐标y
    public int Castle_kingdom_id;//坐标id
    public int league_id;//联盟id
    public string massing_target_username;//集结目标
    public string massing_target_castlename;//城堡名字
    public int massing_target_kingdomID;
    public int massing_target_X;//集结x坐标
    public int massing_target_Y;//集结y坐标
    public int massing_total_time;//集结单次时间
    public int massing_left_time;//集结返回时间
    public int max_massing_count;//集结最大次数
    public int massing_count;//集结次数
    public float gameRunTime;

    public List<Mass_Army_info> massing_Armyinfos = new List<Mass_Army_info>();
}

//任务
public class Task_info
{
    public int _id;
    public int _state;
}
/// <summary>
/// Two-digit training-cost attribute codes. The first digit follows the level in each name (1 to
/// 4). The second digit gives the unit kind in the order infantryman 1, archer 2, knight 3,
/// equipment 4; for example, Lv3 archer is "32".
/// </summary>
public class ArmyLowerType{
	public const string ATTR_TYPE_Lv1_infantryman_Train_Cost = "11";
	public const string ATTR_TYPE_Lv1_archer_Train_Cost = "12";
	public const string ATTR_TYPE_Lv1_knight_Train_Cost = "13";
	public const string ATTR_TYPE_Lv1_equipment_Train_Cost = "14";
	public const string ATTR_TYPE_Lv2_infantryman_Train_Cost = "21";
	public const string ATTR_TYPE_Lv2_archer_Train_Cost = "22";
	public const string ATTR_TYPE_Lv2_knight_Train_Cost = "23";
	public const string ATTR_TYPE_Lv2_equipment_Train_Cost = "24";
	public const string ATTR_TYPE_Lv3_infantryman_Train_Cost = "31";
	public const string ATTR_TYPE_Lv3_archer_Train_Cost = "32";
	public const string ATTR_TYPE_Lv3_knight_Train_Cost = "33";
	public const string ATTR_TYPE_Lv3_equipment_Train_Cost = "34";
	public const string ATTR_TYPE_Lv4_infantryman_Train_Cost = "41";
	public const string ATTR_TYPE_Lv4_archer_Train_Cost = "42";
	public const string ATTR_TYPE_Lv4_knight_Train_Cost = "43";
	public const string ATTR_TYPE_Lv4_equipment_Train_Cost = "44";
}
