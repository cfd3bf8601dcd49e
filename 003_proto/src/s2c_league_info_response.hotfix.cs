/// <summary>
/// Serializes an s2c_league_info_response: error_id, plus league_base from league_base_infoExtend.
/// </summary>
public static class s2c_league_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_id"] = obj.error_id;
            // league_base is stored as JSON text in a string node.
            ld["league_base"] = league_base_infoExtend.ToJson(obj.league_base);
        }
        return ld.ToJson();
    }
}
