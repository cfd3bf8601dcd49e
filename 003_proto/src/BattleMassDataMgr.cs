/*
 * Holds the client side of mass battles. It builds protobuf requests to create, view, join or
 * operate on a mass and sends each one through NetMgr with a reply callback. Each successful reply
 * becomes a BattleMassMessage through CreateMassMessage and overwrites the cached entry for that
 * mass id. The create and view replies also mark that mass as the selected one. Joining reads the
 * selected mass, so a create or view reply must have arrived first. Replies drive the UI through
 * UIMgr page changes, EventMgr events and march bars taken from DataMgr.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
/// Lazily created singleton: the constructor is private, so Instance is the only way to reach the
/// shared cache and selection.
/// </summary>
public class BattleMassDataMgr
{
    private static BattleMassDataMgr inst;
    /// <summary>
    /// Item id and use count copied into every join request, so it must be assigned before
    /// Send_Battle_Mass_March_request runs.
    /// </summary>
    public JoinBattleMass ItemBattleMass;
    /// <summary>
    /// Cache of parsed masses keyed by massId; each successful reply replaces the entry, and only a
    /// successful Cancel on the selected mass removes one.
    /// </summary>
    private Dictionary<int, BattleMassMessage> battleMassList;
    /// <summary>
    /// The mass the UI is working with, set by the create reply and the three view replies. The
    /// join request reads its capacity, grid and id, and the join and operation replies compare ids
    /// against it.
    /// </summary>
    private BattleMassMessage selectBattleMassMessage;
    public JoinBattleMassTimer JoinBattleMassTimer;
    public int lastMarchTime;
    public float itemLastMarchTime;

    private BattleMassDataMgr()
    {
        battleMassList = new Dictionary<int, BattleMassMessage>();
    }

    public static BattleMassDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new BattleMassDataMgr();
            }

            return inst;
        }
    }

    public uint SelectMassTimer { get; set; }

    /// <summary>
    /// Sent as waitingSecond when creating a mass, so set it before calling
    /// Send_Battle_Mass_Request.
    /// </summary>
    public int MassLastTimer { get; set; }
    public MassItemType MassItemType { get; set; }

    /// <summary>
    /// Sends the battle mass request.
    /// 发起聚集战请求
    /// </summary>
    /// <param name="mInfo">M info.</param>
    public void Send_Battle_Mass_Request(marchinfo mInfo)
    {
        c2s_Create_Mass_Request request = new c2s_Create_Mass_Request();

        // army_list is only created when the march has an army list; with a null Alist the request
        // goes out without one.
        if (mInfo.Alist != null)
        {
            request.army_list = new ManyArmy();
            for (int i = 0; i < mInfo.Alist.Count; i++)
            {
                ArmyInfo info = new ArmyInfo();
                // AID is narrowed to uint for the wire format; ACount is copied as is.
                info.AID = (uint) mInfo.Alist[i].AID;
                info.ACount = mInfo.Alist[i].ACount;
                request.army_list.army_list.Add(info);
            }
        }

        request.castle_id = (uint) DataMgr.CCastleGuid;
        request.target_grid_x = mInfo.Target.x;
        request.target_grid_y = mInfo.Target.y;
        request.hero_id = (uint) mInfo.HeroID;
        // MassLastTimer is cast to uint, so a negative value would not arrive as negative.
        request.waitingSecond = (uint) MassLastTimer;
        byte[] a = null;
        a = Serialize.GetProtocolBuffer<c2s_Create_Mass_Request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort) MESSAGE_ID.ID_c2s_Create_Mass_Request, a,
            Send_Battle_Mass_Response);
    }

    /// <summary>
    /// On success, caches and selects the new mass and attaches the leader's march, the one whose
    /// UserID matches the mass owner, to a free march bar. It then opens the mass page, closes the
    /// march preparation page and asks for refreshed city army data. When no free bar is found it
    /// returns early, so none of those UI steps or the refresh happen.
    /// </summary>
    void Send_Battle_Mass_Response(byte[] msg)
    {
         
        c2s_Create_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Create_Mass_response>(msg);
        if (response.error_code == 0)
        {
            BattleMassMessage battleMessage = CreateMassMessage(response.mass_info);
            battleMassList[battleMessage.massId] = battleMessage;
            selectBattleMassMessage = battleMessage;
            //add march bar
            marchinfo mInfo = battleMessage.massMarch.Find(x => x.UserID == battleMessage.massRoleInfo.userId);
            var bar = DataMgr.Instance.GetFreeMarchBar(DataMgr.CCastleGuid, mInfo.marchID);
            if (bar == null)
            {
                Log.ETag("progressbar","cannot found free marchbar");
                return;
            }
            bar.SetMarchInfo(mInfo);
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EEvent.EE_Add_marchbar_ui, bar));
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Battle_Mass_Message, battleMessage);
            UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
        }
        else
        {
            Debug.LogError(string.Format("Battle Mass Request error id is {0}", response.error_code));
            // Only this error code is shown to the player, through a localized key built from the
            // code; every other error is only logged.
            if (response.error_code == 4123)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", response.error_code)), false);
            }
        }
    }

    /// <summary>
    /// Gets the battle mass message.
    /// 获取聚集战信息
    /// </summary>
    /// <param name="massId">Mass identifier.</param>
    public void Get_Battle_Mass_Message(int massId)
    {
        c2s_Get_Mass_Request request = new c2s_Get_Mass_Request();
        request.mass_id = (uint) massId;
        byte[] a = null;
        a = Serialize.GetProtocolBuffer<c2s_Get_Mass_Request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort) MESSAGE_ID.ID_c2s_Get_Mass_Request, a,
            Get_Battle_Mass_Message_Response);
    }
    /// <summary>
    /// Same request as Get_Battle_Mass_Message, but the reply refreshes an open view through an
    /// event instead of opening the page.
    /// </summary>
    public void Get_Battle_Mass_Message2(int massId)
    {
        c2s_Get_Mass_Request request = new c2s_Get_Mass_Request();
        request.mass_id = (uint)massId;
        byte[] a = null;
        a = Serialize.GetProtocolBuffer<c2s_Get_Mass_Request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort) MESSAGE_ID.ID_c2s_Get_Mass_Request, a,
            Get_Battle_Mass_Message_Response2);
    }

    /// <summary>
    /// Same request again; its reply opens the page like the plain variant but reports failures
    /// with a server error dialog instead of reloading the fight list.
    /// </summary>
    public void Get_Battle_Mass_MessageEx(int massId)
    {
        c2s_Get_Mass_Request request = new c2s_Get_Mass_Request();
        request.mass_id = (uint)massId;
        byte[] a = null;
        a = Serialize.GetProtocolBuffer<c2s_Get_Mass_Request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort)MESSAGE_ID.ID_c2s_Get_Mass_Request, a,
            Get_Battle_Mass_Message_ResponseEx);
    }
    /// <summary>
    /// Caches and selects the mass and opens its message page; on failure it logs and re-requests
    /// the league fight list with argument 1, so the list view can drop a mass the server no longer
    /// returns.
    /// </summary>
    void Get_Battle_Mass_Message_Response(byte[] msg)
    {
        c2s_Get_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        if (response.error_code == 0)
        {
            BattleMassMessage battleMessage = CreateMassMessage(response.mass_info);
            battleMassList[battleMessage.massId] = battleMessage;
            selectBattleMassMessage = battleMessage;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Battle_Mass_Message, battleMessage);
        }
        else
        {
            Debug.LogError(string.Format("Get Battle Mass Message Request error id is {0}", response.error_code));
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
        }
    }
    /// <summary>
    /// Differs from the plain reply only on success: it dispatches RefrashMassMessage with the new
    /// data rather than opening a page.
    /// </summary>
    void Get_Battle_Mass_Message_Response2(byte[] msg)
    {
        c2s_Get_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        if (response.error_code == 0)
        {
            BattleMassMessage battleMessage = CreateMassMessage(response.mass_info);
            battleMassList[battleMessage.massId] = battleMessage;
            selectBattleMassMessage = battleMessage;
            EventMgr.Instance.DispatchEvent(new CoreEvent<BattleMassMessage>(EEvent.RefrashMassMessage,battleMessage));
        }
        else
        {
            Debug.LogError(string.Format("Get Battle Mass Message Request error id is {0}", response.error_code));
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
        }
    }

    /// <summary>
    /// No fight list reload here, unlike the other two view replies.
    /// </summary>
    void Get_Battle_Mass_Message_ResponseEx(byte[] msg)
    {
        c2s_Get_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        if (response.error_code == 0)
        {
            BattleMassMessage battleMessage = CreateMassMessage(response.mass_info);
            battleMassList[battleMessage.massId] = battleMessage;
            selectBattleMassMessage = battleMessage;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Battle_Mass_Message, battleMessage);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null,response.error_code);
        }
    }
    /// <summary>
    /// Public handler for mass updates. Unlike the view replies, it updates the cache but never
    /// changes the selected mass. Only GoMarch and Warting states are acted on; any other state is
    /// cached and ignored.
    /// </summary>
    public void Battle_Mass_Message_Response(byte[] msg)
    {
        c2s_Get_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Get_Mass_response>(msg);
        if (response.error_code == 0)
        {
            BattleMassMessage battleMessage = CreateMassMessage(response.mass_info);
            battleMassList[battleMessage.massId] = battleMessage;
            switch (battleMessage.massState)
            {
                case MassMarchType.GoMarch:
                    marchinfo mInfo =
                        battleMessage.massMarch.Find(x => x.UserID == battleMessage.massRoleInfo.userId);
                    // Only the mass leader's own client tags the leader march with the mass id and
                    // leader id and gives it a march bar; other members skip this step.
                    if (battleMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserId)
                    {
                        mInfo.massId = battleMessage.massId;
                        mInfo.launchMassUserId = battleMessage.massRoleInfo.userId;
                        var bar = DataMgr.Instance.GetFreeMarchBar(DataMgr.CCastleGuid, mInfo.marchID);
                        if(bar == null)
                        {
                            Log.ETag("progressbar","cannot found free marchbar");
                        }
                        else
                        {
                            bar.SetMarchInfo(mInfo);
                            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EEvent.EE_Add_marchbar_ui, bar));
                        }             
                    }

                    // The mass page is closed only if it is showing this mass, because another
                    // mass may be selected.
                    if (selectBattleMassMessage != null && selectBattleMassMessage.massId == battleMessage.massId)
                    {
                        UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
                    }
                    NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
                    break;
                case MassMarchType.Warting:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<BattleMassMessage>(EEvent.RefrashMarch_set,
                        battleMessage));
                    break;
            }
        }
        else
        {
            Debug.LogError(string.Format("Get Battle Mass Message Request error id is {0}", response.error_code));
        }
    }

    #region 参加聚集战

    /// <summary>
    /// Sends the battle mass march request.
    /// 参加聚集战,并发起行军
    /// </summary>
    /// <param name="joinBattleMass">Join battle mass.</param>
    /// <param name="armsNum">Arms number.</param>
    public void Send_Battle_Mass_March_request(marchinfo joinBattleMass, int armsNum)
    {
        // Capacity check against the selected mass before sending. Example: armsAllow 1000 and
        // currentArms 800 leave room for 200, so armsNum 250 shows the dialog and returns, while
        // 200 goes through. It throws if no mass has been selected yet.
        if (armsNum > selectBattleMassMessage.armsAllow - selectBattleMassMessage.currentArms)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
                I18N.T("prompt_info_45"));
            return;
        }
        c2s_Join_Mass_request request = new c2s_Join_Mass_request();
        request.march_req = new c2s_march_request();
        if (joinBattleMass.Alist != null)
        {
            for (int i = 0; i < joinBattleMass.Alist.Count; i++)
            {
                ArmyInfo info = new ArmyInfo();
                info.AID = (uint) joinBattleMass.Alist[i].AID;
                info.ACount = joinBattleMass.Alist[i].ACount;
                request.march_req.army_list.Add(info);
            }
        }

        request.march_req.castle_id = (uint) DataMgr.CCastleGuid;
        // The march targets the leader's castle grid from the selected mass, not
        // joinBattleMass.Target; hero_id is always 0 for a joining march.
        request.march_req.target_grid_x = selectBattleMassMessage.massRoleInfo.grid.x;
        request.march_req.target_grid_y = selectBattleMassMessage.massRoleInfo.grid.y;
        request.march_req.hero_id = 0;
        request.item_id = (uint) ItemBattleMass.itemId;
        request.usenum = (uint) ItemBattleMass.userItemNum;
        request.march_req.march_type = (MarchType) joinBattleMass.MType;
        request.march_req.mass_id = (uint) selectBattleMassMessage.massId;
        byte[] a = Serialize.GetProtocolBuffer<c2s_Join_Mass_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort) MESSAGE_ID.ID_c2s_Join_Mass_request, a,
            Send_Battle_Mass_March_Response);
    }

    /// <summary>
    /// On success, the reply carries the updated mass. The local user's march, matched by the
    /// current UserId rather than the leader's, gets a march bar. After that the UI panels are
    /// cleared, city army data is requested again, and the march id and type go to
    /// NetUsefulTool.Follow_Army.
    /// </summary>
    void Send_Battle_Mass_March_Response(byte[] msg)
    {
        c2s_Join_Mass_response response = Serialize.Gamelogic_Deserialize<c2s_Join_Mass_response>(msg);
        if (response.response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_battle_24_1"), false);
            BattleMassMessage battleMessage = CreateMassMessage(response.march_info);
            battleMassList[battleMessage.massId] = battleMessage;
            EventMgr.Instance.DispatchEvent(new CoreEvent<BattleMassMessage>(EEvent.RefrashMarch_set,
                battleMessage));
            // mInfo is used below for the bar and Follow_Army, so the reply is expected to include
            // a march owned by the current user.
            marchinfo mInfo = battleMessage.massMarch.Find(x => x.UserID == DataMgr.Instance.UserData.UserId);
            var bar = DataMgr.Instance.GetFreeMarchBar(DataMgr.CCastleGuid, mInfo.marchID);
            if (bar == null)
            {
                Log.ETag("progressbar","cannot found free marchbar");
            }
            else
            {
                bar.SetMarchInfo(mInfo);
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EEvent.EE_Add_marchbar_ui, bar));
            }

            if (selectBattleMassMessage != null && selectBattleMassMessage.massId == battleMessage.massId)
            {
                UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            }

            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
            // The bar is skipped when none is free, but the remaining steps still run, unlike in
            // the create reply.
            UIMgr.Instance.ClearUIPanel(0f);
            NetUsefulTool.Follow_Army(mInfo.marchID, mInfo.MType);
        }
        else
        {
            // Two error codes each show their own localized notice; every error is logged.
            if (response.response.error_code == 4125)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mass_37"), false);
            }
            if (response.response.error_code == 4123)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", response.response.error_code)), false);
            }
            Debug.LogError(string.Format("Send Battle Mass March Request error id is {0}",
                response.response.error_code));
        }
    }

    #endregion

    #region 外出

    /// <summary>
    /// Sends the mass march operation request.
    /// 集结行军操作，撤退，驻扎
    /// </summary>
    /// <param name="operationType">Operation type.</param>
    /// <param name="massId">Mass identifier.</param>
    /// <param name="reserve">Reserve.</param>
    public void Send_Mass_Operation_Request(MassOperationType operationType, int massId = 0, uint reserve = 0)
    {
        c2s_Mass_Operation_request request = new c2s_Mass_Operation_request();
        request.mass_id = (uint) massId;
        request.operationType = (uint) operationType;
        request.reserve = reserve;

        byte[] a = Serialize.GetProtocolBuffer<c2s_Mass_Operation_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((ushort) MESSAGE_ID.ID_C2S_Mass_Operation_Request, a,
            Mass_Operation_Response);
    }

    /// <summary>
    /// 驻扎/退出攻击
    /// </summary>
    /// <param name="msg">Message.</param>
    public void Mass_Operation_Response(byte[] msg)
    {
        s2c_Mass_Operation_response response = Serialize.Gamelogic_Deserialize<s2c_Mass_Operation_response>(msg);
        if (response.error_code == 0)
        {
            if (selectBattleMassMessage != null && selectBattleMassMessage.massId == response.mass_id &&
                response.operationType == (uint) MassOperationType.Cancel)
            {
                UIMgr.Instance.Close(EUIPage.UI_Battle_Mass_Message);
                NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(1);
                battleMassList.Remove((int) response.mass_id);
            }
        }
        else
        {
            // On failure, only a March operation shows a notice to the player; every failure is
            // logged.
            if (response.operationType == (uint) MassOperationType.March)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mass_45"), false);
            }
            Debug.LogError(string.Format("Send Battle Mass March Request error id is {0}", response.error_code));
        }
    }

    #endregion

    /// <summary>
    /// Converts the server Mass_Info into a BattleMassMessage: summary numbers, the leader's
    /// castle, the target chosen by point type, and the member marches with the leader's march
    /// moved to index 0.
    /// </summary>
    private BattleMassMessage CreateMassMessage(Mass_Info massInfo)
    {
        BattleMassMessage battleMassMessage = new BattleMassMessage();
        battleMassMessage.massId = (int) massInfo.mass_info.mass_id;
        battleMassMessage.massState = (MassMarchType) massInfo.mass_info.mass_state;
        battleMassMessage.totalTimer = massInfo.mass_info.total_time;
        battleMassMessage.leftTimer = massInfo.mass_info.left_time;
        battleMassMessage.armsAllow = (int) massInfo.mass_info.allow_army;
        battleMassMessage.currentArms = (int) massInfo.mass_info.cur_army;
        battleMassMessage.totalMarch = (int) massInfo.mass_info.total_march;
        battleMassMessage.currentMarch = (int) massInfo.mass_info.cur_march;

        battleMassMessage.massRoleInfo = new MassRoleInfo()
        {
            cityName = massInfo.mass_info.castle.castle_Name,
            grid = new Vctor2(massInfo.mass_info.castle.gridX, massInfo.mass_info.castle.gridY),
            userId = (int) massInfo.mass_info.castle.userID,
            kingdom = (int) massInfo.mass_info.castle.kingID,
            name = massInfo.mass_info.castle.userName,
            leagueFlag = massInfo.mass_info.castle.league_flag,
            cityId = (int) massInfo.mass_info.castle.castle_id
        };
        // Only a player castle target takes its own kingdom id. Guild and tribe targets reuse the
        // leader's kingID, MagicNet uses DataMgr.CKingID, and userId and cityId stay unset for
        // every target.
        switch (massInfo.mass_info.target.Ptype)
        {
            case PointType.type_playercastle:
                battleMassMessage.beMassRoleInfo = new MassRoleInfo()
                {
                    cityName = massInfo.mass_info.target.castle_info.castle_Name,
                    grid = new Vctor2(massInfo.mass_info.target.castle_info.gridX,
                        massInfo.mass_info.target.castle_info.gridY),
                    kingdom = (int) massInfo.mass_info.target.castle_info.kingID,
                    name = massInfo.mass_info.target.castle_info.userName,
                    leagueFlag = massInfo.mass_info.target.castle_info.league_flag
                };
                break;
            case PointType.type_guildcastle:
                battleMassMessage.beMassRoleInfo = new MassRoleInfo()
                {
                    cityName = string.Empty,
                    grid = new Vctor2(massInfo.mass_info.target.league_castle.gridX,
                        massInfo.mass_info.target.league_castle.gridY),
                    kingdom = (int) massInfo.mass_info.castle.kingID,
                    name = massInfo.mass_info.target.league_castle.leagueName,
                    leagueFlag = massInfo.mass_info.target.league_castle.league_flag
                };
                break;
            case PointType.type_tribecastle:
                battleMassMessage.beMassRoleInfo = new MassRoleInfo()
                {
                    cityName = string.Format(I18N.T(ConfigMgr.Instance.getValue((int) massInfo.mass_info.target.tribe_castle_info.AID,"key_name", "map_barbarian_camp")), massInfo.mass_info.target.tribe_castle_info.tribeLevel),
                    grid = new Vctor2(massInfo.mass_info.target.tribe_castle_info.gridX,
                        massInfo.mass_info.target.tribe_castle_info.gridY),
                    kingdom = (int) massInfo.mass_info.castle.kingID,
                    name = string.Format(I18N.T(ConfigMgr.Instance.getValue((int) massInfo.mass_info.target.tribe_castle_info.AID,"key_name", "map_barbarian_camp")), massInfo.mass_info.target.tribe_castle_info.tribeLevel),
                    leagueFlag = string.Empty
                };
                break;
			case PointType.type_MagicNet:
            	battleMassMessage.beMassRoleInfo = new MassRoleInfo()
				{
					grid = new Vctor2(massInfo.mass_info.target.zone_info.gridX,
						      massInfo.mass_info.target.zone_info.gridY),
					kingdom = DataMgr.CKingID,
					name = I18N.T(ConfigMgr.Instance.getValue(massInfo.mass_info.target.zone_info.zone_id,
						                "name", "map_zone_node")),
					leagueFlag = string.Empty
				};
            	break;
            // An unknown point type is reported as an exception and beMassRoleInfo stays null, so
            // readers of the target must allow for null.
            default:
                GalveniaSDK.ReportException("error","massType is error " + massInfo.mass_info.target.Ptype,"CreateMassMessage");
                break;
        }

        battleMassMessage.massMarch = new List<marchinfo>();
        marchinfo tempMarch = null;
        // Every march is added in server order, and tempMarch remembers the last one whose owner
        // is the leader.
        for (int i = 0; i < massInfo.march_info.Count; i++)
        {
            marchinfo march = new marchinfo(massInfo.march_info[i]);
            if (march.UserID == battleMassMessage.massRoleInfo.userId)
            {
                tempMarch = march;
            }
            battleMassMessage.massMarch.Add(march);
        }

        // Moves the leader's march to the front. Example: marches owned by B, A (leader), C become
        // [B, C] after Remove and [A, B, C] after Insert, which callers rely on when they treat
        // the first entry as the leader's march.
        if (battleMassMessage.massMarch.Contains(tempMarch))
        {
            battleMassMessage.massMarch.Remove(tempMarch);
        }

        battleMassMessage.massMarch.Insert(0, tempMarch);
        return battleMassMessage;
    }
}

/// <summary>
/// Parsed snapshot of one mass. Each reply builds a new instance rather than updating an existing
/// one, so cached and selected references may hold stale data after a later reply.
/// </summary>
public class BattleMassMessage
{
    public int massId;
    public MassMarchType massState;
    public int totalTimer;
    public int leftTimer;
    /// <summary>
    /// armsAllow minus currentArms is the room left that the join check compares against.
    /// </summary>
    public int armsAllow;
    public int currentArms;
    public int totalMarch;
    public int currentMarch;
    public MassRoleInfo massRoleInfo;
    public MassRoleInfo beMassRoleInfo;
    /// <summary>
    /// Member marches with the leader's march at index 0.
    /// </summary>
    public List<marchinfo> massMarch;
}
