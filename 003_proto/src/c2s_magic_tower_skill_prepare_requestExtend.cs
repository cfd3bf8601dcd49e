/*
 * Serializes castle_id and the skill_list ids into a JSON object, copying each id in order into a
 * nested JSON array.
 */
using LitJson;
using proto.new_message;

public static class c2s_magic_tower_skill_prepare_requestExtend  {

    public static string ToJson(this c2s_magic_tower_skill_prepare_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
            // Add sets this node to array type on first use; each uint skill id is widened to
            // long, which holds every uint value.
            JsonData skill_listJd = new JsonData();
            foreach (uint item in obj.skill_list)
            {
                skill_listJd.Add(new JsonData((long)item));    //uint to int
            }
            jsonData["skill_list"] = skill_listJd;
        }

        return jsonData.ToJson();
    }
}
