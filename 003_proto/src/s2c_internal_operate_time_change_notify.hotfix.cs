/// <summary>
/// Turns an s2c_internal_operate_time_change_notify into a flat JSON object of five fields, with
/// nothing nested.
/// </summary>
public static class s2c_internal_operate_time_change_notifyExtend
{
    public static string ToJson(this proto.new_message.s2c_internal_operate_time_change_notify obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["building_operate_type"] = obj.building_operate_type;
            // city_id is cast to long to reach a numeric type JsonData converts from; the other
            // fields compile without a cast, so their types already convert.
            ld["city_id"] = (long)obj.city_id;
            ld["pos_index"] = obj.pos_index;
            ld["building_config_id"] = obj.building_config_id;
            ld["left_time"] = obj.left_time;
        }
        return ld.ToJson();
    }
}
