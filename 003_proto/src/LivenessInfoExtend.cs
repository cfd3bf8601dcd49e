/*
 * Turns a liveness entry into a JSON object string of its id, cast to long, and its value; a null
 * entry adds no keys.
 */
using LitJson;

public static class LivenessInfoExtend
{
    public static  string ToJson(this proto.new_message.LivenessInfo obj)
    {
        JsonData jsonLivenessInfo = new JsonData();

        if (obj != null)
        {
            jsonLivenessInfo["liveness_id"] = (long)obj.liveness_id;
            jsonLivenessInfo["liveness_value"] = obj.liveness_value;
        } 
        return jsonLivenessInfo.ToJson();
    }
}
