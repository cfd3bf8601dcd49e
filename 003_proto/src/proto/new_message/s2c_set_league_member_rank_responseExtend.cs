/*
 * Serializes an s2c_set_league_member_rank_response to a JSON object string with error_code,
 * league_id, user_id and rank_level, each cast to JsonData under its own name; null sets none.
 */
namespace proto.new_message{
}
public static class s2c_set_league_member_rank_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_league_member_rank_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            jd["user_id"] = (LitJson.JsonData)obj.user_id;
            jd["rank_level"] = (LitJson.JsonData)obj.rank_level;
        }
        return jd.ToJson();
    }
}
