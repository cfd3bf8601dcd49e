/*
 * Map data for one rendered cell, tying a scene GameObject and its sprite names to copied point
 * info and a derived relic-icon type.
 */
using proto.new_message;
using UnityEngine;

public class MapCellData : MapDataBase
{
    public GameObject go
    {
        get;
        private set;
    }

    public string spriteName
    {
        get;
        protected set;
    }
    public string tagspriteName
    {
        get;
        protected set;
    }
    public int m_casetel_Relic_Icon_Type
    {
        get;
        protected set;
    }
    public int m_prison_state
    {
        get;
        set;
    }

    public MapCellData(GameObject obj, string sprite, string tagSprite, Vctor2 vec, int marchId, PointInfo info)
    {
        Copy_Info(info);
        Pos = obj.transform.position;
        go = obj;
        Info = info;
        GridPos = vec;
        spriteName = sprite;
        tagspriteName = tagSprite;
        // Type is set after the info copy; its setter reads m_Relic_Level for MagicNet points and
        // creates the cell's UI handler.
        Type = info.Ptype;
        MarchId = marchId;
        LoseInfo = info.LoseInfo;
        // Icon type 1 when a level-six relic is held, else 2 when the relic count reaches the rich
        // threshold, else 0; the level-six check wins even if the count is also high.
        if (info.have_six_level_relic == (int)EBool.EBOOL_TRUE)
        {
            m_casetel_Relic_Icon_Type = 1;
        }
        else if (info.relic_total_num >= DataMgr.Instance.Relic_Rich_Count)
        {
            m_casetel_Relic_Icon_Type = 2;
        }
        else
        {
            m_casetel_Relic_Icon_Type = 0;
        }
        m_prison_state = info.prison_state;
    }

    public int MarchId
    {
        get;
        protected set;
    }
}
