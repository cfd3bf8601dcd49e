/// <summary>
/// Ignores its argument and returns the serialization of an empty, untyped JsonData for any input.
/// </summary>
public static class message_idExtend
{
  public static string ToJson(this proto.new_message.message_id obj)
  {
    var jsonObj = new LitJson.JsonData();
    return jsonObj.ToJson();
  }
}
