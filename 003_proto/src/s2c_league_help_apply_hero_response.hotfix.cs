/// <summary>
/// Serializes an s2c_league_help_apply_hero_response into five flat keys naming the city, user,
/// league and hero.
/// </summary>
public static class s2c_league_help_apply_hero_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_apply_hero_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["city_id"] = (long)obj.city_id;
            // user_id becomes a Double-typed node, while the other ids are longs.
            ld["user_id"] = (double)obj.user_id;
            ld["league_id"] = (long)obj.league_id;
            ld["hero_id"] = obj.hero_id;
        }
        return ld.ToJson();
    }
}
