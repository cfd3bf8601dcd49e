/*
 * Plain data carrier that UIHoly_handlingPOP receives as argument data: relic type and level, the
 * occupying player's details, a countdown, and gathering rate and counts.
 */
using UnityEngine;
using DG.Tweening;
using proto.new_message;

public class Hand_Holy_Info
{
    public int m_Type;//0 未采集状态 1,领地采集你状态
    public int Relic_Type_id;
    public int Relic_level;
    //player_info
    public int player_icon_id;
    public int player_level;
    public long palyer_strength;
    public string palyer_name;
    public int vipLv;
    public string league_tag;

    //time
    public int left_time;
    public int total_time;

    //Hand
    public float hand_speed;
    public float cur_num;
    public float total_num;
}
