/*
 * Serializes a TypeMailInfo's type and total into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class TypeMailInfoExtend
{
public static string ToJson(this proto.new_message.TypeMailInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
// The cast to long stores type as a plain number.
jd["type"] = (long)obj.type;

jd["total"] = obj.total;

}
return jd.ToJson ();
}
}
