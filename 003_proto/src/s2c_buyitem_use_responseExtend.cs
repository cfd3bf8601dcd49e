using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_buyitem_use_response with the same seven long-cast keys as the
/// buy-item response, ending in param instead of extend.
/// </summary>
public static class s2c_buyitem_use_responseExtend
{
    public static string ToJson(this s2c_buyitem_use_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (long)obj.error_code;
            jd["order_number"] = (long)obj.order_number;
            jd["costs_type"] = (long)obj.costs_type;
            jd["item_id"] = (long)obj.item_id;
            jd["item_count"] = (long)obj.item_count;
            jd["costs"] = (long)obj.costs;
            jd["costs_quantity"] = (long)obj.costs_quantity;
            // param is the only field that is not cast. A null message skips every key.
            jd["param"] = obj.param;
        }
        return jd.ToJson();
    }
}
