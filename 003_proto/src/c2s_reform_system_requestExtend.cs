/*
 * Serializes type through SystemTypeExtend.ToJson and sys_id cast to long into a JSON object; null
 * input writes neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_reform_system_requestExtend  {

    public static string ToJson(this c2s_reform_system_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["type"] = SystemTypeExtend.ToJson(obj.type);    //SystemType to int
            jsonData["sys_id"] = (long)obj.sys_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
