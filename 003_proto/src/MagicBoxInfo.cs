/*
 * Plain data holders for box information. There is an aggregate with a free box, a legendary box,
 * a list of box entries and a type, plus small records whose constructors copy their arguments
 * directly into fields or privately set properties.
 */
using System.Collections.Generic;

public class MagicAllBoxInfo
{
    public FreeMagicBox_Info FreeBox;
    public LegenMagicBoxInfo LegenBox;
    public List<MagicBoxData> MagicBox;
    public int Type;
}

public class FreeMagicBox_Info
{
    public int itemid;
    public int _count;
    public int total_time;
    public int left_time;

    public FreeMagicBox_Info(int _id, int _num, int _total, int _left)
    {
        itemid = _id;
        _count = _num;
        total_time = _total;
        left_time = _left;
    }
}

public class LegenMagicBoxInfo
{
    public LegenMagicBoxInfo(int id, int state, int total, int left)
    {
        Itemid = id;
        State = state;
        TotalNum = total;
        // The left argument is stored as CurNum.
        CurNum = left;
    }

    public int Itemid { get; private set; }
    public int State { get; private set; }
    public int TotalNum { get; private set; }
    public int CurNum { get; private set; }
}

public class MagicBoxData
{
    /// <summary>
    /// Each instance starts with three zeroed slots.
    /// </summary>
    public int[] _id = new int[3];
}

public class MagicBox_Info
{
    public int Item_Id;
    public int Item_count;

    public MagicBox_Info(int _id, int _num)
    {
        Item_Id = _id;
        Item_count = _num;
    }
}
