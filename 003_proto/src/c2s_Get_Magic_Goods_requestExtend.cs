/*
 * Serializes a c2s_Get_Magic_Goods_request's single area_id field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Magic_Goods_requestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Magic_Goods_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["area_id"] = obj.area_id;

}
return jd.ToJson ();
}
}
