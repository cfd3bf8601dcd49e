/// <summary>
/// Renders the fight help list reply.
/// </summary>
public static class s2c_league_fight_help_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_fight_help_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Records are reparsed from their own JSON so the array holds objects. With no
            // records, item_0 stays an empty array.
            foreach (proto.new_message.LeagueFailedHelp iterator_0 in obj.help_record)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["help_record"] = item_0;
        }
        return ld.ToJson();
    }
}
