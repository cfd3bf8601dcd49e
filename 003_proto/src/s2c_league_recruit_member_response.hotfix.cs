/// <summary>
/// Serializes an s2c_league_recruit_member_response into error_code and opt_type, both assigned
/// without casts, in that order.
/// </summary>
public static class s2c_league_recruit_member_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_recruit_member_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["opt_type"] = obj.opt_type;
        }
        return ld.ToJson();
    }
}
