using LitJson;
using proto.new_message;



/// <summary>
/// Converts a Placard into a JSON string with type_id, title and a content array.
/// </summary>
public static class PlacardExtend
{
	public static string ToJson(this Placard obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["type_id"] = obj.type_id;
            json["title"] = obj.title;
            JsonData content = new JsonData();
            foreach(string content_val in obj.content)
            {
                // Each content line is wrapped as a string JsonData, so the array keeps the lines
                // in order as separate entries.
                content.Add(new JsonData(content_val));
            }
            json["content"] = content;
        }
        return json.ToJson();
	}
}
