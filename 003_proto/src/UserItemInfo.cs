/// <summary>
/// Holds an item's string id, count and type; defaults are an empty id, zero count and
/// SpeedUp_build.
/// </summary>
public class UserItemInfo
{
    public UserItemInfo()
    {
        ID = string.Empty;
        Num = 0;
        Type = ItemType.SpeedUp_build;
    }
    public string ID { get; set; }
    public ItemType Type { get; set; }
    public int Num { get; set; }
}
