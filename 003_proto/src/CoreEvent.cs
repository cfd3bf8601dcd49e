/// <summary>
/// 基本事件定义
/// </summary>
/// <typeparam name="T"></typeparam>
public class CoreEvent<T>
{
    private int m_EventType;
    private T m_Data;

    /// <summary>
    /// Type and data are fixed when the event is built; the class has no setters.
    /// </summary>
    public CoreEvent(int type, T data)
    {
        m_EventType = type;
        m_Data = data;
    }

    /// <summary>
    /// 获取事件类型
    /// </summary>
    public int EventType { get { return m_EventType; } }
    /// <summary>
    /// 获取数据
    /// </summary>
    public T Data { get { return m_Data; } }


}




/// <summary>
/// 基本事件定义
/// </summary>
/// <typeparam name="T"></typeparam>
public class CoreDialogEvent<T>:CoreEvent<T>
{
    /// <summary>
    /// Defaults to 0 and PageID to UI_Null until the sender sets them after construction.
    /// </summary>
    int m_iTargetSeqId = 0;

    public CoreDialogEvent(int type, T data):base(type,data)
    {
    }

    public int TargetSeqId
    {
        set { m_iTargetSeqId = value; }
        get { return m_iTargetSeqId; }
    }

    EUIPage m_iPageId = EUIPage.UI_Null;
    public EUIPage PageID
    {
        set { m_iPageId = value; }
        get { return m_iPageId; }
    }
}

/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 8200 to 8299,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class CoreEvent
{
    public const int AutoHideBarList = 8200;
    public const int BarShow = ECoreEventType.EID_UpdateProgressBar;
    public const int CASTLE_BEATTACKED_ADD = ECoreEventType.EID_OtherMarchInfoAdd;
    public const int CASTLE_INFO_CITYLEVELUP = ECoreEventType.EID_CastleLevelChanged;
    public const int CASTLE_UPDATE_LANDLIST = ECoreEventType.EID_CityLandStateChanged;
    public const int ChatChange = ECoreEventType.EID_MainMenuRefresh;
    public const int DestroyBar = 8205;
    public const int eLeagueTechList = 8206;
    public const int EquipItemChanged = ECoreEventType.EID_EquipItemChanged;
    public const int ForgeEquipUpdate = ECoreEventType.EID_EquipUpdate;
    public const int HERO_REFRESH = 8207;
    public const int HotUpdateLoading = ECoreEventType.EID_UpdateFileFinish;
    public const int HotUpdateState = 8209;
    public const int LEAGUE_SET_MAIN_BTN_NUM_STATE = 8210;
    public const int LEAGUE_UPDATE_FLAG = ECoreEventType.EID_AllianceMain_Event_Update_Flag;
    public const int LoadComplete = 8211;
    public const int MainUI_SubBtnNum = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int Meterial_Correct = 8213;
    public const int REINFORCEMENT_LEAGUE = ECoreEventType.EID_Get_Player_Castle_Info;
    public const int ResolveEquip = ECoreEventType.EID_SetEquipEditMode;
    public const int RESOURCE_TRADE_LEAGUE = ECoreEventType.EID_Get_AllianceMember_ResPop;
    public const int ShootWorldShowOrHide = 8215;
    public const int TimeBarDone = ECoreEventType.EID_OnBarFinished;
    public const int TOP_POPU_CHANGE = ECoreEventType.EID_UpdatePopuBar;
    public const int UIAlliance_DeleteInviteItem = ECoreEventType.EID_DeleteInvitorItem;
    public const int UIAlliance_DeleteMember = ECoreEventType.EID_Delete_Member_Update;
    public const int UIAlliance_HelpPanel = EventArg.AllianceMemberUIInitMemberInfo;
    public const int UIAlliance_SendInvitation = ECoreEventType.EID_SendIniteSuc;
    public const int UIAlliance_ShowApplyPanel = 8218;
    public const int UIAlliance_ShowLeagueInfo = 8219;
    public const int UIAlliance_ShowLeagueMemberPanel = ECoreEventType.EID_Set_Member_Panel;
    public const int UIMainChatSysVisible = 8220;
}
