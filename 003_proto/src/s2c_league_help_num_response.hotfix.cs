/// <summary>
/// Serializes an s2c_league_help_num_response into help_count, has_time_help and new_card_help,
/// each assigned without a cast because its type already converts to JsonData.
/// </summary>
public static class s2c_league_help_num_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_num_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["help_count"] = obj.help_count;
            ld["has_time_help"] = obj.has_time_help;
            ld["new_card_help"] = obj.new_card_help;
        }
        return ld.ToJson();
    }
}
