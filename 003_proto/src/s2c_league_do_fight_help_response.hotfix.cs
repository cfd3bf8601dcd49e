/// <summary>
/// Serializes an s2c_league_do_fight_help_response into help_id and error_code, both assigned
/// without casts, in that key order.
/// </summary>
public static class s2c_league_do_fight_help_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_do_fight_help_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["help_id"] = obj.help_id;
            ld["error_code"] = obj.error_code;
        }
        return ld.ToJson();
    }
}
