/*
 * Writes award_id cast to long and the info string into a JSON object; a null request leaves both
 * keys out.
 */
using LitJson;
using proto.new_message;

public static class c2s_need_award_requestExtend  {

    public static string ToJson(this c2s_need_award_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["award_id"] = (long)obj.award_id;    //uint to int
            jsonData["info"] = obj.info;    //string to string
        }

        return jsonData.ToJson();
    }
}
