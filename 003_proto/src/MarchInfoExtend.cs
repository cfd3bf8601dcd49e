/*
 * Converts a MarchInfo into one JSON string. Scalar fields are copied under keys spelled like the
 * fields, e.g. targert_userID. Each repeated field is built as its own array, and every element is
 * serialized by its own extension class. Wlist, a single ArmyInfo, goes in as a string.
 */
using LitJson;
using proto.new_message;



public static class MarchInfoExtend
{
	public static string ToJson(this MarchInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["userID"] = obj.userID;
            json["userName"] = obj.userName;
            json["league_id"] = obj.league_id;
            json["march_id"] = obj.march_id;
            json["Mtype"] = obj.Mtype;
            json["kingdom"] = obj.kingdom;
            json["sourceX"] = obj.sourceX;
            json["sourceY"] = obj.sourceY;
            json["TargetX"] = obj.TargetX;
            json["TargetY"] = obj.TargetY;
            json["targert_userID"] = obj.targert_userID;
            json["targert_league_id"] = obj.targert_league_id;
            json["total_time"] = obj.total_time;
            json["left_time"] = obj.left_time;
            // Array pattern used for Alist, Rlist, Speedlist, Mlist and relic_list: serialize each
            // element to text, reparse it with JsonMapper.ToObject and Add the result, so the
            // arrays hold objects; an empty list adds nothing to its array.
            JsonData Alist = new JsonData();
            foreach(proto.new_message.ArmyInfo Alist_val in obj.Alist)
            {
                Alist.Add(LitJson.JsonMapper.ToObject(ArmyInfoExtend.ToJson(Alist_val)));
            }
            json["Alist"] = Alist;
            JsonData Rlist = new JsonData();
            // Rlist and Mlist both hold CollectRes, so both pass through CollectResExtend and
            // produce entries of the same shape.
            foreach(proto.new_message.CollectRes Rlist_val in obj.Rlist)
            {
                Rlist.Add(LitJson.JsonMapper.ToObject(CollectResExtend.ToJson(Rlist_val)));
            }
            json["Rlist"] = Rlist;
            JsonData Speedlist = new JsonData();
            foreach(proto.new_message.MarchSpeedInfo Speedlist_val in obj.Speedlist)
            {
                Speedlist.Add(LitJson.JsonMapper.ToObject(MarchSpeedInfoExtend.ToJson(Speedlist_val)));
            }
            json["Speedlist"] = Speedlist;
            JsonData Mlist = new JsonData();
            foreach(proto.new_message.CollectRes Mlist_val in obj.Mlist)
            {
                Mlist.Add(LitJson.JsonMapper.ToObject(CollectResExtend.ToJson(Mlist_val)));
            }
            json["Mlist"] = Mlist;
            // Unlike the arrays above, Wlist is stored as the raw text from ArmyInfoExtend, so it
            // arrives as a JSON string value, not an object.
            json["Wlist"] = ArmyInfoExtend.ToJson(obj.Wlist);
            json["army_weight"] = obj.army_weight;
            json["res_get_speed"] = obj.res_get_speed;
            json["marching_color"] = obj.marching_color;
            json["mass_id"] = obj.mass_id;
            json["hero_id"] = obj.hero_id;
            json["face_id"] = obj.face_id;
            json["icon_id"] = obj.icon_id;
            json["launch_mass_userId"] = obj.launch_mass_userId;
            json["carry_point"] = obj.carry_point;
            JsonData relic_list = new JsonData();
            // Relic entries go through MarchRelicInfoExtend, so each carries this_id, relic_id and
            // relic_level.
            foreach(proto.new_message.MarchRelicInfo relic_list_val in obj.relic_list)
            {
                relic_list.Add(LitJson.JsonMapper.ToObject(MarchRelicInfoExtend.ToJson(relic_list_val)));
            }
            json["relic_list"] = relic_list;
            json["captive_hero"] = obj.captive_hero;
        }
        return json.ToJson();
	}
}
