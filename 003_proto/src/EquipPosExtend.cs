/*
 * Never reads obj; every call serializes a fresh, empty JsonData.
 */
using LitJson;

public static class EquipPosExtend
{
    public static  string ToJson(this proto.new_message.EquipPos obj)
    {
        JsonData jsonEquipPos = new JsonData();

        return jsonEquipPos.ToJson();
    }
}
