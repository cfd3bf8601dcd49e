/*
 * Serializes an s2c_self_league_info_response_ex to a JSON object string with league_id, reverce,
 * and league_base cast from that field's own ToJson result.
 */
namespace proto.new_message{
}
public static class s2c_self_league_info_response_exExtend
{
    public static string ToJson(this proto.new_message.s2c_self_league_info_response_ex obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            jd["league_base"] = (LitJson.JsonData)obj.league_base.ToJson();
            jd["reverce"] = (LitJson.JsonData)obj.reverce;
        }
        return jd.ToJson();
    }
}
