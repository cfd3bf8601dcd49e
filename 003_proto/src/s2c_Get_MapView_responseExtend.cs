/// <summary>
/// Serializes a map view reply: server id and error code as long, and the map points from
/// ManyPointInfoExtend stored as a JSON string.
/// </summary>
public static class s2c_Get_MapView_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_MapView_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["server_id"] = (long)obj.server_id;
      jsonObj["ErrCode"] = (long)obj.ErrCode;
      jsonObj["map_info"] = ManyPointInfoExtend.ToJson(obj.map_info);
    }
    return jsonObj.ToJson();
  }
}
