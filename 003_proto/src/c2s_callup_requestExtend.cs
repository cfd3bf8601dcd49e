/*
 * Serializes a call-up request to JSON with city_id copied unchanged and a reserveservice_list
 * array of army entries.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_callup_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_callup_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = obj.city_id;
        JsonData reserveservice_listList = new JsonData();
        foreach(proto.new_message.army_num_info item in obj.reserveservice_list)
        {
        // Each item's JSON text is parsed back with JsonMapper.ToObject, so the array holds nested
        // values rather than strings.
        reserveservice_listList.Add(JsonMapper.ToObject(army_num_infoExtend.ToJson(item)));
        }
       jsonData["reserveservice_list"] = reserveservice_listList;

       }
       
       return jsonData.ToJson();
    }
}
