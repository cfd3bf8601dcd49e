using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a mail operation applied to a list of mail keys.
/// </summary>
public static class c2s_op_mail_requestExtend  {

    public static string ToJson(this c2s_op_mail_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["op"] = (long)obj.op;    //int to long
            // The node is typed as an array so an empty mail list is written as [].
            JsonData mailJd = new JsonData();
            mailJd.SetJsonType(JsonType.Array);
            foreach (string item in obj.mail)
            {
                // Each mail key string is added as it is.
                mailJd.Add(new JsonData(item));    //string to string
            }
            jsonData["mail"] = mailJd;
        }

        return jsonData.ToJson();
    }
}
