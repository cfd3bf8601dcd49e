/*
 * Serializes an equipment decompose request to JSON as an equip_id array of ids.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_equip_decompose_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_equip_decompose_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
        JsonData equip_idList = new JsonData();
        foreach(uint item in obj.equip_id)
        {
        // Each uint id is widened to long before it is wrapped as a JsonData element.
        equip_idList.Add(new JsonData((long)item));
        }
       jsonData["equip_id"] = equip_idList;

       }
       
       return jsonData.ToJson();
    }
}
