/// <summary>
/// Serializes an s2c_item_decompose_response with the same six keys and casts as the composite
/// response, as a flat JSON object with no nested messages.
/// </summary>
public static class s2c_item_decompose_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_item_decompose_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = (long)obj.error_code;
            ld["item_type"] = obj.item_type;
            ld["item_id"] = (long)obj.item_id;
            ld["item_num"] = (long)obj.item_num;
            ld["left_num"] = (long)obj.left_num;
            ld["reserve"] = obj.reserve;
        }
        return ld.ToJson();
    }
}
