/*
 * Serializes the versioned login request to JSON, casting the numeric version and type to long and
 * copying the remaining fields, password included, unchanged under their own names. A null request
 * adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_Version_Login_RequestExtend
{

    public static string ToJson(this proto.new_message.c2s_Version_Login_Request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["version"] = (long)obj.version;
       jsonData["client_info"] = obj.client_info;
       jsonData["type"] = (long)obj.type;
       jsonData["name"] = obj.name;
       jsonData["password"] = obj.password;
       jsonData["platform"] = obj.platform;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
