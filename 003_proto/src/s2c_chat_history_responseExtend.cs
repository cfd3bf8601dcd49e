using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_chat_history_response: error_id as a long plus a chat_record array
/// of nested objects.
/// </summary>
public static class s2c_chat_history_responseExtend
{
    public static string ToJson(this s2c_chat_history_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (long)obj.error_id;
            {
                jd["chat_record"] = new LitJson.JsonData();
                foreach(var i in obj.chat_record)
                {
                    // Each ChatRecordExtend text is reparsed so records nest as objects; the array
                    // preserves the list's order.
                    jd["chat_record"].Add(LitJson.JsonMapper.ToObject(ChatRecordExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
