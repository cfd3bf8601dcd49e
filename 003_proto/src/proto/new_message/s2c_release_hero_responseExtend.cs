/*
 * Serializes an s2c_release_hero_response into a JSON object string with error_code, castle_id and
 * hero_id; null input leaves the object without keys.
 */
namespace proto.new_message{
}
public static class s2c_release_hero_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_release_hero_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["castle_id"] = (LitJson.JsonData)obj.castle_id;
            jd["hero_id"] = (LitJson.JsonData)obj.hero_id;
        }
        return jd.ToJson();
    }
}
