/*
 * Writes operate_type and reserve, both assigned without casts, into a JSON object string; a null
 * request writes neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_refresh_casino_pass_requestExtend  {

    public static string ToJson(this c2s_refresh_casino_pass_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["operate_type"] = obj.operate_type;    //uint to int
            jsonData["reserve"] = obj.reserve;    //uint to int
        }

        return jsonData.ToJson();
    }
}
