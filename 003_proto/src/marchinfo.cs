/*
 * Holds one troop march for the world map and the march bar. It is filled either from a server
 * march record or from the player's own march response. For return-type records, source and target
 * are swapped and the speed segments are reversed. Army and resource lists stay null when the
 * server sends none, and GetArmyNum and ToString check for that. ShowInBar and GetMarchName
 * classify the march type for display, and ToString writes the main fields to a JSON string.
 */
using System.Collections.Generic;
using LitJson;
using ProtoBuf;
using proto.new_message;
using UnityEngine;

public class marchinfo
{
    public int UserID;
    public int user_icon;
    public int massId;
    public int launchMassUserId;
    public string UserName;
    public int league_id;
    public int marchID;
    public int Kingdom_id;
    
    public march_Type MType;
    /// <summary>
    /// Starts as no_value; none of the constructors shown here assign it.
    /// </summary>
    public March_EventType march_event = March_EventType.no_value;
    
    /// <summary>
    /// Map coordinates as given by the record, swapped for return types. The response constructor
    /// sets only Source.
    /// </summary>
    public Vctor2 Source;
    public Vctor2 Target;

    public int target_userid;
    public int target_league_id;

    /// <summary>
    /// Both are copied from a server record. The response constructor instead sums total_time from
    /// its segment times.
    /// </summary>
    public int total_time;
    public int left_time;

    public int HeroID;
    public int Face_id;

    /// <summary>
    /// Null when the record carried no armies; only AID and ACount are filled from the record.
    /// </summary>
    public List<Army_Info> Alist;
    public List<Collect_Res> Rlist;

    /// <summary>
    /// Speed segments, each holding a speed and a time. For return types the order is reversed
    /// relative to the record.
    /// </summary>
    public List<march_speed_info> Speedlist;

    public int march_color;

    public int Weight;
    public float Res_Speed;

    ////这个两个字段 是发送出去的时候用的
    public int relic_type;
    public int relic_level;

    ////收取时候的上限
    public int pre_guy_carry;

    /// <summary>
    /// Copied from the record's captive_hero value.
    /// </summary>
    public int cap_hero;

    /// <summary>
    /// Filled from the first relic in a received record, with the type looked up in the
    /// relic_attribute config. Both stay 0 when no relic is carried.
    /// </summary>
    public int Get_relic_type;
    public int Get_relic_level;

    public int cur_Speedlist_count;        //此时Speedlist的总长度（初始为0）

    public List<Vector2> Positionlist;     //接收到的右上角自己所领地的优化 用这个来画 没有就是null

    public bool IsDrawedRoadWay;            //是否画过的标志

    public bool IsRoadWayBack;              //是否往回返的标志

    public marchinfo()
    {
    }

