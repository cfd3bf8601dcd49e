/*
 * Serializes an s2c_self_magic_tower_info_response to a JSON object string: castle_id, magic level
 * and exp, prepare total and left times, then prepare_magic_list, release_magic_list and
 * buff_info_list.
 */
namespace proto.new_message{
}
public static class s2c_self_magic_tower_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_self_magic_tower_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (LitJson.JsonData)obj.castle_id;
            jd["magic_level"] = (LitJson.JsonData)obj.magic_level;
            jd["magic_exp"] = (LitJson.JsonData)obj.magic_exp;
            jd["prepare_total_time"] = (LitJson.JsonData)obj.prepare_total_time;
            jd["prepare_left_time"] = (LitJson.JsonData)obj.prepare_left_time;
            LitJson.JsonData prepare_magic_listJsonArray8 = new LitJson.JsonData();
            // Prepared cards go through magic_card_infoExtend and JsonMapper.ToObject, so each
            // nests as an object.
            foreach (proto.new_message.magic_card_info i in obj.prepare_magic_list)
            {
                prepare_magic_listJsonArray8.Add(LitJson.JsonMapper.ToObject(magic_card_infoExtend.ToJson(i)));
            }
            jd["prepare_magic_list"] = prepare_magic_listJsonArray8;
            // release_magic_list is not iterated; its own ToJson result is cast directly, so it
            // follows a different path from the two lists around it.
            jd["release_magic_list"] = (LitJson.JsonData)obj.release_magic_list.ToJson();
            LitJson.JsonData buff_info_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.buff_info i in obj.buff_info_list)
            {
                buff_info_listJsonArray8.Add(LitJson.JsonMapper.ToObject(buff_infoExtend.ToJson(i)));
            }
            jd["buff_info_list"] = buff_info_listJsonArray8;
        }
        return jd.ToJson();
    }
}
