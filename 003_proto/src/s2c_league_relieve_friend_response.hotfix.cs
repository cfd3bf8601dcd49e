/// <summary>
/// Serializes an s2c_league_relieve_friend_response whose only output key is error_code; a null
/// message sets nothing.
/// </summary>
public static class s2c_league_relieve_friend_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_relieve_friend_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
        }
        return ld.ToJson();
    }
}
