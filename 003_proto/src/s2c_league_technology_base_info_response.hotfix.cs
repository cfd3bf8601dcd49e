/// <summary>
/// Serializes an s2c_league_technology_base_info_response: league_tech is stored as JSON text,
/// while sys_tech entries of the same type become nested objects.
/// </summary>
public static class s2c_league_technology_base_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_technology_base_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["refresh_time"] = obj.refresh_time;
            ld["league_tech"] = LeagueTechnologyExtend.ToJson(obj.league_tech);
            // Without SetJsonType, Add makes item_0 an array, so an empty sys_tech leaves it
            // untyped.
            LitJson.JsonData item_0 = new LitJson.JsonData();

            foreach (proto.new_message.LeagueTechnology iterator_0 in obj.sys_tech)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["sys_tech"] = item_0;
        }
        return ld.ToJson();
    }
}
