using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a trigger list reply as a single list array, each uint wrapped in its own JsonData
/// element.
/// </summary>
public static class s2c_get_trigger_list_responseExtend
{
    public static string ToJson(this s2c_get_trigger_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // This node is not typed up front, so an empty list leaves it untyped rather than [].
            JsonData list_array = new JsonData();
            foreach (uint list in obj.list)
            {
                list_array.Add(new JsonData(list));
            }
            json["list"] = list_array;
        }
        return json.ToJson();
    }
}
