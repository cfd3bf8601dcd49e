using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_chat_response with index, error_id and timeStamp, each cast to long;
/// a null message sets no keys.
/// </summary>
public static class s2c_chat_responseExtend
{
    public static string ToJson(this s2c_chat_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["index"] = (long)obj.index;
            jd["error_id"] = (long)obj.error_id;
            jd["timeStamp"] = (long)obj.timeStamp;
        }
        return jd.ToJson();
    }
}
