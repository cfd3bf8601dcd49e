/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_useitem_request
/// 
public static class c2s_useitem_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_useitem_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["item_id"] = (long)obj.item_id;
			jsonData["usenum"] = (long)obj.usenum;
			jsonData["param"] = obj.param;
		}
		return jsonData.ToJson();
	}
}
