using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_magic_event_notify with castle_id as a long, the targert_x
/// and targert_y keys spelled as in the message, notify_type, and buff_info.
/// </summary>
public static class s2c_castle_magic_event_notifyExtend
{
    public static string ToJson(this s2c_castle_magic_event_notify obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (long)obj.castle_id;
            jd["targert_x"] = obj.targert_x;
            jd["targert_y"] = obj.targert_y;
            jd["notify_type"] = obj.notify_type;
            // buff_info is stored as the helper's JSON text, so it appears as a string value, not
            // an object.
            jd["buff_info"] = buff_infoExtend.ToJson(obj.buff_info);
        }
        return jd.ToJson();
    }
}
