/*
 * Serializes order_type by passing the enum to OrederTypeExtend.ToJson and storing its result;
 * null input writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_order_list_requestExtend  {

    public static string ToJson(this c2s_order_list_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["order_type"] = OrederTypeExtend.ToJson(obj.order_type);    //OrederType to int
        }

        return jsonData.ToJson();
    }
}
