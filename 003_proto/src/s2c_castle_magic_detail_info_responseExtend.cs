using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_magic_detail_info_response. castle_id and league_id are cast
/// to long. The buff_list and magic_keep_list arrays hold nested objects, while skill_list is a
/// single string from magic_card_listExtend. user_name, league_name, magic_strength and cur_mana
/// are copied without conversion.
/// </summary>
public static class s2c_castle_magic_detail_info_responseExtend
{
    public static string ToJson(this s2c_castle_magic_detail_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (long)obj.castle_id;
            jd["magic_strength"] = obj.magic_strength;
            {
                jd["buff_list"] = new LitJson.JsonData();
                foreach(var i in obj.buff_list)
                {
                    // Each buff's text is reparsed so the array holds objects; Add turns buff_list
                    // into an array on first use.
                    jd["buff_list"].Add(LitJson.JsonMapper.ToObject(buff_infoExtend.ToJson(i)));
                }
            }
            {
                jd["magic_keep_list"] = new LitJson.JsonData();
                foreach(var i in obj.magic_keep_list)
                {
                    // The same reparse turns each keep entry into a nested object; a null
                    // magic_keep_list makes the foreach throw.
                    jd["magic_keep_list"].Add(LitJson.JsonMapper.ToObject(magic_keep_infoExtend.ToJson(i)));
                }
            }
            // No reparse here: skill_list holds the helper's JSON text as a string value, unlike
            // the two arrays above.
            jd["skill_list"] = magic_card_listExtend.ToJson(obj.skill_list);
            jd["user_name"] = obj.user_name;
            jd["league_id"] = (long)obj.league_id;
            jd["league_name"] = obj.league_name;
            jd["cur_mana"] = obj.cur_mana;
        }
        return jd.ToJson();
    }
}
