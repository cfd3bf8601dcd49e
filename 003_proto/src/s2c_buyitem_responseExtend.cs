using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_buyitem_response: error_code, order_number, costs_type, item_id,
/// item_count, costs and costs_quantity, each cast to long, then extend.
/// </summary>
public static class s2c_buyitem_responseExtend
{
    public static string ToJson(this s2c_buyitem_response obj)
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
            // extend is the only field that is not cast; it goes in with whatever JsonData form
            // its type selects.
            jd["extend"] = obj.extend;
        }
        return jd.ToJson();
    }
}
