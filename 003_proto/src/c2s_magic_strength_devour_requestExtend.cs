/*
 * Serializes castle_id plus the magic_material_list ids into a JSON object, the list becoming a
 * JSON array in its original order; null input writes neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_magic_strength_devour_requestExtend  {

    public static string ToJson(this c2s_magic_strength_devour_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
            // Each uint id is widened to long before Add, and the first Add gives this node array
            // type.
            JsonData magic_material_listJd = new JsonData();
            foreach (uint item in obj.magic_material_list)
            {
                magic_material_listJd.Add(new JsonData((long)item));    //uint to int
            }
            jsonData["magic_material_list"] = magic_material_listJd;
        }

        return jsonData.ToJson();
    }
}
