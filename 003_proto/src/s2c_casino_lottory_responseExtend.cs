using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_casino_lottory_response: error_code, an item_list array of nested
/// reward objects, then reserve.
/// </summary>
public static class s2c_casino_lottory_responseExtend
{
    public static string ToJson(this s2c_casino_lottory_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            {
                jd["item_list"] = new LitJson.JsonData();
                foreach(var i in obj.item_list)
                {
                    // Reward_Item_DataExtend output is parsed back through JsonMapper.ToObject so
                    // each reward nests as an object rather than a string.
                    jd["item_list"].Add(LitJson.JsonMapper.ToObject(Reward_Item_DataExtend.ToJson(i)));
                }
            }
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
