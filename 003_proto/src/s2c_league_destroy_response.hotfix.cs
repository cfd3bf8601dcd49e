/// <summary>
/// Serializes an s2c_league_destroy_response into error_code plus league_id, which is cast to long
/// to fit a JsonData numeric type.
/// </summary>
public static class s2c_league_destroy_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_destroy_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["league_id"] = (long)obj.league_id;
        }
        return ld.ToJson();
    }
}
