/// <summary>
/// Serializes an s2c_league_castle_rebuild_reponse into error_code, a pos_x/pos_y pair and
/// kingdom_id, none of them cast, since each type already converts to JsonData.
/// </summary>
public static class s2c_league_castle_rebuild_reponseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_castle_rebuild_reponse obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["pos_x"] = obj.pos_x;
            ld["pos_y"] = obj.pos_y;
            ld["kingdom_id"] = obj.kingdom_id;
        }
        return ld.ToJson();
    }
}
