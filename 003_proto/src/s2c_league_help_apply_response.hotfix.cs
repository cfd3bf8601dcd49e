/// <summary>
/// Serializes an s2c_league_help_apply_response into a flat object naming the city, user, league,
/// position and config the help applies to, plus its operate_type.
/// </summary>
public static class s2c_league_help_apply_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_apply_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["city_id"] = (long)obj.city_id;
            // user_id is cast to double, not long, so its node is Double-typed.
            ld["user_id"] = (double)obj.user_id;
            ld["league_id"] = (long)obj.league_id;
            ld["pos_index"] = obj.pos_index;
            ld["config_id"] = obj.config_id;
            ld["operate_type"] = obj.operate_type;
        }
        return ld.ToJson();
    }
}
