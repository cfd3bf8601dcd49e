/*
 * Holds one player's display data for friend lists, filled through one of four Parse overloads,
 * one per data source. Each overload sets only the fields its source carries, so other properties
 * keep earlier values or their defaults. FriendType is 2 for a player in the same league and 1
 * otherwise, and Online is 1 for online and 0 for offline.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using UnityEngine;

public class privateFriendData : UiMonoClazz
{
    private Transform _trans;

    private int _playerId;

    public int UserId { get;private set; }
    public string Name { get;private set; }
    public int VipLv { get;private set; }
    //标识玩家联盟ID
    public int LeagueId { get; private set; }
    public string Leaguetag { get; private set; }
    //标识玩家战力的
    public int Fighting { get; private set; }
    public int IconId { get;private set; }
    public string Sign { get;private set; }
    public long KillNum { get;private set; }
    public int LeagueRank { get; private set;}
    /// <summary>
    /// 玩家特权等级
    /// </summary>
    public int Privilege_level { get;private set; }

    /// <summary>
    /// 玩家离线时间
    /// </summary>
    public int LeaveTime { get;private set; }

    /// <summary>
    /// 玩家上次登陆时间
    /// </summary>
    public int LoginTime { get;private set; }

    /// <summary>
    /// 玩家在线判断(1.在线 0.不在线)
    /// </summary>
    public int Online { get;  set; }

    public int FriendType { get; private set; }

    public List<int> RaceList { get;private set; }


    public void Parse(role_show_info_pb info)
    {
        UserId = (int)info.roleid;
        Name = info.player_name;
        IconId = info.player_icon;
        Online = info.online;
        VipLv = info.vip_level;
        Privilege_level = info.privilege_level;
        Leaguetag = info.league_tag;

        // Gives 2 only when the user belongs to a league and the tags match. A user with league id
        // 0 gets 1 even if the tags are equal.
        if (DataMgr.Instance.UserData.LeagueId != 0 && info.league_tag == DataMgr.Instance.UserData.LeagueTag)
        {
            FriendType = 2;
        }else
        {
            FriendType = 1;
        }

        // info.reverse is read as a JSON array of key/value pairs. The value of the first entry
        // with key 2 becomes Fighting; if no such key exists, Fighting is left unchanged.
        JsonData reverses = LitJson.JsonMapper.ToObject(info.reverse);
        for (var i = 0; i < reverses.Count; i++)
        {
            JsonData reverseInfo = reverses[i];
            int key = int.Parse(reverseInfo["key"].ToString());
            if (key == 2)
            {
                Fighting = int.Parse(reverseInfo["value"].ToString());
                break;
            }
        }
    }

    public void Parse(ChatSytemData.ChatMessageDetails info)
    {
        UserId = info.role_id;
        Name = info.role_name;
        IconId = info.headIcon;
        VipLv = info.vip_level;
    }

    /// <summary>
    /// A league member always gets FriendType 2, and its online state comes from
    /// Show_Player_Leave_Time.
    /// </summary>
    public void Parse(LeagueMemberData info)
    {
        UserId = info.UserId;
        Name = info.Name;
        IconId = info.IconId;
        VipLv = info.VipLv;
        Show_Player_Leave_Time(info.LeaveTime,info.LoginTime);
        Fighting = info.Fighting;
        FriendType = 2;
    }

    public void Parse(UserGameData info)
    {
        UserId = info.UserId;
        Name = info.UserName;
        IconId = info.HeadId;
        VipLv = info.VipLv;
        Leaguetag = info.LeagueTag;
    }

    /// <summary>
    /// 显示玩家不在线的时间
    /// </summary>
    /// <param name="time"></param>
    private void Show_Player_Leave_Time(int time,int loginTime)
    {
        // Online when no leave time is recorded or the last login came after the leave; login 1000
        // and leave 900 counts as online. Otherwise Online becomes 0 only if server time is past
        // the leave time, and it keeps its old value if not.
        if (time == 0 || loginTime - time > 0)  //玩家在线
        {
            Online = 1;
            return;
        }

        int space = (int)((long)DateTimeUtil.ServerTime - time); //秒
        int minute = space / 60; //分钟
        int hour = minute / 60; //小时
        int day = hour / 24; //天
        if (space > 0)
        {
            Online = 0;
        }

    }
}
