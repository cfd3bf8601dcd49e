/*
 * Serializes an MP_BUFF into a LitJson string. Each uint in bufflist becomes its own array
 * element, and left_time is written alongside; a null buff adds no fields.
 */
using LitJson;
using proto.new_message;



public static class MP_BUFFExtend
{
	public static string ToJson(this MP_BUFF obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData bufflist = new JsonData();
            foreach(uint bufflist_val in obj.bufflist)
            {
                bufflist.Add(new JsonData(bufflist_val));
            }
            json["bufflist"] = bufflist;
            json["left_time"] = obj.left_time;
        }
        return json.ToJson();
	}
}
