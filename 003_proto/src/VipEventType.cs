/// <summary>
/// Kinds of VIP change carried as the int data of the VIP refresh event; UIPlayerInfo redraws only
/// for VipLevel.
/// </summary>
public enum VipEventType
{
    VipLevel = 1,
}
