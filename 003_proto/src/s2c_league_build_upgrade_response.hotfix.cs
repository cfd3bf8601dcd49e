/// <summary>
/// Serializes an s2c_league_build_upgrade_response: error_code plus league_build rendered by
/// league_build_infoExtend.
/// </summary>
public static class s2c_league_build_upgrade_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_build_upgrade_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // The nested result is a string, so league_build appears as escaped JSON text.
            ld["league_build"] = league_build_infoExtend.ToJson(obj.league_build);
        }
        return ld.ToJson();
    }
}
