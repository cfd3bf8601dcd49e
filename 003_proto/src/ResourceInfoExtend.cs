using LitJson;
using proto.new_message;



/// <summary>
/// Converts a ResourceInfo into a JSON string. It copies Rtype, resLevel, rescount, gridX, gridY
/// and resID under same-named keys; a null resource adds no fields.
/// </summary>
public static class ResourceInfoExtend
{
	public static string ToJson(this ResourceInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["Rtype"] = obj.Rtype;
            json["resLevel"] = obj.resLevel;
            json["rescount"] = obj.rescount;
            json["gridX"] = obj.gridX;
            json["gridY"] = obj.gridY;
            json["resID"] = obj.resID;
        }
        return json.ToJson();
	}
}
