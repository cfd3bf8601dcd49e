/// <summary>
/// Serializes a resource entry's current value, hourly output, storage cap, protected amount and
/// reserve under their own field names; a null entry adds no fields.
/// </summary>
public static class resource_infoExtend
{
  public static string ToJson(this proto.new_message.resource_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["res_current_value"] = obj.res_current_value;
      jsonObj["res_hour_output"] = obj.res_hour_output;
      jsonObj["res_store_max"] = obj.res_store_max;
      jsonObj["res_store_protect"] = obj.res_store_protect;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
