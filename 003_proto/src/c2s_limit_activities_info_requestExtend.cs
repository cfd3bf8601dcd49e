/*
 * Writes no fields, so every request, null or not, serializes to the same JSON text.
 */
using LitJson;
using proto.new_message;

public static class c2s_limit_activities_info_requestExtend  {

    public static string ToJson(this c2s_limit_activities_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
        }

        return jsonData.ToJson();
    }
}
