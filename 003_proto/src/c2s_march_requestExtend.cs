/*
 * Serializes a march request in the same shape as the map march request except that it ends with
 * mass_id instead of target_id and reserve; army_list and rlist become arrays of nested objects.
 */
using LitJson;
using proto.new_message;

public static class c2s_march_requestExtend  {

    public static string ToJson(this c2s_march_request obj)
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
                army_listJd.Add(JsonMapper.ToObject(ArmyInfoExtend.ToJson(item)));
            }
            jsonData["army_list"] = army_listJd;
            jsonData["hero_id"] = (long)obj.hero_id;    //uint to int
            jsonData["march_type"] = MarchTypeExtend.ToJson(obj.march_type);    //MarchType to int
            JsonData rlistJd = new JsonData();
            foreach (CollectRes item in obj.rlist)
            {
                // CollectResExtend renders each entry to a string, and ToObject parses it back so
                // the array holds objects, not strings.
                rlistJd.Add(JsonMapper.ToObject(CollectResExtend.ToJson(item)));
            }
            jsonData["rlist"] = rlistJd;
            jsonData["mass_id"] = (long)obj.mass_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
