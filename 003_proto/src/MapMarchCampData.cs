/*
 * Map data for a march camp: position, level, grid position and march id, with Type march giving
 * it a March_UI_Go handler.
 */
using UnityEngine;
using proto.new_message;

public class MapMarchCampData : MapDataBase
{
    public MapMarchCampData(Vector3 pos, int level, Vctor2 vec, int id)
    {
        Pos = pos;
        SetLevel(level);
        Type = PointType.type_march;
        GridPos = vec;
        MarchId = id;
    }

    public int MarchId
    {
        get;
        protected set;
    }
}
