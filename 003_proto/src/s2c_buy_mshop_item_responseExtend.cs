using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_buy_mshop_item_response with error_id, item_id cast to long, and exp
/// and level copied without conversion.
/// </summary>
public static class s2c_buy_mshop_item_responseExtend
{
    public static string ToJson(this s2c_buy_mshop_item_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["item_id"] = (long)obj.item_id;
            jd["exp"] = obj.exp;
            jd["level"] = obj.level;
        }
        return jd.ToJson();
    }
}
