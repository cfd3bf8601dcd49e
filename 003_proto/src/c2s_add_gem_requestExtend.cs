/*
 * Serializes an add-gem request to JSON, casting city_id, equip_id, pos and gem_id to long so
 * JsonData can hold them; a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_add_gem_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_add_gem_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["equip_id"] = (long)obj.equip_id;
       jsonData["pos"] = (long)obj.pos;
       jsonData["gem_id"] = (long)obj.gem_id;

       }
       
       return jsonData.ToJson();
    }
}
