/*
 * Turns a city's offline summary into a JSON object string of resource gains and losses, build and
 * tech ids, and army data; a null record adds no keys.
 */
using LitJson;

public static class CityOfflineInfoExtend
{
    public static  string ToJson(this proto.new_message.CityOfflineInfo obj)
    {
        JsonData jsonCityOfflineInfo = new JsonData();

        if (obj != null)
        {
            jsonCityOfflineInfo["city_id"] = obj.city_id;
            jsonCityOfflineInfo["city_name"] = obj.city_name;
            jsonCityOfflineInfo["get_food"] = obj.get_food;
            jsonCityOfflineInfo["get_wood"] = obj.get_wood;
            jsonCityOfflineInfo["get_stone"] = obj.get_stone;
            jsonCityOfflineInfo["get_iron"] = obj.get_iron;
            jsonCityOfflineInfo["get_silver"] = obj.get_silver;
            jsonCityOfflineInfo["lost_food"] = obj.lost_food;
            jsonCityOfflineInfo["lost_wood"] = obj.lost_wood;
            jsonCityOfflineInfo["lost_stone"] = obj.lost_stone;
            jsonCityOfflineInfo["lost_iron"] = obj.lost_iron;
            jsonCityOfflineInfo["lost_silver"] = obj.lost_silver;
            // The long cast uses JsonData's long conversion, since LitJson has no implicit
            // conversion for unsigned types.
            jsonCityOfflineInfo["build_id"] = (long)obj.build_id;
            jsonCityOfflineInfo["tech_id"] = (long)obj.tech_id;
            // ArmyDataExtend returns text, so army_info is stored as a JSON string value holding
            // escaped JSON, not as a nested object.
            jsonCityOfflineInfo["army_info"] = ArmyDataExtend.ToJson(obj.army_info);
        } 
        return jsonCityOfflineInfo.ToJson();
    }
}
