/*
 * Serializes the single reserver field, assigned without a cast, into a JSON object; null input
 * writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_mshop_info_requestExtend  {

    public static string ToJson(this c2s_mshop_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["reserver"] = obj.reserver;    //uint to int
        }

        return jsonData.ToJson();
    }
}
