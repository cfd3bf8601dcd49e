/// <summary>
/// The march_event of a related-march notify that MessagePacket checks before it refreshes the
/// castle's defence time. UIMsgCastle names the other numbers (0 to 6 and 8); 7 is the one left.
/// </summary>
public enum Marching_Event
{
    Castle_Lost = 7,
}

/// <summary>
/// March types of the related-march notify, on march_Type's numbers: the special scout is the
/// scouting march (spy_go).
/// </summary>
public enum NetMarch_Type
{
    Special_Scout = march_Type.spy_go,
}
