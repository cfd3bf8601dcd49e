/*
 * Writes city_id and material_id cast to long, and material_num without a cast, into a JSON
 * object; a null request writes none of the three.
 */
using LitJson;
using proto.new_message;

public static class c2s_make_material_requestExtend  {

    public static string ToJson(this c2s_make_material_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
            jsonData["material_id"] = (long)obj.material_id;    //uint to int
            jsonData["material_num"] = obj.material_num;    //uint to int
        }

        return jsonData.ToJson();
    }
}
