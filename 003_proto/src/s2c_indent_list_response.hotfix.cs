/// <summary>
/// Builds JSON text for an s2c_indent_list_response: each artware entry is turned into a nested
/// object by parsing its own ToJson output, and the three scalar fields are cast to long.
/// </summary>
public static class s2c_indent_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_indent_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData item_0 = new LitJson.JsonData();

            // Add turns item_0 into an array on its first call, so an empty artware_list leaves it
            // untyped here.
            foreach (proto.new_message.ArtwareInfo iterator_0 in obj.artware_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["artware_list"] = item_0;
            ld["indent_id"] = (long)obj.indent_id;
            ld["itemID"] = (long)obj.itemID;
            ld["flushCD"] = (long)obj.flushCD;
        }
        return ld.ToJson();
    }
}
