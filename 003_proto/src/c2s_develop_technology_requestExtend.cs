/*
 * Serializes a technology development request to JSON, casting city_id, tech_position and tech_id
 * to long for JsonData; a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_develop_technology_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_develop_technology_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["tech_position"] = (long)obj.tech_position;
       jsonData["tech_id"] = (long)obj.tech_id;

       }
       
       return jsonData.ToJson();
    }
}
