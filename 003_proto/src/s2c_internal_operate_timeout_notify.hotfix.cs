/// <summary>
/// Serializes an s2c_internal_operate_timeout_notify into a flat JSON object with four keys; unlike
/// the time-change notifies, it carries no left_time.
/// </summary>
public static class s2c_internal_operate_timeout_notifyExtend
{
    public static string ToJson(this proto.new_message.s2c_internal_operate_timeout_notify obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        // A null message skips every assignment, so ld is serialized with no members set.
        if (obj != null)
        {
            ld["building_operate_type"] = obj.building_operate_type;
            ld["city_id"] = (long)obj.city_id;
            ld["pos_index"] = obj.pos_index;
            ld["building_config_id"] = obj.building_config_id;
        }
        return ld.ToJson();
    }
}
