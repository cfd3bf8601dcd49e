/*
 * Serializes an s2c_set_league_target_tech_response to a JSON object string with error_code,
 * league_id, and league_tech cast from its own ToJson result rather than reparsed.
 */
namespace proto.new_message{
}
public static class s2c_set_league_target_tech_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_league_target_tech_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            jd["league_tech"] = (LitJson.JsonData)obj.league_tech.ToJson();
        }
        return jd.ToJson();
    }
}
