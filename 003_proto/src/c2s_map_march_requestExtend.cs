/*
 * Serializes a map march request: scalar ids and grid coordinates go straight into the JSON
 * object, while army_list and rlist are expanded into arrays of nested objects built by their own
 * ToJson extensions.
 */
using LitJson;
using proto.new_message;

public static class c2s_map_march_requestExtend  {

    public static string ToJson(this c2s_map_march_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //ulong to double
            jsonData["target_grid_x"] = obj.target_grid_x;    //uint to int
            jsonData["target_grid_y"] = obj.target_grid_y;    //uint to int
            JsonData army_listJd = new JsonData();
            foreach (ArmyInfo item in obj.army_list)
            {
                // Each ArmyInfo is rendered to a string by its own extension and parsed back with
                // JsonMapper.ToObject, so it nests as a JSON object rather than a quoted string.
                army_listJd.Add(JsonMapper.ToObject(ArmyInfoExtend.ToJson(item)));
            }
            jsonData["army_list"] = army_listJd;
            jsonData["hero_id"] = (long)obj.hero_id;    //uint to int
            // The enum goes through MarchTypeExtend.ToJson, so its JSON form is decided there.
            jsonData["march_type"] = MarchTypeExtend.ToJson(obj.march_type);    //MarchType to int
            JsonData rlistJd = new JsonData();
            foreach (CollectRes item in obj.rlist)
            {
                rlistJd.Add(JsonMapper.ToObject(CollectResExtend.ToJson(item)));
            }
            jsonData["rlist"] = rlistJd;
            jsonData["target_id"] = (long)obj.target_id;    //uint to int
            jsonData["reserve"] = obj.reserve;    //uint to int
        }

        return jsonData.ToJson();
    }
}
