/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5300 to 5399,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventNameDefine
{
    public const int CityCastleBeAttacked = 5300;
    public const int EquipChange = ECoreEventType.EID_Up_Equip_State;
    public const int EveRespHeroEquip = ECoreEventType.EID_EquipItemChanged;
    public const int EveUpdateHeroProperty = EIFuncionEventID.UpDataJobAttri;
    public const int GuideAllianceHeroEvent = 5303;
}
