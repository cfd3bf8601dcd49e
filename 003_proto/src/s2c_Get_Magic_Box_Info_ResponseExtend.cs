/// <summary>
/// Serializes the magic box state. The free, legend and three DragonBoxInfo records are each stored
/// as JSON text strings. boxList is parsed back into an array of objects, so consumers read both
/// forms from the same object.
/// </summary>
public static class s2c_Get_Magic_Box_Info_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_Magic_Box_Info_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["type"] = obj.type;
      jsonObj["info"] = FreeMagicBoxInfoExtend.ToJson(obj.info);
      jsonObj["legend"] = LegendMagicBoxInfoExtend.ToJson(obj.legend);
      LitJson.JsonData boxListJson = new LitJson.JsonData();
      // boxList gets no SetJsonType call, so it becomes an array only once the first box is added.
      foreach (var boxList in obj.boxList)
      {
        boxListJson.Add(LitJson.JsonMapper.ToObject(MagicBoxInfoExtend.ToJson(boxList)));
      }
      jsonObj["boxList"] = boxListJson;
      jsonObj["dragonGold"] = DragonBoxInfoExtend.ToJson(obj.dragonGold);
      jsonObj["dragonMagic"] = DragonBoxInfoExtend.ToJson(obj.dragonMagic);
      jsonObj["onlineBox"] = DragonBoxInfoExtend.ToJson(obj.onlineBox);
    }
    return jsonObj.ToJson();
  }
}
