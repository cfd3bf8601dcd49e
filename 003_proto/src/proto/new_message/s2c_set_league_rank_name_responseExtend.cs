/*
 * Serializes an s2c_set_league_rank_name_response to a JSON object string with error_code,
 * league_id, and rank_info cast from that field's own ToJson result.
 */
namespace proto.new_message{
}
public static class s2c_set_league_rank_name_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_league_rank_name_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            jd["rank_info"] = (LitJson.JsonData)obj.rank_info.ToJson();
        }
        return jd.ToJson();
    }
}
