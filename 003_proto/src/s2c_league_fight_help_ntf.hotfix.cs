/// <summary>
/// Serializes an s2c_league_fight_help_ntf whose single help_record is rendered by
/// LeagueFailedHelpExtend and stored as a JSON text string.
/// </summary>
public static class s2c_league_fight_help_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_league_fight_help_ntf obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["help_record"] = LeagueFailedHelpExtend.ToJson(obj.help_record);
        }
        return ld.ToJson();
    }
}
