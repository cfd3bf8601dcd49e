/*
 * Writes castle_id and marching_id, both cast to long, into a JSON object string; when the request
 * is null neither key is written.
 */
using LitJson;
using proto.new_message;

public static class c2s_marching_return_requestExtend  {

    public static string ToJson(this c2s_marching_return_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
            jsonData["marching_id"] = (long)obj.marching_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
