/*
 * Turns a magic box open request into JSON text; type is copied as is, while box_Id is cast to
 * long for JsonData.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_Open_Magic_Box_RequestExtend
{

    public static string ToJson(this proto.new_message.c2s_Open_Magic_Box_Request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["type"] = obj.type;
       jsonData["box_Id"] = (long)obj.box_Id;

       }
       
       return jsonData.ToJson();
    }
}
