/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3900 to 3999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class ENG_CLIENT_EVENTCODE
{
    public const int E_DELETE_SELECTED_CARD_PREPARE = ECoreEventType.EID_Delete_AlReady_Card;
    public const int E_Get_Maginc_Treasure_Info = 3901;
    public const int E_Magic_cards_prepare_complete = ECoreEventType.EID_Show_Effect_Ready;
    public const int E_MAGIC_RELEASE_ERROR = 3903;
    public const int E_On_CardLvUp_Finish = ECoreEventType.EID_ShowUpgradeEffect;
    public const int E_On_Magic_Level_Up = ECoreEventType.EID_Strength_Devour_Success;
    public const int E_ON_MAGICINFO_UPDATE = ECoreEventType.EID_UpdateCastleMagic;
    public const int E_ON_MagicRefresh_Click = 3907;
    public const int E_ON_SKILL_PREPARE = ECoreEventType.EID_SendReady_Success;
    public const int E_ON_SKILL_RELEASE = ECoreEventType.EID_ReleaseSkill_Success;
    public const int E_ON_SKILLINFO_UPDATE = 3909;
    public const int E_ReFresh_ReadyCard_Num = ECoreEventType.EID_OnMagicPrepareFinidhed;
    public const int E_SEND_CARDHELP_OK = 3911;
    public const int E_SHOW_WORLD_BEGIN_BUILD_EFFECT = 3912;
}