    //为proto中返回的 军队信息而做 里面不包含领地偏移相关的数据
    public marchinfo(MarchInfo info)
    {
        #region 军队在路上 显示画线和飞机
        // Return types swap source and target and add segments last to first, so segments A, B, C
        // are stored as C, B, A.
        if (DataMgr.Instance.Judge_March_Back((march_Type)info.Mtype)) ////如果是返回的部队的话 主城画在路上的数据要颠倒过来画
        {
            Source = new Vctor2(info.TargetX, info.TargetY);
            Target = new Vctor2(info.sourceX, info.sourceY);
            // A record with no segments leaves Speedlist null.
            if (info.Speedlist.Count > 0)
            {
                if (Speedlist == null)
                {
                    Speedlist = new List<march_speed_info>();
                }

                for(var j = info.Speedlist.Count - 1; j >= 0; j--)
                {
                    march_speed_info temp = new march_speed_info(info.Speedlist[j].march_speed, info.Speedlist[j].march_time);
                    Speedlist.Add(temp);
                }
            }
        }
        else//如果是去的时候 顺序保存
        {
            // Outbound types keep the record's coordinates and segment order.
            Source = new Vctor2(info.sourceX, info.sourceY);
            Target = new Vctor2(info.TargetX, info.TargetY);
            if (info.Speedlist.Count > 0)
            {
                if (Speedlist == null)
                {
                    Speedlist = new List<march_speed_info>();
                }
                for (var j = 0; j < info.Speedlist.Count; j++)
                {
                    march_speed_info temp = new march_speed_info(info.Speedlist[j].march_speed, info.Speedlist[j].march_time);
                    Speedlist.Add(temp);
                }
            }
        }
        #endregion


        UserID = info.userID;
        user_icon = info.icon_id;
        UserName = info.userName;
        league_id = info.league_id;
        // The record's march_id is cast to int here.
        marchID = (int)info.march_id;
        massId = info.mass_id;
        launchMassUserId = info.launch_mass_userId;
        MType = (march_Type)info.Mtype;
        target_userid = info.targert_userID;
        target_league_id = info.targert_league_id;
        total_time = info.total_time;
        left_time = info.left_time;
        Weight = info.army_weight;
        Res_Speed = info.res_get_speed;
        march_color = info.marching_color;
        HeroID = info.hero_id;
        Face_id = info.face_id;
        Kingdom_id = info.kingdom;
        // Alist is created on the first army, so an empty list in the record leaves it null.
        if (info.Alist.Count > 0)
        {
            for (int i = 0; i < info.Alist.Count; i++)
            {
                Army_Info temp = new Army_Info();
                temp.AID = (int)info.Alist[i].AID;
                temp.ACount = info.Alist[i].ACount;
                if (Alist == null)
                {
                    Alist = new List<Army_Info>();
                }
                Alist.Add(temp);
            }
        }

        // Same lazy creation as Alist: Rlist stays null when the record has no resources.
        if (info.Rlist.Count > 0)
        {
            for (int i = 0; i < info.Rlist.Count; i++)
            {
                Collect_Res temp = new Collect_Res();
                temp.Rtype = (Res_Type)info.Rlist[i].rtype;
                temp.RCount = info.Rlist[i].rcount;
                if (Rlist == null)
                {
                    Rlist = new List<Collect_Res>();
                }
                Rlist.Add(temp);
            }
        }

        // Only the first relic is used. int.Parse throws if the relic's config type is missing or
        // non-numeric.
        if (info.relic_list!=null&&info.relic_list.Count>0)
        {
            Get_relic_type = int.Parse(ConfigMgr.Instance.getValue(info.relic_list[0].relic_id, "type", "relic_attribute"));
            Get_relic_level = info.relic_list[0].relic_level;
        }
        else
        {
            Log.D("march","未携带圣物");
        }

        cap_hero = info.captive_hero;

    }

    //为了让自己发送的返回时行军信息能及时进行显示而做
    public marchinfo(IExtensible resp)
    {
        // The response is normalized by MarchResponseBase.CopyFromProto. Identity, league and
        // kingdom are taken from the local player's data rather than from the response.
        var info = MarchResponseBase.CopyFromProto(resp);

        UserID = DataMgr.Instance.UserData.UserId;
        user_icon = DataMgr.Instance.UserData.HeadId;
        UserName = DataMgr.Instance.UserData.UserName;
        league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
        marchID = info.MarchId;
        Kingdom_id = DataMgr.CKingID;

        left_time = info.MarchLeftTime;
        // Speedlist is always created here, possibly empty. total_time is the sum of segment
        // times, so 30 and 45 give 75, while left_time comes straight from the response.
        Speedlist = new List<march_speed_info>();
        for (var j = 0; j < info.SpeedList.Count; j++)
        {
            march_speed_info temp = new march_speed_info(info.SpeedList[j].march_speed, info.SpeedList[j].march_time);
            Speedlist.Add(temp);
            total_time += temp.marh_time;
        }
        // Only Source is set, to the current castle position. Target, MType, the lists and the
        // relic fields keep their defaults.
        Source = DataMgr.CurCastleInfo.Pos;
        march_color = info.MarchColor;
    }

    public bool ShowInBar
    {
        // Only these two types are hidden from the bar; every other type, including any unlisted
        // one, is shown.
        get {
            switch (MType) {
                case march_Type.hero_release_back: //技能倒计时是在伤兵里
                case march_Type.sys_help_res_go:   //野蛮人

                    return false;
            }
            return true;
        }
    }
    
    /// <summary>
    /// Sums ACount over Alist, so counts of 100 and 250 give 350. Returns 0 when Alist is null or
    /// empty.
    /// </summary>
    public int GetArmyNum()
    {
        int num = 0;
        if (Alist != null && Alist.Count > 0)
        {
            for (int i = 0; i < Alist.Count; i++)
            {
                num += Alist[i].ACount;
            }
        }
        return num;
    }

