/// <summary>
/// Serializes an s2c_league_change_auto_recuit_condtion_response into error_id plus the need_level
/// and need_power values, all assigned without casts.
/// </summary>
public static class s2c_league_change_auto_recuit_condtion_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_change_auto_recuit_condtion_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_id"] = obj.error_id;
            ld["need_level"] = obj.need_level;
            ld["need_power"] = obj.need_power;
        }
        return ld.ToJson();
    }
}
