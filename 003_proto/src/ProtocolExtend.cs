/*
 * Extension methods that turn network protocol messages into game-side data. The equipment helpers
 * parse gem extend data and read the equipment level from configuration. Each ToPointInfo overload
 * maps one kind of map object to a PointInfo with its PointType, grid position and level, and
 * takes extra fields from the extend JSON or from ConfigMgr tables. The mail helpers build an id
 * from type and subType and use it to fetch title, content and icon keys from mail_type, falling
 * back to the digest JSON when a column is "NA". Most methods log through Log.ETag and return a
 * default on null input.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using LitJson;


public static class ProtocolExtend
{

    /// <summary>
    /// 装备相关拓展
    /// </summary>

    public static int GetGemEmptyPos(this EquipmentInfo equipmentInfo)
    {
        // Returns the first socket position below MaxHole that has no gem (GemId > 0) placed on
        // it. Null input, a missing extend, or every socket up to MaxHole holding a gem give 5.
        // Example: MaxHole 3 with gems at Pos 0 and 2 gives 1.
        int value = 5;
        if (equipmentInfo == null)
        {
            Log.ETag("equip", "equipmentInfo is null");
            return value;
        }
        if (string.IsNullOrEmpty(equipmentInfo.extend))
        {
            Log.ETag("equip", "equipmentInfo extend is null");
            return value;
        }
        // The extend check above ensures that GetExtendData returns a parsed object here.
        var extend = equipmentInfo.GetExtendData();
        var maxNum = extend.MaxHole;

        var infos = extend.Infos;
        for (int i = 0; i < maxNum; i++)
        {          
            var index = infos.FindIndex(item => item.Pos == i && item.GemId > 0);
            if (index == -1)
            {
                value = i;
                break;
            }
        }
        return value;
    }

    public static EquipmentInfoExtendData GetExtendData(this EquipmentInfo equipmentInfo)
    {
        // Builds a new EquipmentInfoExtendData from the extend string on every call and returns
        // null when extend is empty; equipmentInfo itself must be non-null, since its extend field
        // is read first.
        EquipmentInfoExtendData value = null;
        if (string.IsNullOrEmpty(equipmentInfo.extend))
        {
            Log.ETag("equip", "equipmentInfo extend is null");
            return value;
        }
        value = new EquipmentInfoExtendData(equipmentInfo.extend);
        return value;
    }

    public static List<StringFloatPair> ToPropertyItemList(this List<EquipProperty> properties)
    {
        // Adds one StringFloatPair per property, in order; null input yields an empty list rather
        // than null.
        List<StringFloatPair> value = new List<StringFloatPair>();
        if (properties == null)
        {
            Log.ETag("equip", "the properties is null");
            return value;
        }
        for (int i = 0, len = properties.Count; i < len; i++)
        {
            value.Add(new StringFloatPair(properties[i].propertytype, properties[i].value));
        }
        return value;
    }

    public static int GetEquipLevel(this EquipmentInfo equipmentInfo)
    {
        int value = 0;
        if (equipmentInfo == null)
        {
            Log.ETag("equip", "the equipment is null");
            return value;
        }
        // The level comes from the equip_level column of item_equipment, keyed by item_id. Empty
        // text means 0, and any other non-integer text makes int.Parse throw.
        var cc = ConfigMgr.Instance.getValue((int)equipmentInfo.item_id,"equip_level","item_equipment");
        if(string.IsNullOrEmpty(cc))
        {
            return value;
        }
        value = int.Parse(cc);
        return value;
    }

    public static PointInfo ToPointInfo(this CastleInfo info)
    {
        PointInfo repoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return repoint;
        }
        repoint = new PointInfo();
        // Numeric ids from the message are narrowed to int for PointInfo.
        repoint.userID = (int)info.userID;
        repoint.userName = info.userName;
        repoint.CastleId = (int)info.castle_id;
        repoint.grid_name = info.castle_Name;
        repoint.SetLevel(info.castle_Lv);
        repoint.League_name = info.leagueName;
        repoint.league_tag = info.league_flag;
        repoint.league_id = (int)info.league_id;
        repoint.kingid = (int)info.kingID;
        repoint.ShowMoveCastleEffect = info.MoveCastleType == 1;   //0 无效，1 显示领地传送特效
        repoint.gainBuff = info.gainBuff;
        repoint.debuff = info.debuff;
        repoint.protected_buff = info.protected_buff;
        repoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        repoint.Ptype = PointType.type_playercastle;
        // extend is parsed as JSON. castle_face, city_race, last_march and has_captive are
        // optional, while last_defence, loseinfo, power, has_6relic, relic_count and result are
        // read without a Contains check and must be present.
        var extendData = LitJson.JsonMapper.ToObject(info.extend);
        if (extendData.Contains("castle_face"))
        {
            repoint.ParseFace(extendData["castle_face"].ToJson(),repoint.CastleId,repoint.GridPos);
        }
        if (extendData.Contains("city_race"))
        {
            // city_race holds the RaceType as integer text; when it is missing the race is none.
            repoint.race = (RaceType)int.Parse(extendData["city_race"].ToString());
        }
        else
        {
            repoint.race = RaceType.none;
        }
        // last_defence is parsed as an unsigned 64-bit number, so negative or fractional text
        // throws.
        repoint.time_last_defence = UInt64.Parse(extendData["last_defence"].ToString());
        if (extendData.Contains("last_march"))
        {
            repoint.last_march_type = int.Parse(extendData["last_march"].ToString());
        }
        // The loseinfo JSON node is passed to LoseInfo.UpLoseInfo unchanged.
        repoint.LoseInfo.UpLoseInfo(extendData["loseinfo"]);//战败种类
        repoint.power = int.Parse(extendData["power"].ToString());
        repoint.have_six_level_relic = int.Parse(extendData["has_6relic"].ToString());
        repoint.relic_total_num = int.Parse(extendData["relic_count"].ToString());
        repoint.last_defence_result = int.Parse(extendData["result"].ToString());
        if (extendData.Contains("has_captive"))
        {
            repoint.prison_state = int.Parse(extendData["has_captive"].ToString());   // 监狱信息  0表示不存在  1表示存在"
        }

        return repoint;
    }

    public static PointInfo ToPointInfo(this LeagueCastleInfo info)
    {
        PointInfo repoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return repoint;
        }
        repoint = new PointInfo();
        repoint.Ptype = PointType.type_guildcastle;
        repoint.grid_name = info.leagueName;
        repoint.SetLevel(info.league_Lv);
        repoint.League_name = info.leagueName;
        repoint.league_tag = info.league_flag;
        repoint.league_id = (int)info.league_id;
        repoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        repoint.LoseInfo.UpLoseInfo(info.isLose, info.fighter_tag);    //战败信息/*1 领地战败(npc军队压制攻击) 2 联盟战失败 3 盛大庄园战失败*/
        // The league name also serves as the point's display name. The extend JSON must carry
        // defence_time and defence_result, since both are read without a check.
        var extendData = LitJson.JsonMapper.ToObject(info.extend);
        repoint.time_last_defence = UInt64.Parse(extendData["defence_time"].ToString());//最近防守时间
        repoint.last_defence_result = int.Parse(extendData["defence_result"].ToString());//防守信息,0=无，1= 守住， 2=被占
        return repoint;
    }

    public static PointInfo ToPointInfo(this TribecastleInfo info)
    {
        PointInfo rupoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return rupoint;
        }
       
        rupoint = new PointInfo();
        rupoint.SetLevel(info.tribeLevel);
        rupoint.CastleId = (int)info.AID;//部落城市重复计数
        rupoint.res_army_count = info.Acount;
        rupoint.res_lefttime = info.left_time;
        rupoint.m_state = info.state;
        rupoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        rupoint.Ptype = PointType.type_tribecastle;
        rupoint.left_hire = info.left_hire;
        rupoint.hire_count = info.hire_count;
        // A relic_id of 0 means there is no relic; otherwise the relic's type and level come from
        // the relic_attribute table.
        if (info.relic_id != 0)
        {
            rupoint.m_Relic_id = int.Parse(ConfigMgr.Instance.getValue(info.relic_id, "type", "relic_attribute"));
            rupoint.m_Relic_Level = int.Parse(ConfigMgr.Instance.getValue(info.relic_id, "level", "relic_attribute"));
        }
       
        return rupoint;
    }

    public static PointInfo ToPointInfo(this MonsterInfo info)
    {

        PointInfo rupoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return rupoint;
        }
        rupoint = new PointInfo();
        rupoint.SetLevel(info.monsterLevel);
        rupoint.CastleId = (int)info.id;//怪物城市计数
        rupoint.res_lefttime = info.left_time;//血池消除时间
        rupoint.m_cur_life = info.cur_life;// 当前血量
        rupoint.m_total_life = info.total_life;//总的血量;
        rupoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        rupoint.Ptype = PointType.type_monster;
        return rupoint;

    
    }

    public static PointInfo ToPointInfo(this ResourceInfo info)
    {
        PointInfo rupoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return rupoint;
        }
        rupoint = new PointInfo();
        rupoint.CastleId = (int)info.resID;//资源城市计数
        // Rtype is cast straight to Res_Type, so the numeric codes must match the enum.
        rupoint.Rtype = (Res_Type)(info.Rtype);//资源种类
        rupoint.SetLevel(info.resLevel);
        rupoint.res_army_count = (info.rescount);//驻扎部队数目
        rupoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        rupoint.Ptype = PointType.type_resourcepoint;

        return rupoint;


    }

    public static PointInfo ToPointInfo(this RelicInfo info)
    {
        PointInfo rupoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return rupoint;
        }
        rupoint = new PointInfo();
        rupoint.m_Relic_id = info.relic_id;//遗迹计数
        rupoint.m_Relic_Level = info.relic_level;//遗迹等级
        // Carry amounts reuse the m_cur_life and m_total_life fields that monster points use for
        // health.
        rupoint.m_cur_life = (info.cur_carry);//当前存
        rupoint.m_total_life = (info.total_carry);//总的
        rupoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        rupoint.Ptype = PointType.type_Relic;
        return rupoint;


    }

    public static PointInfo ToPointInfo(this ZoneInfo info)
    {
        PointInfo rupoint = null;
        if (info == null)
        {
            Log.ETag("map", "info is null");
            return rupoint;
        }
        // The zone's row in map_zone_node supplies the node type and the name; when there is no
        // row, null is returned and no point is built.
        var value = ConfigMgr.Instance.getLine(info.zone_id, "map_zone_node");

        if (value == null)
        {
            Log.ETag("map", "line is null");
            return rupoint;
        }

        rupoint = new PointInfo();
        rupoint.m_Relic_id = info.zone_id;//奥秘之源计数
        // node_type is stored in m_Relic_Level, and the name is translated with I18N.T.
        rupoint.m_Relic_Level = int.Parse(value["node_type"]);
        rupoint.grid_name = I18N.T(value["name"]);
        rupoint.GridPos = (new Vctor2(info.gridX, info.gridY));
        rupoint.m_state = info.zone_state;//奥秘之源状态
        rupoint.res_lefttime = info.left_time;//血池剩余时间
        rupoint.league_id = info.league_id;//联盟计数
        rupoint.league_tag = info.league_tag;//联盟标签
        rupoint.Ptype = PointType.type_MagicNet;
        return rupoint;


    }
     

    /// <summary>
    /// 邮件相关拓展
    /// </summary>
    public static string GetTitle(this MailDataEx mailData)
    {
        string value = string.Empty;
        if (mailData == null)
        {
            Log.ETag("mail", "mailDataEx is null");
            return value;
        }
        // An id of 0 (null mail, or type and subType both 0) returns an empty title.
        var mailId = mailData.GetMailId();
        if (mailId == 0)
        {
            return value;
        }
        var cc = string.Empty;
        // The title comes from mail_name_key, translated with I18N.T. "NA" marks no configured
        // key, and the title then falls back to the untranslated p1 field of the digest JSON.
        cc = ConfigMgr.Instance.getValue(mailId, "mail_name_key", "mail_type");
        if (cc!="NA")
        {
            value = I18N.T(cc);
            return value;
        }
        var jsonData = LitJson.JsonMapper.ToObject(mailData.digest);
        if (jsonData == null)
        {
            return value;
        }
        if (!jsonData.Contains("p1"))
        {
            Log.ETag("mail", "json does not contains p1");
            return value;
        }
        value = jsonData["p1"].ToString();
        return value;
    }

    public static string GetContent(this MailDataEx mailData)
    {
        string value = string.Empty;
        if (mailData == null)
        {
            Log.ETag("mail", "mailDataEx is null");
            return value;
        }
        var mailId = mailData.GetMailId();
        if (mailId == 0)
        {
            return value;
        }

        // 部落科技邮件
        if (mailData.type == 1u && mailData.subType == 7u)
        {
            var jsonData = LitJson.JsonMapper.ToObject(mailData.digest);
            var cc = ConfigMgr.Instance.getValue(mailId, "mail_abstract_key", "mail_type");
                
             // The template's {0} receives p1 as it is, and {1} receives p2 after translation.
             value = string.Format(I18N.T(cc), jsonData["p1"], I18N.T(jsonData["p2"].ToString()));
            return value;
        }
        // 沙盘视角-托管邮件
        if (mailData.type == 1u && mailData.subType == 4u)
        {
            var jsonData = LitJson.JsonMapper.ToObject(mailData.digest);
            // The p1 field itself is the translation key for the whole content.
            value = I18N.T(jsonData["p1"].ToString());
            return value;
        }

        //自动供奉邮件
        if (mailData.type == 1u && mailData.subType == 6u)
        {
            var jsonData = LitJson.JsonMapper.ToObject(mailData.digest);

            var s6 = ConfigMgr.Instance.getValue(mailId, "mail_abstract_key", "mail_type");

            // p1 is a row key into task_daily_tarot; its key_name is translated and placed into
            // the abstract template.
            var _item = ConfigMgr.Instance.getValue(jsonData["p1"].ToString(), "key_name", "task_daily_tarot", true);

            value = string.Format(I18N.T(s6), I18N.T(_item));
            return value;
        }

        // In the general case abstract_parameter gives the number of digest placeholders; text
        // that is not an integer leaves parCount at 0.
        var temp = ConfigMgr.Instance.getValue(mailId, "mail_abstract_key", "mail_type");
        var parCount = 0;
        var str_parCount = ConfigMgr.Instance.getValue(mailId, "abstract_parameter", "mail_type");
        int.TryParse(str_parCount, out parCount);
        var digest = mailData.digest;

        if (temp != "NA")
        {
            temp = I18N.T(temp);
            if (parCount > 0)
            {
                if (digest == string.Empty)
                {
                    // With no digest, the translated template is returned with its placeholders
                    // unfilled.
                    value = temp;
                    return value;
                }
                else
                {
                    // Fills p1..pN into {0}..{N-1}. With parCount 2, the digest
                    // {"p1":"A","p2":"B"} fills {0} with A and {1} with B.
                    var jsonData = LitJson.JsonMapper.ToObject(digest);
                    var datas = new object[parCount];
                    for (int i = 0; i < parCount; i++)
                    {
                        var key = string.Format("p{0}", i + 1);
                        datas[i] = jsonData[key].ToString();
                    }
                    value = string.Format(temp, datas);
                    return value;
                }
            }
            else
            {
                value = temp;
                return value;
            }
        }
        else
        {
            if (digest == string.Empty)
            {
                value = string.Empty;
                return value;
            }
            else
            {
                var jsonData = LitJson.JsonMapper.ToObject(digest);
                // With no abstract key, the content is the digest field named by parCount, for
                // example p0 when abstract_parameter is missing or 0.
                value = jsonData[string.Format("p{0}", parCount)].ToString();
                return value;
            }
        }

       
    } 
    public static string GetIcon(this MailDataEx mailData)
    {
        string value = string.Empty;
        if (mailData == null)
        {
            Log.ETag("mail", "mailDataEx is null");
            return value;
        }
        var mailId = mailData.GetMailId();
        if (mailId == 0)
        {
            return value;
        }
        // A configured icon name wins. "NA" switches to a player avatar icon whose id is read from
        // the digest.
        var cc = ConfigMgr.Instance.getValue(mailId, "icon", "mail_type");
        if (cc != "NA")
        {
            value = cc;
            return value;
        }
        var jsonData = LitJson.JsonMapper.ToObject(mailData.digest);
        int headicon = 1;
        var key_indexs = 0;
        var key_index = ConfigMgr.Instance.getValue(mailId, "abstract_parameter", "mail_type");
        if (int.TryParse(key_index, out key_indexs))
        {
            // The avatar id sits one field before the parameter count, so abstract_parameter 3
            // reads p2. A non-integer parameter keeps avatar id 1.
            headicon = int.Parse(jsonData[string.Format("p{0}",key_indexs-1)].ToString());
        }
        value = UnityEngine.FGetTableValue.Get_Player_Avatar_Info(headicon, "icon");
        return value;
    }

    public static int GetAtlas(this MailDataEx mailData)
    {
        var value = 0;
        if (mailData == null)
        {
            Log.ETag("mail", "mailDataEx is null");
            return value;
        }
        var mailId = mailData.GetMailId();
        if (mailId == 0)
        {
            return value;
        }
        // Uses the same icon check as GetIcon: 0 for a configured icon and 1 when GetIcon falls
        // back to an avatar. Null input or an id of 0 also give 0.
        var cc = ConfigMgr.Instance.getValue(mailId, "icon", "mail_type");
        if (cc != "NA")
        {
            value = 0;
        }
        else
        {
            value = 1;
        }
        return value;
    }

    public static int GetMailId(this MailDataEx mailData)
    {
        var value = 0;
        if (mailData == null)
        {
            Log.ETag("mail", "mailDataEx is null");
            return value;
        }
        // Packs type and subType into one config key: type 1 with subType 7 gives 10007. subType
        // values of 10000 or more overlap the next type.
        value = (mailData.type * 10000 + mailData.subType);
        return value;
    }
   
}
