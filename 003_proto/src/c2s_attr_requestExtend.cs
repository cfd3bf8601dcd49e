/*
 * Serializes an attribute request to JSON with user_id as a double, city_id and hero_id as longs,
 * and an Attr array.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_attr_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_attr_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["user_id"] = (double)obj.user_id;
       jsonData["city_id"] = (long)obj.city_id;
        // Each int in Attr becomes one array element, added in the collection's enumeration order.
        JsonData AttrList = new JsonData();
        foreach(int item in obj.Attr)
        {
        AttrList.Add(new JsonData(item));
        }
       jsonData["Attr"] = AttrList;
       jsonData["hero_id"] = (long)obj.hero_id;

       }
       
       return jsonData.ToJson();
    }
}
