/*
 * Serializes a relic change request to JSON with city_id cast to long and pos_list written as an
 * array.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_change_relic_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_change_relic_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       JsonData pos_listList = new JsonData();
       foreach(proto.new_message.RelicPosInfo item in obj.pos_list)
       {
       // RelicPosInfoExtend.ToJson output is re-parsed by JsonMapper.ToObject, so elements are
       // nested JSON values, not strings.
       pos_listList.Add(JsonMapper.ToObject(RelicPosInfoExtend.ToJson(item)));
       }
       jsonData["pos_list"] = pos_listList;

       }
       
       return jsonData.ToJson();
    }
}
