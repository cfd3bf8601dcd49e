/// <summary>
/// Map data naming a relic by id and level; unlike the other map data it sets no Type or position.
/// </summary>
public class MapRelicData : MapDataBase
{
    public MapRelicData(int level, int relicId)
    {
        RelicId = relicId;
        SetLevel(level);
    }

    public int RelicId
    {
        get;
        set;
    }
}
