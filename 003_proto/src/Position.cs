/*
 * Small data types shared across the game: alliance help contributions, integer grid coordinates
 * with a grid step distance, battle floating-text entries, material and relic item records, and
 * march, army and collection records. Vctor2 is the grid coordinate used by map data, with value
 * equality and a Distance measure for the staggered-column grid.
 */
using LitJson;
using proto.new_message;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// Mutable struct: updates made through a copy leave the original unchanged.
/// </summary>
public struct AllianceHelpRewards
{
    public int MaxContribute
    {
        get;
        private set;
    }

    public int MagicContribute
    {
        get;
        private set;
    }

    public int ScheduleContribute
    {
        get;
        private set;
    }

    /// <summary>
    /// Schedule and magic updates call EventSysteam.UpAllianceHelp after storing the value;
    /// UpdateMaxContribute does not.
    /// </summary>
    public void UpdateScheduleContribute(int contribute)
    {
        ScheduleContribute = contribute;
        EventSysteam.UpAllianceHelp();
    }

    public void UpdateMagicContribute(int contribute)
    {
        MagicContribute = contribute;
        EventSysteam.UpAllianceHelp();
    }

    public void UpdateMaxContribute(int contribute)
    {
        MaxContribute = contribute;
    }
}

public struct Vctor2
{
    public int x;
    public int y;

    public Vctor2(int xpos, int ypos)
    {
        x = xpos;
        y = ypos;
    }

    public Vctor2(OpenItemType xpos, UIItemMain_ItemType ypos)
    {
        x = (int)xpos;
        y = (int)ypos;
    }

    public override string ToString()
    {
        return string.Format("({0},{1})", x, y);
    }
    public Vector2 ToVec()
    {
        return new Vector2(x, y);
    }
    
    public override bool Equals(object obj)
    {
        bool pReturn = false;
        if (obj == null)
        {
            return pReturn;
        }

        var temp = (Vctor2)obj;
        pReturn = ((temp.x == x) && (temp.y == y));

        return pReturn;
    }

    /// <summary>
    /// The hash comes from the "x,y" text, so equal coordinates give equal hashes, matching Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return string.Format("{0},{1}", x, y).GetHashCode();
    }
    /// <summary>
    /// Step count on a grid whose columns are staggered: a move of d columns can reach a band of
    /// rows around y1, from a2 to a1, that widens by one row every two columns. Targets inside the
    /// band cost d, and targets outside it cost d plus the rows beyond the band.
    /// </summary>
    public static int Distance(Vctor2 a, Vctor2 b)
    {
        int x1 = a.x;
        int y1 = a.y;
        int x2 = b.x;
        int y2 = b.y;
        if (x1 == x2 && y1 == y2)
            return 0;

        int a1, a2;
        a1 = a2 = 0;

        if (x1 == x2)
            return Mathf.Abs(y1 - y2);

        // With an even column difference the band is symmetric, e.g. from (0,0) to (2,3): a1 = 1,
        // a2 = -1, and since 3 > 1 the result is 3 - 1 + 2 = 4.
        if ((x1 - x2) % 2 == 0)
        {
            a1 = y1 + Mathf.Abs(x1 - x2) / 2;
            a2 = y1 - Mathf.Abs(x1 - x2) / 2;
        }
        else
        {
            // With an odd difference the start column's parity decides which side gets the extra
            // row, e.g. from (1,0) to (2,0): a1 = 1, a2 = 0, so 0 is inside and the result is 1.
            if (x1 % 2 == 0)
            {
                a1 = y1 + (Mathf.Abs(x1 - x2) - 1) / 2;
                a2 = y1 - (Mathf.Abs(x1 - x2) + 1) / 2;
            }
            else
            {
                a1 = y1 + (Mathf.Abs(x1 - x2) + 1) / 2;
                a2 = y1 - (Mathf.Abs(x1 - x2) - 1) / 2;
            }
        }

        if (y2 > a1)    //y2在两线之间
            return y2 - a1 + Mathf.Abs(x1 - x2);

        if (y2 < a2)
            return a2 - y2 + Mathf.Abs(x1 - x2);

        return Mathf.Abs(x1 - x2);
    }

    /// <summary>
    /// Both operators call Equals(object), which boxes b.
    /// </summary>
    public static bool operator ==(Vctor2 a, Vctor2 b)
    {
        return a.Equals(b);
    }
    public static bool operator !=(Vctor2 a, Vctor2 b)
    {
        return !a.Equals(b);
    }
}

public struct Vctor3
{
    public int x;
    public int y;
    public int z;

    public Vctor3(int xpos, int ypos, int zpos)
    {
        x = xpos;
        y = ypos;
        z = zpos;
    }

    public override string ToString()
    {
        return string.Format("({0},{1},{2})", x, y, z);
    }
}
/// <summary>
/// 战斗飘屏信息数据模型
/// </summary>
public class UIFxInfo
{
    private string value;
    public UIFxInfo(GameObject obj, int type, string value)
    {
        posObj = obj;
        fxType = type;
        this.value = value;
    }
    public GameObject posObj
    {
        get;
        private set;
    }
    public int fxType
    {
        get;
        private set;
    }
    /// <summary>
    /// Text not starting with '-' gets a '+' prefix, e.g. "30" becomes "+30" while "-30" stays;
    /// value must not be null.
    /// </summary>
    public string Value
    {
        get
        {
            if (!value.StartsWith("-"))
                return string.Format("+{0}", value);

            return value + string.Empty;
        }
    }
}

public class Materialitem
{
    public MaterialType Matial_type;//强化材料类型
    public int Matial_id;//强化材料的ID
    public int count;//强化材料数量
    public string table_name;//强化材料表名
    public string sprite_name;//强化材料描述文件
}

public class RelicItemInfo
{
    public int Matial_id;
    public string End_use_Time;
    public int left_time;
};

/// <summary>
/// Speed and time for one march segment.
/// </summary>
public struct march_speed_info
{    
    public float march_speed;
    public int marh_time;

    public march_speed_info(float _speed, int _time)
    {
        march_speed = _speed;
        marh_time = _time;
    }
}

public class Army_Info
{
    public int userid;
    public int AID;
    public int ACount;
    public int hurtCont;
    public int DeadCont;
}

public class Collect_Res
{
    public Res_Type Rtype;
    public long RCount;
}

public class march_pre_info
{
    public march_Type m_type;
    public int m_time;
    public int m_Count;
    public int KindomId;
    public Vctor2 Pos;
    public marchinfo MarchInfo;
}

public class ExpeditionInfo
{
    public march_pre_info PreInfo;
    public Action DoSrcAction;
};

/// <summary>
/// Grid cell of the city with its build, land id and march id; scale starts at 1.
/// </summary>
public class GridInfo : CastleFace
{
    public GameObject obj;
    public CityBuildInfo Build;
    public int CityLandID;
    public int kingid;
    public string grid_name;
    ///行军ID
    public int MarchId;
    public float scale = 1.0f;

}
