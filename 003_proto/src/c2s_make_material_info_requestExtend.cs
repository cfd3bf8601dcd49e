/*
 * Serializes city_id, cast to long, into a JSON object string for a material info query; null
 * input writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_make_material_info_requestExtend  {

    public static string ToJson(this c2s_make_material_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
