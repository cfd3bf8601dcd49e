/// <summary>
/// Serializes an s2c_league_be_invited_opt_response into three keys, with league_id and opt cast to
/// long; this message names its status field error_id.
/// </summary>
public static class s2c_league_be_invited_opt_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_be_invited_opt_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_id"] = obj.error_id;
            ld["league_id"] = (long)obj.league_id;
            ld["opt"] = (long)obj.opt;
        }
        return ld.ToJson();
    }
}
