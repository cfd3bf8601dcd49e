/*
 * Writes heroid, equipid and pos, each cast to long, into a JSON object string; a null request
 * writes none of the three keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_put_on_equip_requestExtend  {

    public static string ToJson(this c2s_put_on_equip_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["heroid"] = (long)obj.heroid;    //uint to int
            jsonData["equipid"] = (long)obj.equipid;    //uint to int
            jsonData["pos"] = (long)obj.pos;    //EquipType to int
        }

        return jsonData.ToJson();
    }
}
