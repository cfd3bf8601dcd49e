/// <summary>
/// Writes a city id and its maxvalue as a two-field JSON object string; a null input writes
/// neither.
/// </summary>
public static class rsincity_callupmaxvalueExtend
{
  public static string ToJson(this proto.new_message.rsincity_callupmaxvalue obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["city_id"] = obj.city_id;
      jsonObj["maxvalue"] = obj.maxvalue;
    }
    return jsonObj.ToJson();
  }
}
