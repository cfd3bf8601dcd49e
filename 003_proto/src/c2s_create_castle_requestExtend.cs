/*
 * Serializes a castle creation request to JSON, copying the race config id, target grid x and y,
 * and castle name unchanged with no casts. A null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_create_castle_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_create_castle_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["race_config_id"] = obj.race_config_id;
       jsonData["target_grid_x"] = obj.target_grid_x;
       jsonData["target_grid_y"] = obj.target_grid_y;
       jsonData["castle_name"] = obj.castle_name;

       }
       
       return jsonData.ToJson();
    }
}
