using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_buy_gift_response_notify with error_id and payid, both cast to long;
/// a null message sets no keys.
/// </summary>
public static class s2c_buy_gift_response_notifyExtend
{
    public static string ToJson(this s2c_buy_gift_response_notify obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (long)obj.error_id;
            jd["payid"] = (long)obj.payid;
        }
        return jd.ToJson();
    }
}
