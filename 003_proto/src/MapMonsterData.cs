/*
 * Map data for a monster point with position, grid name, level and total and current life. Setting
 * Type to monster makes the base class create its Monster_UI_Go handler.
 */
using UnityEngine;
using proto.new_message;

public class MapMonsterData : MapDataBase
{
    public int TotalLife
    {
        get;
        private set;
    }

    public int CurLife
    {
        get;
        private set;
    }

    public string GridName
    {
        get;
        protected set;
    }

    public MapMonsterData(Vector3 pos, string gridName, int level, int totalLife, int curLife, Vctor2 vec)
    {
        Pos = pos;
        GridName = gridName;
        SetLevel(level); 
        Type = PointType.type_monster;
		GridPos = vec;
        TotalLife = totalLife;
        CurLife = curLife;
    }
}
