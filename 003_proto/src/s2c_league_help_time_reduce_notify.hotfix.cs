/// <summary>
/// Serializes an s2c_league_help_time_reduce_notify into a flat object naming the city, help entry,
/// helper name, config, operate_type and time_left.
/// </summary>
public static class s2c_league_help_time_reduce_notifyExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_time_reduce_notify obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["city_id"] = (long)obj.city_id;
            // help_id is stored as a double, while city_id is a long.
            ld["help_id"] = (double)obj.help_id;
            ld["help_user_name"] = obj.help_user_name;
            ld["config_id"] = obj.config_id;
            ld["operate_type"] = obj.operate_type;
            ld["time_left"] = obj.time_left;
        }
        return ld.ToJson();
    }
}
