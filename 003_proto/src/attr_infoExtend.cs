/*
 * Serializes an attr_info, writing fieldType and each of its four value fields: int32, int64,
 * float and string.
 */
using LitJson;
using proto.new_message;

public static class attr_infoExtend
{
public static string ToJson(this proto.new_message.attr_info obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["fieldType"] = obj.fieldType;

jd["int32value"] = obj.int32value;

jd["int64value"] = obj.int64value;

jd["floatvalue"] = obj.floatvalue;

jd["stringvalue"] = obj.stringvalue;

}
return jd.ToJson ();
}
}