    /// <summary>
    /// Enums are written by name. Speed segments, relic, weight and resource-speed fields are not
    /// included.
    /// </summary>
    public override string ToString()
    {
        JsonData info = new JsonData();
        info["userid"] = UserID;
        info["userIcon"] = user_icon;
        info["massId"] = massId;
        info["launchMassUserId"] = launchMassUserId;
        info["UserName"] = UserName;
        info["league_id"] = league_id;
        info["marchID"] = marchID;
        info["Kingdom_id"] = Kingdom_id;

        info["MType"] = MType.ToString();
        info["SourceX"] = Source.x;
        info["SourceY"] = Source.y;

        info["TargetX"] = Target.x;
        info["TargetY"] = Target.y;
        info["target_userid"] = target_userid;
        info["target_league_id"] = target_league_id;
        info["total_time"] = total_time;
        info["left_time"] = left_time;
        info["HeroID"] = HeroID;
        info["Face_id"] = Face_id;
        info["march_color"] = march_color;

        JsonData Aarray = new JsonData();
        // Typing the array before adding anything makes an empty or null Alist serialize as []
        // rather than null; Rarray below does the same.
        Aarray.SetJsonType(JsonType.Array);
        if (Alist != null && Alist.Count > 0)
        {
            for (int i = 0; i < Alist.Count; i++)
            {
                JsonData army = new JsonData();
                army["ACount"] = Alist[i].ACount;
                army["AID"] = Alist[i].AID;
                army["DeadCont"] = Alist[i].DeadCont;
                army["hurtCont"] = Alist[i].hurtCont;
                army["userid"] = Alist[i].userid;

                Aarray.Add(army);
            }
        }
        info["alist"] = Aarray;

        JsonData Rarray = new JsonData();
        Rarray.SetJsonType(JsonType.Array);
        if (Rlist != null && Rlist.Count > 0)
        {
            for (int i = 0; i < Rlist.Count; i++)
            {
                JsonData res = new JsonData();
                res["Rtype"] = Rlist[i].Rtype.ToString();
                res["RCount"] = Rlist[i].RCount;
                Rarray.Add(res);
            }
        }
        info["rlist"] = Rarray;
        return info.ToJson();
    }

    /// <summary>
    /// Maps the go, stay and back variants of each type to one display label. Two groups return an
    /// empty string so nothing is shown, and any type not listed falls back to the generic march
    /// label.
    /// </summary>
    public string GetMarchName()
    {
        switch (MType) {
            case march_Type.aid_army_go:
            case march_Type.aid_army_stay:
            case march_Type.aid_army_back:
                return "援助";
            case march_Type.attack_go:
            case march_Type.attack_back:
                return "进攻";
            case march_Type.attack_league_go:
            case march_Type.attack_league_back:
                return "";//暂时不知道这个是啥 荧幕上不显示
            case march_Type.excavate_relic_go:
            case march_Type.excavate_relic_stay:
            case march_Type.excavate_relic_back:
                return "采集圣物";
            case march_Type.hero_go:
            case march_Type.hero_back:
                return "";//我也不知道这是干啥的 暂时不显示
            case march_Type.resource_go:
            case march_Type.resource_back:
            case march_Type.resource_stay:
                return "采集资源";
            case march_Type.station_go:
            case march_Type.station_back:
            case march_Type.station_stay:
                return "驻扎";
            case march_Type.trade_go:
            case march_Type.trade_back:
                return "贸易";
            case march_Type.mass_prepare:
            case march_Type.mass_go:
            case march_Type.mass_back:
                return "集结";
            case march_Type.march_massing_go:
            case march_Type.march_massing_stay:
                return "集结";
            case march_Type.tribeCastle_go:
            case march_Type.tribeCastle_back:
                return "攻打蛮族";
            case march_Type.transport_res_go:
            case march_Type.transport_res_back:
                return "输送资源";
            case march_Type.transport_army_go:
            case march_Type.transport_army_back:
                return "输送军队";
            case march_Type.hire_tribe_back:
                return "雇佣蛮族";
            case march_Type.spy_go:
            case march_Type.spy_back:
                return "侦查";
            case march_Type.league_army_go:
            case march_Type.league_army_hire:
                return "捐献联盟军队";
            case march_Type.league_donation_go:
            case march_Type.league_donation_back:
                return "联盟捐献";
            case march_Type.hero_release_back:
                return "释放英雄";
            case march_Type.zone_attack_go:
            case march_Type.zone_attack_back:
                return "攻打联盟据点";
            case march_Type.zone_army_go:
            case march_Type.zone_army_back:
                return "联盟据点驻军";
            case march_Type.tribeAttackCastle_go:
            case march_Type.tribeAttackCastle_back:
                return "蛮族出征";
            default:
                return "行军";
        } 
    }
}
