using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_artware_list_response whose only key is sell_list, an array of
/// nested objects built from ArtwareSellInfoExtend output.
/// </summary>
public static class s2c_artware_list_responseExtend
{
    public static string ToJson(this s2c_artware_list_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            {
                jd["sell_list"] = new LitJson.JsonData();
                foreach(var i in obj.sell_list)
                {
                    // Each item's text is reparsed into JsonData so the array holds objects; Add
                    // makes sell_list an array.
                    jd["sell_list"].Add(LitJson.JsonMapper.ToObject(ArtwareSellInfoExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
