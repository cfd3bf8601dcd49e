/*
 * Converts a MailData into a JSON string. Each field is copied under a key of the same name; a
 * null mail adds no fields.
 */
using LitJson;
using proto.new_message;



public static class MailDataExtend
{
	public static string ToJson(this MailData obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["guid"] = obj.guid;
            json["stamp"] = obj.stamp;
            json["type"] = obj.type;
            json["state"] = obj.state;
            // The key keeps the field's spelling "reciever", so readers of this JSON must look for
            // that exact key.
            json["reciever"] = obj.reciever;
            json["title"] = obj.title;
            json["content"] = obj.content;
            json["reverse"] = obj.reverse;
            json["subType"] = obj.subType;
            json["reward"] = obj.reward;
            json["get"] = obj.get;
        }
        return json.ToJson();
	}
}
