/// <summary>
/// Serializes an s2c_league_invite_response into error_id and user_id; here user_id is cast to
/// long, unlike the double used in the help responses.
/// </summary>
public static class s2c_league_invite_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_invite_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_id"] = obj.error_id;
            ld["user_id"] = (long)obj.user_id;
        }
        return ld.ToJson();
    }
}
