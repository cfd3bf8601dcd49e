/*
 * Serializes log_type by handing the enum to LogRecordTypeExtend.ToJson and storing its result;
 * null input writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_log_list_requestExtend  {

    public static string ToJson(this c2s_log_list_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["log_type"] = LogRecordTypeExtend.ToJson(obj.log_type);    //LogRecordType to int
        }

        return jsonData.ToJson();
    }
}
