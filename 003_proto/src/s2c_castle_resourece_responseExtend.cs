using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_resourece_response: city_id as a long, then one key for each
/// resource, then expendFood, the mill_ values and reserve, copied without conversion.
/// </summary>
public static class s2c_castle_resourece_responseExtend
{
    public static string ToJson(this s2c_castle_resourece_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["city_id"] = (long)obj.city_id;
            // Each resource helper returns JSON text, so food, sliver, wood, stone, iron and
            // population are string values, not nested objects.
            jd["food"] = resource_infoExtend.ToJson(obj.food);
            jd["sliver"] = resource_infoExtend.ToJson(obj.sliver);
            jd["wood"] = resource_infoExtend.ToJson(obj.wood);
            jd["stone"] = resource_infoExtend.ToJson(obj.stone);
            jd["iron"] = resource_infoExtend.ToJson(obj.iron);
            // magic uses magic_resource_infoExtend instead of resource_infoExtend, but it is
            // stored the same way, as text.
            jd["magic"] = magic_resource_infoExtend.ToJson(obj.magic);
            jd["population"] = resource_infoExtend.ToJson(obj.population);
            // From here on, the values are copied as they are. A null message sets none of these
            // keys.
            jd["expendFood"] = obj.expendFood;
            jd["mill_food"] = obj.mill_food;
            jd["mill_wood"] = obj.mill_wood;
            jd["mill_stone"] = obj.mill_stone;
            jd["mill_iron"] = obj.mill_iron;
            jd["mill_sliver"] = obj.mill_sliver;
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
