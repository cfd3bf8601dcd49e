/*
 * Serializes an s2c_prison_hero_info_response to JSON, copying castle_id and turning hero_list
 * into an array of objects built by PrisoHeroInfoExtend.
 */
namespace proto.new_message{
}
public static class s2c_prison_hero_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_prison_hero_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (LitJson.JsonData)obj.castle_id;
            LitJson.JsonData hero_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.PrisoHeroInfo i in obj.hero_list)
            {
                // Each hero is written to text and parsed back with JsonMapper.ToObject, so it
                // nests as an object rather than a string.
                hero_listJsonArray8.Add(LitJson.JsonMapper.ToObject(PrisoHeroInfoExtend.ToJson(i)));
            }
            jd["hero_list"] = hero_listJsonArray8;
        }
        return jd.ToJson();
    }
}
