using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_magic_finish_prepare_notify: castle_id as a long plus a
/// skill_list array of plain numbers.
/// </summary>
public static class s2c_castle_magic_finish_prepare_notifyExtend
{
    public static string ToJson(this s2c_castle_magic_finish_prepare_notify obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (long)obj.castle_id;
            {
                jd["skill_list"] = new LitJson.JsonData();
                foreach(var i in obj.skill_list)
                {
                    // Elements are wrapped directly as long JsonData values with no text round
                    // trip, so the array holds numbers; a null list makes the foreach throw.
                    jd["skill_list"].Add(new LitJson.JsonData((long)i));
                }
            }
        }
        return jd.ToJson();
    }
}
