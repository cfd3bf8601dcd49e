/*
 * Serializes op, cast to long, and roleid, cast to double, into a JSON object string; null input
 * writes no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_op_person_requestExtend  {

    public static string ToJson(this c2s_op_person_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["op"] = (long)obj.op;    //int to long
            jsonData["roleid"] = (double)obj.roleid;    //ulong to double
        }

        return jsonData.ToJson();
    }
}
