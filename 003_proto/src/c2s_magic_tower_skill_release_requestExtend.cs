using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a magic tower skill release at a target castle or point.
/// </summary>
public static class c2s_magic_tower_skill_release_requestExtend  {

    public static string ToJson(this c2s_magic_tower_skill_release_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // The three IDs are widened to long.
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
            jsonData["skill_id"] = (long)obj.skill_id;    //uint to int
            jsonData["targert_castle_id"] = (long)obj.targert_castle_id;    //uint to int
            // Coordinates and param are assigned without a cast; "targert" is the field spelling
            // and must match the keys expected on the receiving end.
            jsonData["targert_x"] = obj.targert_x;    //uint to int
            jsonData["targert_y"] = obj.targert_y;    //uint to int
            jsonData["param"] = obj.param;    //uint to int
        }

        return jsonData.ToJson();
    }
}
