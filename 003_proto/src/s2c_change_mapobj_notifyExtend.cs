using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_change_mapobj_notify with the event code and map_info.
/// </summary>
public static class s2c_change_mapobj_notifyExtend
{
    public static string ToJson(this s2c_change_mapobj_notify obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            // The @ lets the keyword event be used as a member name; the value is cast to long.
            jd["event"] = (long)obj.@event;
            jd["map_info"] = ManyPointInfoExtend.ToJson(obj.map_info);
        }
        return jd.ToJson();
    }
}
