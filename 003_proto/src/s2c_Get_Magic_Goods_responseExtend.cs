/// <summary>
/// Writes the error code, the area id cast to long and the goods record, whose MagicGoodsExtend
/// output is kept as a quoted JSON string.
/// </summary>
public static class s2c_Get_Magic_Goods_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_Magic_Goods_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = obj.error_code;
      jsonObj["area_id"] = (long)obj.area_id;
      jsonObj["goods_info"] = MagicGoodsExtend.ToJson(obj.goods_info);
    }
    return jsonObj.ToJson();
  }
}
