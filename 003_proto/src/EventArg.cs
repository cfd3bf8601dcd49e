/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 8100 to 8199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventArg
{
    public const int AllianceFlagManagementUIInfo = 8100;
    public const int AllianceHelp_GetNumber = ECoreEventType.EID_BtnAlliHelpCount;
    public const int AllianceHelpUIRefreshList = EventConst.ALLIANCE_HELP_ITEM;
    public const int AllianceHelpUIRefreshOneHelpLeftTime = 8102;
    public const int AllianceMain_GetApproveAward = 8103;
    public const int AlliancemainUI_OperationSuccess = 8104;
    public const int AllianceMainUIInit = CoreEvent.UIAlliance_ShowLeagueInfo;
    public const int AllianceMainUpdateRankInfo = AppEvent.AllianceEditNameUI_RefreshRankTab;
    public const int AllianceManagerFlagUpData = ECoreEventType.EID_AllianceMain_Event_Update_Flag;
    public const int AllianceMemberUIInitMemberInfo = 8108;
    public const int AllianceMemberUISetData = CoreEvent.UIAlliance_DeleteMember;
    public const int MainUI_RefreshAllianceBtn = ECoreEventType.EID_RefreshProBarHelp;
    public const int NearByAllianceUIApplySuccess = 8111;
    public const int SetOpenWith3DMoveAnim = CoreEvent.UIAlliance_ShowLeagueMemberPanel;
}
