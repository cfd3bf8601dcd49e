/// <summary>
/// Serializes an s2c_internal_operate_time_change_notify_ex with the same five keys and casts as
/// the non-ex notify, so both produce objects of the same shape.
/// </summary>
public static class s2c_internal_operate_time_change_notify_exExtend
{
    public static string ToJson(this proto.new_message.s2c_internal_operate_time_change_notify_ex obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["building_operate_type"] = obj.building_operate_type;
            ld["city_id"] = (long)obj.city_id;
            ld["pos_index"] = obj.pos_index;
            ld["building_config_id"] = obj.building_config_id;
            ld["left_time"] = obj.left_time;
        }
        return ld.ToJson();
    }
}
