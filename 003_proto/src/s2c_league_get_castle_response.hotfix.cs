/// <summary>
/// Serializes an s2c_league_get_castle_response with the same two keys as the create-castle
/// response.
/// </summary>
public static class s2c_league_get_castle_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_get_castle_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // info comes back as text and is stored as a JSON string.
            ld["info"] = league_castle_infoExtend.ToJson(obj.info);
        }
        return ld.ToJson();
    }
}
