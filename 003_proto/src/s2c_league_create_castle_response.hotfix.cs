/// <summary>
/// Serializes an s2c_league_create_castle_response with error_code and info from
/// league_castle_infoExtend.
/// </summary>
public static class s2c_league_create_castle_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_create_castle_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // info is stored as a string, so it holds JSON text rather than a nested object.
            ld["info"] = league_castle_infoExtend.ToJson(obj.info);
        }
        return ld.ToJson();
    }
}
