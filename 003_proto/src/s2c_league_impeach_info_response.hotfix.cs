/// <summary>
/// Serializes an s2c_league_impeach_info_response into last_logout_time, impeach_cost and reverce,
/// all assigned without casts; a null message sets none of them.
/// </summary>
public static class s2c_league_impeach_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_impeach_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["last_logout_time"] = obj.last_logout_time;
            ld["impeach_cost"] = obj.impeach_cost;
            ld["reverce"] = obj.reverce;
        }
        return ld.ToJson();
    }
}
