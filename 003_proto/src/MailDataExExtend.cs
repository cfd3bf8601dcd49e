/*
 * Converts a MailDataEx into a JSON string. It copies its ten fields under keys spelled exactly
 * like the fields, including the camel-case subType; a null mail adds no fields.
 */
using LitJson;
using proto.new_message;



public static class MailDataExExtend
{
	public static string ToJson(this MailDataEx obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["guid"] = obj.guid;
            json["stamp"] = obj.stamp;
            json["type"] = obj.type;
            json["state"] = obj.state;
            json["title"] = obj.title;
            json["digest"] = obj.digest;
            json["subType"] = obj.subType;
            json["get"] = obj.get;
            json["size"] = obj.size;
            json["reverse"] = obj.reverse;
        }
        return json.ToJson();
	}
}
