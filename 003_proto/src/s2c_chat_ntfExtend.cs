using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_chat_ntf with one chat record and the reiever key, spelled as in the
/// message.
/// </summary>
public static class s2c_chat_ntfExtend
{
    public static string ToJson(this s2c_chat_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            // Both helpers return JSON text, so each value is stored as a string, not as a nested
            // object.
            jd["chat_record"] = ChatRecordExtend.ToJson(obj.chat_record);
            jd["reiever"] = role_show_info_pbExtend.ToJson(obj.reiever);
        }
        return jd.ToJson();
    }
}
