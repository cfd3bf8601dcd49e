/*
 * Serializes an s2c_recommend_league_ntf to a JSON object string with the league id, name, tag and
 * flag.
 */
namespace proto.new_message{
}
public static class s2c_recommend_league_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_recommend_league_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            jd["league_name"] = (LitJson.JsonData)obj.league_name;
            jd["league_tag"] = (LitJson.JsonData)obj.league_tag;
            // The flag's ToJson result is cast directly to JsonData rather than parsed with
            // JsonMapper.ToObject.
            jd["league_flag"] = (LitJson.JsonData)obj.league_flag.ToJson();
        }
        return jd.ToJson();
    }
}
