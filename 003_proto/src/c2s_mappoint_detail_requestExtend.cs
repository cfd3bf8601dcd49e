/*
 * Serializes target_grid_x and target_grid_y, both assigned without casts, into a JSON object
 * string; a null request writes neither coordinate.
 */
using LitJson;
using proto.new_message;

public static class c2s_mappoint_detail_requestExtend  {

    public static string ToJson(this c2s_mappoint_detail_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["target_grid_x"] = obj.target_grid_x;    //uint to int
            jsonData["target_grid_y"] = obj.target_grid_y;    //uint to int
        }

        return jsonData.ToJson();
    }
}
