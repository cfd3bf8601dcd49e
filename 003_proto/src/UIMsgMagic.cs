/*
 * Sends the client's magic tower and magic card protobuf requests to the game server, and turns
 * the replies and server pushes into cached state in DataMgr, UI pages and EventMgr events. Each
 * request method fills a c2s message, serializes it with Serialize.GetProtocolBuffer and hands it
 * to NetMgr. Most requests pass a private callback that deserializes the matching s2c message; a
 * few handlers are public. Per-castle card data lives in DataMgr.Instance.Dic_City_MagicInfo. Its
 * Dic_UnLock_cards map and m_Card_sortLsit order are rebuilt by the tower-info reply, then patched
 * by unlock, upgrade, prepare, delete and finish-prepare messages. Several fields carry context
 * from a request to its reply (need_popUp, m_page_id, m_id, need_Do_Something, magic_kp_info), so
 * a second request sent before the first reply overwrites the context that reply reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;
using System;

/// <summary>
/// Card states written here follow one pattern: 1 for cards known from the release list, newly
/// unlocked or taken out of the ready set; 2 for cards queued for preparation; 3 for cards the
/// server reports ready.
/// </summary>
public class UIMsgMagic
{
    /// <summary>
    /// Order number sent with each box purchase. It starts at 10000 and goes up by one after every
    /// Buy_Box_use_Request, so the first call sends 10000, the second 10001, and so on for the life
    /// of this object.
    /// </summary>
    private uint m_order_number = 10000;
    /// <summary>
    /// Item id of the box that Convert_Box_Data moves to the front of the grouped box list; its
    /// presence sets IsHaveGuideBox.
    /// </summary>
    private const uint m_Guid_Box_ID = 54101;
    public bool have_Card_Draged = false;
    /// <summary>
    /// Page to open once tower info is available. Send_Card_stars_Time_Request sets it, and it is
    /// reset to 0 after the page is opened; 0 means nothing is pending.
    /// </summary>
    public int m_page_id = 0;
    /// <summary>
    /// Card id of the latest delete-from-ready request. The response handler uses this field, not
    /// the reply, to know which card to update.
    /// </summary>
    private int m_id;
    /// <summary>
    /// Set by each Self_magic_tower_info_request call; it decides whether
    /// Self_magic_tower_info_Response closes the UI_Popup that the request opened.
    /// </summary>
    private bool need_popUp;
    /// <summary>
    /// When true, Get_Magic_Box_Info_Response shows the box data in UI_MagicCards_Treasure; when
    /// false it only updates the cache.
    /// </summary>
    public bool need_Do_Something = false;
    /// <summary>
    /// Set by Convert_Box_Data: true only when the converted list held the guide box item id.
    /// </summary>
    public bool IsHaveGuideBox = false;
    public int magic_targert_castleID;

    /// <summary>
    /// Gate for Get_Card_Help_Info_Response: while false, help-card counts from the server are
    /// dropped and not cached.
    /// </summary>
    public bool IsShowHelpCard
    {
        get;
        set;
    }

    /// <summary>
    /// Requests the tower info for one castle. With _needPop it first opens UI_Popup, and the reply
    /// handler closes it.
    /// </summary>
    public void Self_magic_tower_info_request(int _CastId, bool _needPop = false)
    {
        need_popUp = _needPop;
        if (need_popUp)
        {
            Log.DTag("net", "开启转圈"); 
            UIMgr.Instance.Open(EUIPage.UI_Popup);
        }
        byte[] bytes = null;
        c2s_self_magic_tower_info_request cbt = new c2s_self_magic_tower_info_request();
        cbt.castle_id = (uint)_CastId;
        bytes = Serialize.GetProtocolBuffer<c2s_self_magic_tower_info_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.SELF_MAGIC_TOWER_INFO_REQUEST, bytes);
    }
    /// <summary>
    /// Same request as Self_magic_tower_info_request, but it opens no popup and leaves need_popUp
    /// as an earlier call set it. The reply therefore closes UI_Popup only if that flag is still
    /// true.
    /// </summary>
    public void Self_magic_tower_info_requestEx(int castId)
    {
        byte[] bytes = null;
        c2s_self_magic_tower_info_request cbt = new c2s_self_magic_tower_info_request();
        cbt.castle_id = (uint)castId;
        bytes = Serialize.GetProtocolBuffer<c2s_self_magic_tower_info_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.SELF_MAGIC_TOWER_INFO_REQUEST, bytes);
    }
    /// <summary>
    /// Rebuilds the cached Magicinfo of the reply's castle from scratch and replaces any earlier
    /// entry, so cards missing from this reply drop out of Dic_UnLock_cards.
    /// </summary>
    public void Self_magic_tower_info_Response(byte[] msg) {
        if (need_popUp)
        {
            Log.DTag("net", "关闭转圈"); 
            UIMgr.Instance.Close(EUIPage.UI_Popup);
        }
        s2c_self_magic_tower_info_response cbt = Serialize.Gamelogic_Deserialize<s2c_self_magic_tower_info_response>(msg);
        Magicinfo magicinfo = new Magicinfo();
        magicinfo.castle_id = cbt.castle_id;
        magicinfo.magic_level = cbt.magic_level;
        magicinfo.prepare_left_time = cbt.prepare_left_time;
        magicinfo.prepare_total_time = cbt.prepare_total_time;
        // Records the game clock at the moment prepare_left_time was received.
        magicinfo.gameRunTime = Time.time;
        // Prepare-list cards are added first, in server order, and m_Card_sortLsit keeps that
        // order. Their state is 3 when is_ready is set and 2 otherwise.
        for (int i = 0; i < cbt.prepare_magic_list.Count; i++)
        {
            MagicCard cardinfo = new MagicCard();
            cardinfo.id = (int)cbt.prepare_magic_list[i].magic_id;
            cardinfo.level = cbt.prepare_magic_list[i].magic_level;
            magicinfo.m_Card_sortLsit.Add(cardinfo.id);
            if (cbt.prepare_magic_list[i].is_ready == true)
            {
                cardinfo.card_State = 3;
            }
            else
            {
                cardinfo.card_State = 2;
            }
            magicinfo.Dic_UnLock_cards.Add(cardinfo.id, cardinfo);
        }
        // The ready tip is raised when the own castle has any card in its prepare list, whether
        // ready or not.
        if (magicinfo.castle_id == DataMgr.CCastleGuid && cbt.prepare_magic_list.Count > 0)
        {
            DataMgr.Instance.TipsDataMgr.Set_magic_Ready(1);
        }
        // Every release-list card updates the global skill level table through the indexer, which
        // adds or overwrites. Only cards not already added from the prepare list get a state-1
        // entry, so prepare states win over the release state.
        for (int i = 0; i < cbt.release_magic_list.card_list.Count; i++)
        {
            int card_id = (int)cbt.release_magic_list.card_list[i].magic_id;
            DataMgr.Instance.Dic_MagicSkill_Info[card_id] = cbt.release_magic_list.card_list[i].magic_level;
            if (magicinfo.Dic_UnLock_cards.ContainsKey(card_id))
                continue;
            else
            {
                MagicCard cardinfo = new MagicCard();
                cardinfo.id = card_id;
                cardinfo.level = cbt.release_magic_list.card_list[i].magic_level;
                cardinfo.card_State = 1;
                magicinfo.Dic_UnLock_cards.Add(cardinfo.id, cardinfo);
            }
        }
        // Adds or replaces the castle entry; both branches end with the new object stored under
        // castle_id.
        if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(magicinfo.castle_id))
        {
            DataMgr.Instance.Dic_City_MagicInfo.Add(magicinfo.castle_id, magicinfo);
        }
        else
        {
            DataMgr.Instance.Dic_City_MagicInfo[magicinfo.castle_id] = magicinfo;
        }
        // Opens a page queued by Send_Card_stars_Time_ResPonse when tower info had to be fetched
        // first, then clears the queue.
        if (m_page_id != 0)
        {
            UIMgr.Instance.OpenWithBool((EUIPage)m_page_id, false);
            m_page_id = 0;
        }
        // Dispatched for every reply, whichever castle it concerns.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ENG_CLIENT_EVENTCODE.E_ON_MAGICINFO_UPDATE, cbt.castle_id));
    }

    //获取地图上领地的魔力科普值
    public void Get_castle_Magicinfo_Request(Vctor2 vec)
    {
        // Blocks input until Get_castle_Magicinfo_Response calls CloseReqBlock.
        UIMgr.Instance.OpenReqBlock();
        byte[] bytes = null;
        c2s_castle_magic_detail_info_request cbt = new c2s_castle_magic_detail_info_request();
        // The castle id comes from DataMgr.Instance.LandBuildingInfo looked up by the tile, so vec
        // must be a tile present in that map.
        cbt.castle_id = (uint)DataMgr.Instance.LandBuildingInfo[vec].CastleId;
        cbt.targert_x = vec.x;
        cbt.targert_y = vec.y;
        bytes = Serialize.GetProtocolBuffer<c2s_castle_magic_detail_info_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.CASTLE_MAGIC_DETAIL_INFO_REQUEST, bytes, Get_castle_Magicinfo_Response);
    }
    private Castle_Magic_info magic_kp_info;
    /// <summary>
    /// Builds a fresh Castle_Magic_info from the reply and keeps it in magic_kp_info. Magic_Tips
    /// uses it to open UI_MagicPlay after the player answers the dialog.
    /// </summary>
    void Get_castle_Magicinfo_Response(byte[] msg) 
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_castle_magic_detail_info_response cbt = Serialize.Gamelogic_Deserialize<s2c_castle_magic_detail_info_response>(msg);
        magic_kp_info = new Castle_Magic_info();
        magic_kp_info.Castle_id = (int)cbt.castle_id;
        magic_kp_info.user_name = cbt.user_name;
        magic_kp_info.league_id = (int)cbt.league_id;
        // league_name stays unset when league_id is 0.
        if (magic_kp_info.league_id != 0)
        {
            magic_kp_info.league_name = cbt.league_name;
        }
        magic_kp_info.magic_strength = cbt.magic_strength;
        magic_kp_info.bufflist = new List<Buffinfo>();
        // mKeepinfolist is created if null and cleared either way, so it only ever holds the
        // entries of this reply.
        if (magic_kp_info.mKeepinfolist == null)
        {
            magic_kp_info.mKeepinfolist = new List<MagicKeepinfo>();
        }
        magic_kp_info.mKeepinfolist.Clear();
        magic_kp_info.Res_magic = cbt.cur_mana;
        for (int i = 0; i < cbt.buff_list.Count; i++)
        {
            Buffinfo pBuffinfo = new Buffinfo();
            pBuffinfo.Parse(cbt.buff_list[i]);
            magic_kp_info.bufflist.Add(pBuffinfo);
        }
        for (int i = 0; i < cbt.magic_keep_list.Count; i++)
        {
            MagicKeepinfo pMagicKeepinfo = new MagicKeepinfo();
            pMagicKeepinfo.Buff_id = (int)cbt.magic_keep_list[i].buff_id;
            pMagicKeepinfo.magic_from_x = cbt.magic_keep_list[i].magic_from_x;
            pMagicKeepinfo.magic_from_y = cbt.magic_keep_list[i].magic_from_y;
            pMagicKeepinfo.magic_targert_x = cbt.magic_keep_list[i].magic_targert_x;
            pMagicKeepinfo.magic_targert_y = cbt.magic_keep_list[i].magic_targert_y;
            magic_kp_info.mKeepinfolist.Add(pMagicKeepinfo);
        }
        // Relies on Castle_Magic_info creating skill_list itself, since this code adds to it
        // without creating it.
        for (int i = 0; i < cbt.skill_list.card_list.Count; i++)
        {
            magic_kp_info.skill_list.Add((int)cbt.skill_list.card_list[i].magic_id, cbt.skill_list.card_list[i].magic_level);
        }

        // When CanPlayMagic returns true, UI_MagicPlay opens at once. When it returns false, the
        // same three steps run later from Magic_Tips if the player confirms.
        if (CanPlayMagic(magic_kp_info.mKeepinfolist))
        {
            KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
            UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicPlay, magic_kp_info);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_SHOW_WORLD_BEGIN_BUILD_EFFECT, false));
        }
        // Fetches the own castle's tower info, with a popup, when it is not cached yet. The
        // unlock, upgrade, prepare and delete handlers index that entry directly.
        if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, true);
        }
    }
    /// <summary>
    /// Returns false and shows a confirmation dialog as soon as one keep entry starts at the own
    /// castle's position. With no such entry, including an empty list, it returns true.
    /// </summary>
    bool CanPlayMagic(List<MagicKeepinfo> mKeepinfolist)
    {
        // Any keep entry at all stops the running guide, before positions are checked.
        if (mKeepinfolist.Count > 0)
        {
            GuideMgr.Instance.StopGuilde(false);
        }
        for (int i = 0; i < mKeepinfolist.Count; i++)
        {
            // Reads the list through magic_kp_info rather than the parameter. The only caller
            // passes magic_kp_info.mKeepinfolist, so both are the same list.
            MagicKeepinfo mKp = magic_kp_info.mKeepinfolist[i];
            Vctor2 vct = new Vctor2(mKp.magic_from_x, mKp.magic_from_y);
            if (vct == DataMgr.CurCastleInfo.Pos)
            {
                // Magic_Tips receives the button result; only ret == 1 goes on to the casting
                // view.
                UIMgr.Instance.PopupDialog(Magic_Tips, I18N.T("alliance_administration_11_1"),
                    I18N.T("research_17"), I18N.T("research_16"),I18N.T("magic_prompt_14"));

                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Dialog callback for CanPlayMagic. When ret is 1 it repeats the casting-view steps of
    /// Get_castle_Magicinfo_Response with the stored magic_kp_info; for any other value it does
    /// nothing.
    /// </summary>
    private void Magic_Tips(int ret)
    {
        if(ret == 1)
        {
            KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
            UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicPlay, magic_kp_info);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_SHOW_WORLD_BEGIN_BUILD_EFFECT, false));
        }
    }

    /// <summary>
    /// Unlock request for one skill of the own castle; the reply goes to
    /// Magic_Skill_Unlock_Response.
    /// </summary>
    public void SendMagic_Skill_UnlockRequest(int skillid) {
        c2s_magic_skill_unlock_request cbt = new c2s_magic_skill_unlock_request();
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        cbt.skill_id = (uint)skillid;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_magic_skill_unlock_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.MAGIC_SKILL_UNLOCK_REQUEST, bytes, Magic_Skill_Unlock_Response);
    }
    /// <summary>
    /// On success the card gets level 1 in the global table and state 1 in the own castle's card
    /// map, where it is created if missing. This reads Dic_City_MagicInfo[DataMgr.CCastleGuid]
    /// directly, so the own castle's info must already be cached.
    /// </summary>
    private void Magic_Skill_Unlock_Response(byte[] msg) {
        s2c_magic_skill_unlock_response cbt = Serialize.Gamelogic_Deserialize<s2c_magic_skill_unlock_response>(msg);
        if (cbt.error_code == 0)
        {
            int card_id = cbt.skill_id;
            DataMgr.Instance.Dic_MagicSkill_Info[card_id] = 1;
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(card_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[card_id].card_State = 1;
            }
            else
            {
                MagicCard cardinfo = new MagicCard();
                cardinfo.id = card_id;
                cardinfo.level = 1;
                cardinfo.card_State = 1;
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Add(cardinfo.id, cardinfo);
            }
            UpdateSkillInfo(card_id, 1);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }
    public void SendMagic_Skill_UpgradeRequest(int skillid)
    {
        c2s_magic_skill_upgrade_request cbt = new c2s_magic_skill_upgrade_request();
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        cbt.skill_id = (uint)skillid;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_magic_skill_upgrade_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.MAGIC_SKILL_UPGRADE_REQUEST, bytes, Magic_Skill_Upgrade_Response);
    }
    /// <summary>
    /// Sets the new level in the global table, and in the cached card if one exists. A missing card
    /// only logs a warning, yet UpdateSkillInfo still runs for it.
    /// </summary>
    private void Magic_Skill_Upgrade_Response(byte[] msg) {
        s2c_magic_skill_upgrade_response cbt = Serialize.Gamelogic_Deserialize<s2c_magic_skill_upgrade_response>(msg);
        if (cbt.error_code == 0)
        {
            int card_id = cbt.skill_id;
            DataMgr.Instance.Dic_MagicSkill_Info[card_id] = cbt.skill_level;
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(card_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[card_id].level = cbt.skill_level;
            }
            else
            {
                Log.W("需要升级的卡牌{0}没有解锁", card_id);
            }
            UpdateSkillInfo(card_id, cbt.skill_level);
        }
        else {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }

    /// <summary>
    /// 更新卡牌属性
    /// </summary>
    /// <param name="id">卡牌ID</param>
    /// <param name="level">卡牌等级</param>
    void UpdateSkillInfo(int id, int level)
    {
        MagicCard cardinfo = new MagicCard();
        cardinfo.id = id;
        cardinfo.level = level;
        cardinfo.card_State = 1;

        // The config key is id * 1000 plus level minus 1. For id 10001 at level 3 this gives
        // 10001000 + 2 = 10001002, and level 1 gives 10001000. Ids of 2147484 and up overflow int
        // in this product.
        int key = cardinfo.id * 1000 + (cardinfo.level - 1);
        // int.Parse throws if the config value is not an integer string, which aborts the rest of
        // the update.
        int magic_exp = int.Parse(ConfigMgr.Instance.getValue(key, "item", "magic_exp"));

        ItemMgr.Instance.ChangeCountByItemID_CardItem(cardinfo.id, magic_exp);
        FGetTableValue.Add_Table_info(cardinfo);
        EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ENG_CLIENT_EVENTCODE.E_On_CardLvUp_Finish, cardinfo));
    }

    /// <summary>
    /// Sends the given skill ids, in list order, as the cards to prepare in the own castle.
    /// </summary>
    public void SendMagic_Skill_prepareRequest(List<int> skillid) {
        byte[] bytes = null;
        c2s_magic_tower_skill_prepare_request cbt = new c2s_magic_tower_skill_prepare_request();
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        for (int i = 0; i < skillid.Count; i++)
        {
            cbt.skill_list.Add((uint)skillid[i]);
        }
        bytes = Serialize.GetProtocolBuffer<c2s_magic_tower_skill_prepare_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.MAGIC_TOWER_SKILL_PREPARE_REQUSET, bytes, Magic_Skill_prepare_Response);
    }
    /// <summary>
    /// On success for the own castle, prepare times are set from left_time and the order list is
    /// replaced by the server's skill_list. Each listed card at state 1 or lower moves to 2 and
    /// raises a wait-event. Cards already at 2 or 3 keep their state and raise none.
    /// </summary>
    private void Magic_Skill_prepare_Response(byte[] msg) {
        s2c_magic_tower_skill_prepare_response cbt = Serialize.Gamelogic_Deserialize<s2c_magic_tower_skill_prepare_response>(msg);
        if (cbt.error_code == 0)
        {
            if (cbt.castle_id == DataMgr.CCastleGuid)
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time = cbt.left_time;
                // Total time is set to the same left_time, so a fresh preparation starts with left
                // time equal to total time.
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_total_time = cbt.left_time;
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime = Time.time;
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Clear();
                for (int i = 0; i < cbt.skill_list.Count; i++)
                {
                    int card_id = (int)cbt.skill_list[i];
                    DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Add(card_id);
                    if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(card_id))
                    {
                        if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[card_id].card_State <= 1)
                        {
                            DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[card_id].card_State = 2;
                            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)MsgNode.MAGIC_TOWER_SKILL_PREPARE_RESPONSE, (int)cbt.skill_list[i]);
                        }
                    }
                    else
                    {
                        Log.W("需要进入战斗状态的卡牌{0}没有解锁", cbt.skill_list[i]);
                    }

                }
                // The uint ids are converted to int for listeners. The event fires even if some
                // ids were missing from the card map.
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<int>>(ENG_CLIENT_EVENTCODE.E_ON_SKILL_PREPARE, cbt.skill_list.ConvertAll<int>(delegate(uint item) { return (int)item; })));
            }
            else
            {
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", cbt.castle_id, DataMgr.CCastleGuid);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }

    /// <summary>
    /// Asks to raise the own castle's magic level. The reply only dispatches the new level and does
    /// not touch the cached Magicinfo.
    /// </summary>
    public void Send_Magic_Level_Up_Request()
    {
        byte[] bytes = null;
        c2s_magic_level_upgarde_request cbt = new c2s_magic_level_upgarde_request();
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        bytes = Serialize.GetProtocolBuffer<c2s_magic_level_upgarde_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.MAGIC_LEVEL_UP_REQUEST, bytes, Send_Magic_Level_Up_Response);
    }
    private void Send_Magic_Level_Up_Response(byte[] msg) 
    {
        s2c_magic_level_upgarde_response cbt = Serialize.Gamelogic_Deserialize<s2c_magic_level_upgarde_response>(msg);
        if (cbt.error_code == 0)
        {
            if (cbt.castle_id == DataMgr.CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ENG_CLIENT_EVENTCODE.E_On_Magic_Level_Up, cbt.magic_level));
            }
            else
            {
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", cbt.castle_id, DataMgr.CCastleGuid);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }

    }

    /// <summary>
    /// Casts skill id from the own castle at the target castle and tile, and blocks input until the
    /// reply.
    /// </summary>
    public void Skill_release_Request(int id, int _castle_id, int x, int y)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] bytes = null;
        c2s_magic_tower_skill_release_request cbt = new c2s_magic_tower_skill_release_request();
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        cbt.skill_id = (uint)id;
        cbt.targert_castle_id = (uint)_castle_id;
        cbt.targert_x = x;
        cbt.targert_y = y;
        // The target tile is also sent in param as a JSON object with keys x and y, built by
        // LitJson from a Hashtable. For x = 12 and y = 34 it holds those two numbers under x and
        // y.
        System.Collections.Hashtable tempParam = new Hashtable();
        tempParam.Add("x", x);
        tempParam.Add("y", y);
        string time = LitJson.JsonMapper.ToJson(tempParam);
        cbt.param = time;
        bytes = Serialize.GetProtocolBuffer<c2s_magic_tower_skill_release_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.MAGIC_TOWER_SKILL_RELEASE_REQUEST, bytes, Skill_release_Response);
    }
    private void Skill_release_Response(byte[] msg)
    {
        // Unblocks input first, so every reply, errors included, releases the block.
        UIMgr.Instance.CloseReqBlock();
        s2c_magic_tower_skill_release_response cbt = Serialize.Gamelogic_Deserialize<s2c_magic_tower_skill_release_response>(msg);
        if (cbt.error_code == 0)
        {
            if (cbt.castle_id == DataMgr.CCastleGuid)
            {
                // The buff sent to listeners uses left_time as both remaining and total time, with
                // the own castle as its source.
                Buffinfo buffinfo = new Buffinfo();
                buffinfo.buff_id = cbt.skill_id;
                buffinfo.buff_from_id = DataMgr.CCastleGuid;
                buffinfo.left_time = cbt.left_time;
                buffinfo.total_time = cbt.left_time;
                // Skill ids 10029 and 10059 fire E_ON_MagicRefresh_Click instead of the release
                // event; every other id fires E_ON_SKILL_RELEASE.
                if (cbt.skill_id != 10029 && cbt.skill_id != 10059)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<Buffinfo>(ENG_CLIENT_EVENTCODE.E_ON_SKILL_RELEASE, buffinfo));
                }
                else
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_ON_MagicRefresh_Click, true));
                }
            }
            else
            {
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", cbt.castle_id, DataMgr.CCastleGuid);
            }
            // Raised for every success, also when the castle id did not match.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp,
                (int)MsgNode.MAGIC_TOWER_SKILL_RELEASE_RESPONSE, cbt.skill_id);
        }
        else
        {
            // Errors are shown as a notify line whose key is built from the code, e.g. code 7
            // gives key error_7, instead of the error dialog the other handlers use.
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_MAGIC_RELEASE_ERROR, true));
            UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", cbt.error_code)), false);
        }
    }

    /// <summary>
    /// Stores pageId for later opening and asks for the card star time.
    /// </summary>
    public void Send_Card_stars_Time_Request(int pageId)
    {
        m_page_id = pageId;
        byte[] bytes = null;
        c2s_get_card_stars_time_request cbt = new c2s_get_card_stars_time_request();
        bytes = Serialize.GetProtocolBuffer<c2s_get_card_stars_time_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.CARD_STARS_REQUEST, bytes, Send_Card_stars_Time_ResPonse);
    }
    /// <summary>
    /// On success it saves the help time and the clock it arrived at. It then opens the queued page
    /// directly if the own castle's tower info is cached. Otherwise it requests that info with a
    /// popup, and Self_magic_tower_info_Response opens the page once it arrives. On error nothing
    /// is shown and m_page_id stays set.
    /// </summary>
    private void Send_Card_stars_Time_ResPonse(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_card_stars_time_response cbt = Serialize.Gamelogic_Deserialize<s2c_get_card_stars_time_response>(msg);
        if (cbt.error_code == 0)
        {
            DataMgr.Instance.Magic_help_time = cbt.time;
            DataMgr.Instance.Magic_GameRunTime = Time.time;
            if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
            {
                UIMgr.Instance.OpenWithBool((EUIPage)m_page_id, false);
                m_page_id = 0;
            }
            else
            {
                Self_magic_tower_info_request(DataMgr.CCastleGuid, true);
            }
        }
    }
    /// <summary>
    /// Asks the alliance for help with card id, sending the own city, user and league ids with
    /// pos_index 0 and operate_type 20.
    /// </summary>
    public void Send_Card_Help_Request(int id)
    {
        c2s_league_help_apply_request cbt = new c2s_league_help_apply_request();
        cbt.city_id = (uint)DataMgr.CCastleGuid;
        cbt.user_id = (uint)DataMgr.Instance.UserData.UserId;
        cbt.league_id = (uint)DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID;
        cbt.pos_index = 0;
        cbt.config_id = id;
        cbt.operate_type = 20;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_league_help_apply_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.LEATUE_HELP_APPLY_REQUEST, bytes, Send_Card_Help_Response);
    }
    private void Send_Card_Help_Response(byte[] msg) 
    {
        s2c_league_help_apply_response cbt = Serialize.Gamelogic_Deserialize<s2c_league_help_apply_response>(msg);
        if (cbt.error_code == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_SEND_CARDHELP_OK, true));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }
    /// <summary>
    /// Takes one card out of the ready set; _id is kept in m_id for the reply.
    /// </summary>
    public void Send_Delete_Card_From_Ready_Request(int _id)
    {
        m_id = _id;
        byte[] bytes = null;
        c2s_delete_card_from_ready_request cbt = new c2s_delete_card_from_ready_request();
        cbt.card_id = (uint)_id;
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        bytes = Serialize.GetProtocolBuffer<c2s_delete_card_from_ready_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.DELETE_CARD_FORM_READY_REQUEST, bytes, Send_Delete_Card_From_Ready_Response);
    }
    /// <summary>
    /// On success the card goes back to state 1 if known and is removed from the order list if
    /// present. The removal page closes before the ready-count refresh event fires.
    /// </summary>
    private void Send_Delete_Card_From_Ready_Response(byte[] msg) 
    {
        s2c_delete_card_from_ready_response cbt = Serialize.Gamelogic_Deserialize<s2c_delete_card_from_ready_response>(msg);
        if (cbt.error_code == 0)
        {
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(m_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[m_id].card_State = 1;
            }
            else
            {
                Log.W("需要改变状态的卡牌{0}没有解锁", m_id);
            }
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Contains(m_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Remove(m_id);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ENG_CLIENT_EVENTCODE.E_DELETE_SELECTED_CARD_PREPARE, m_id));
            UIMgr.Instance.Close(EUIPage.UI_MagicRemove);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_ReFresh_ReadyCard_Num, true));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }

    /// <summary>
    /// Skips the request when SelfLeagueID is 0.
    /// </summary>
    public void Get_Card_Help_Info_Request()
    {
        if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
        {
            return;
        }
        byte[] bytes = null;
        c2s_get_card_help_info_request cbt = new c2s_get_card_help_info_request();
        bytes = Serialize.GetProtocolBuffer<c2s_get_card_help_info_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.GET_CARD_HELP_INFO_REQUEST, bytes, Get_Card_Help_Info_Response);
    }
    /// <summary>
    /// Registered as the callback of the request above and also public. It ignores replies with
    /// count 0, and every reply while IsShowHelpCard is false.
    /// </summary>
    public void Get_Card_Help_Info_Response(byte[] msg)
    {
        s2c_get_card_help_info_response cbt = Serialize.Gamelogic_Deserialize<s2c_get_card_help_info_response>(msg);
        if (cbt.count == 0)
        {
            return;
        }
        if (!IsShowHelpCard)
        {
            return;
        }
        // An existing cached entry only gets its count updated and keeps its earlier card id; a
        // new entry takes both values from the reply.
        if (DataMgr.Instance.Receive_Help_Card_Info != null)
        {
            DataMgr.Instance.Receive_Help_Card_Info.Res_count = cbt.count;
        }
        else
        {
            DataMgr.Instance.Receive_Help_Card_Info = new Resinfo((int)cbt.card_id, cbt.count);
        }
        // UI_MagicHelpCount opens only when at least one of these four pages is open.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null ||
            UIMgr.Instance.GetPage(EUIPage.UI_MagicExp) != null || 
            UIMgr.Instance.GetPage(EUIPage.UI_AllianceHelp) != null ||
            UIMgr.Instance.GetPage(EUIPage.UI_MagicProperty) != null
            )
        {
            UIMgr.Instance.Open(EUIPage.UI_MagicHelpCount);
        }

    }

    /// <summary>
    /// Checks one card with the own castle as both source and target. The reply opens
    /// UI_TouchPanel_Moved with 2 when state is 0, and with 3 otherwise.
    /// </summary>
    public void If_Card_Can_Used_Request(int _id)
    {
        byte[] bytes = null;
        c2s_if_card_can_used_request cbt = new c2s_if_card_can_used_request();
        cbt.card_id = (uint)_id;
        cbt.castle_id = (uint)DataMgr.CCastleGuid;
        cbt.tar_castle_id = (uint)DataMgr.CCastleGuid;
        bytes = Serialize.GetProtocolBuffer<c2s_if_card_can_used_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.CHECK_CARD_USED_REQUEST, bytes, If_Card_Can_Used_Response);
    }
    private void If_Card_Can_Used_Response(byte[] msg) 
    {
        s2c_if_card_can_used_response cbt = Serialize.Gamelogic_Deserialize<s2c_if_card_can_used_response>(msg);
        if (cbt.error_code == 0)
        {
            if (cbt.state == 0)//可释放
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 2);
            }
            else//不可释放
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 3);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }

    /// <summary>
    /// Checks two cards in one request, both with the own castle as source and target, in the order
    /// _id then _id1.
    /// </summary>
    public void If_Cards_Can_Used_Request(int _id, int _id1)
    {
        byte[] bytes = null;
        c2s_Check_Card_Release_Request cbt = new c2s_Check_Card_Release_Request();
        CardReleaseInfo cri = new CardReleaseInfo();
        cri.card_id = (uint)_id;
        cri.castle_id = (uint)DataMgr.CCastleGuid;
        cri.tar_castle_id = (uint)DataMgr.CCastleGuid;
        CardReleaseInfo cri1 = new CardReleaseInfo();
        cri1.card_id = (uint)_id1;
        cri1.castle_id = (uint)DataMgr.CCastleGuid;
        cri1.tar_castle_id = (uint)DataMgr.CCastleGuid;
        cbt.card_list.Add(cri);
        cbt.card_list.Add(cri1);
        bytes = Serialize.GetProtocolBuffer<c2s_Check_Card_Release_Request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.CHECK_CARDS_USED_REQUEST, bytes, If_Cards_Can_Used_Response);
    }
    /// <summary>
    /// The card whose id is 10029 decides isRefresh and the other card decides isComet; the first
    /// entry's id tells which index is which. The reply must hold at least two entries. Example:
    /// entries [10029 with state 0, other with state 1] give isRefresh true and isComet false,
    /// which opens the touch panel with 2.
    /// </summary>
    private void If_Cards_Can_Used_Response(byte[] msg)
    {
        s2c_Check_Card_Release_Response cbt = Serialize.Gamelogic_Deserialize<s2c_Check_Card_Release_Response>(msg);
        bool isRefresh = false;
        bool isComet = false;
        if (cbt.card_list != null)
        {
            if (cbt.card_list[0].card_id == 10029)
            {
                if (cbt.card_list[0].state == 0)//可释放
                {
                    isRefresh = true;
                }
                if (cbt.card_list[1].state == 0)//可释放
                {
                    isComet = true;
                }
            }
            else
            {
                if (cbt.card_list[1].state == 0)//可释放
                {
                    isRefresh = true;
                }
                if (cbt.card_list[0].state == 0)//可释放
                {
                    isComet = true;
                }
            }
            // Mapping: only isRefresh opens with 2, only isComet with 6, both with 7, neither with
            // 3.
            if (isRefresh == true && isComet == false)
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 2);
            }
            else if (isRefresh == false && isComet == true)
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 6);
            }
            else if (isRefresh == true && isComet == true)
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 7);
            }
            else
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_TouchPanel_Moved, 3);
            }
        }
        else
        {
            Log.ETag("magic", "the result is null");
        }
    }

    /// <summary>
    /// _Type picks which part of the box data the server returns, 0 to 3 in the reply handler;
    /// _Need_Do is kept for that handler.
    /// </summary>
    public void Get_Magic_Box_Info_Request(int _Type, bool _Need_Do = true)
    {
        need_Do_Something = _Need_Do;
        byte[] bytes = null;
        c2s_Get_Magic_Box_Info_Request cbt = new c2s_Get_Magic_Box_Info_Request();
        cbt.type = _Type;
        bytes = Serialize.GetProtocolBuffer<c2s_Get_Magic_Box_Info_Request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.GET_MAGIC_BOZ_INFO_REQUEST, bytes);
    }
    /// <summary>
    /// Ignores types outside 0 to 3. The global MagicAllBoxInfo is created once and patched with
    /// only the parts this type carries. var is a fresh object holding just those parts with Type
    /// set, and var is what the UI receives.
    /// </summary>
    public void Get_Magic_Box_Info_Response(byte[] msg)
    {
        s2c_Get_Magic_Box_Info_Response cbt = Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Box_Info_Response>(msg);
        if (cbt.type < 0 || cbt.type > 3)
        {
            return;
        }
        if(DataMgr.Instance.MagicAllBoxInfo == null)
        {
            DataMgr.Instance.MagicAllBoxInfo = new MagicAllBoxInfo();
        }
        var var = new MagicAllBoxInfo();
        switch(cbt.type)
        {
            // Type 0 carries all three parts: free box, legend box and box list.
            case 0:
                var.Type = 0;
                if(cbt.info != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.FreeBox = var.FreeBox = new FreeMagicBox_Info((int)cbt.info.itemid, cbt.info.count, cbt.info.total_time, cbt.info.left_time);
                }
                if(cbt.legend != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.LegenBox = var.LegenBox = new LegenMagicBoxInfo((int)cbt.legend.itemid, cbt.legend.state, cbt.legend.total_time, cbt.legend.cur_time);
                }
                // The list is reset to empty before conversion, so a reply with no boxList leaves
                // an empty list rather than the earlier one.
                DataMgr.Instance.MagicAllBoxInfo.MagicBox = var.MagicBox = new List<MagicBoxData>();
                if(cbt.boxList != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.MagicBox = var.MagicBox = Convert_Box_Data(cbt.boxList);
                }
                break;
            case 1:
                var.Type = 1;
                if(cbt.info != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.FreeBox = var.FreeBox = new FreeMagicBox_Info((int)cbt.info.itemid, cbt.info.count, cbt.info.total_time, cbt.info.left_time);
                }
                break;
            case 2:
                var.Type = 2;
                if(cbt.legend != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.LegenBox = var.LegenBox = new LegenMagicBoxInfo((int)cbt.legend.itemid, cbt.legend.state, cbt.legend.total_time, cbt.legend.cur_time);
                }
                break;
            case 3:
                var.Type = 3;
                DataMgr.Instance.MagicAllBoxInfo.MagicBox = var.MagicBox = new List<MagicBoxData>();
                if(cbt.boxList != null)
                {
                    DataMgr.Instance.MagicAllBoxInfo.MagicBox = var.MagicBox = Convert_Box_Data(cbt.boxList);
                }
                break;
        }
        // Opens the treasure page with var when it is closed; otherwise sends var to the open page
        // by event.
        if (need_Do_Something)
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards_Treasure) == null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicCards_Treasure, var);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<MagicAllBoxInfo>(ENG_CLIENT_EVENTCODE.E_Get_Maginc_Treasure_Info, var));
            }
        }
        
    }
    /// <summary>
    /// Packs every box into groups of three item ids, with all copies of the guide box first; each
    /// of an entry's Item_count copies takes one slot. Example: 2 guide boxes then 4 of another
    /// item fill guide, guide, other and then other, other, other, giving two groups. A last,
    /// partly filled group is still added.
    /// </summary>
    private List<MagicBoxData> Convert_Box_Data(List<proto.new_message.MagicBoxInfo> _list)
    {
        IsHaveGuideBox = false;
        int record = 0;
        List<MagicBoxData> List_Array = new List<MagicBoxData>();
        MagicBoxData mArray = new MagicBoxData();

        for(int i = 0;i < _list.Count;i++)
        {
            // Only the first entry with the guide id is used, since the loop breaks after it.
            if(_list[i].Item_Id == m_Guid_Box_ID)
            {
                for(int t = 0;t < _list[i].Item_count;t++)
                {
                    // A full group of three is stored and a new one started before the next slot
                    // is written, so record stays within 0 to 2 at every write.
                    if(record >= 3)
                    {
                        List_Array.Add(mArray);
                        mArray = new MagicBoxData();
                        record = 0;
                    }
                    mArray._id[record] = _list[i].Item_Id;
                    record++;
                }
                IsHaveGuideBox = true;
                break;
            }
        }
        // Other items follow in list order and continue the group the guide boxes left open.
        for(int i = 0;i < _list.Count;i++)
        {
            if(_list[i].Item_Id != m_Guid_Box_ID)
            {
                for(int t = 0;t < _list[i].Item_count;t++)
                {
                    if(record >= 3)
                    {
                        List_Array.Add(mArray);
                        mArray = new MagicBoxData();
                        record = 0;
                    }
                    mArray._id[record] = _list[i].Item_Id;
                    record++;
                }
            }
        }
        if(record > 0)
        {
            List_Array.Add(mArray);
            mArray = new MagicBoxData();
            record = 0;
        }
        return List_Array;
    }
    /// <summary>
    /// type and id are sent as given; id defaults to 0.
    /// </summary>
    public void Open_Magic_Box_Request(int type, int id=0)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_Open_Magic_Box_Request cbt = new c2s_Open_Magic_Box_Request();
        cbt.type = type;
        cbt.box_Id = (uint)id;
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_Open_Magic_Box_Request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.OPEN_MAGIC_BOX_REQUEST, bytes, Open_Magic_Box_Response);
    }
    /// <summary>
    /// On success it raises the wait-event with type and box id, then shows UI_MagicBox with the
    /// opened box's items.
    /// </summary>
    private void Open_Magic_Box_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_Open_Magic_Box_Response cbt = Serialize.Gamelogic_Deserialize<s2c_Open_Magic_Box_Response>(msg);
        if (cbt.error_code == 0)
        {
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)MsgNode.OPEN_MAGIC_BOX_RESPONSE, cbt.type, (int)cbt.box_Id);
            MagicBoxinfo EnterBox = new MagicBoxinfo((int)cbt.box_Id, cbt.item);
            Log.W("开启法术宝箱{0}", EnterBox.box);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicBox, EnterBox);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }
    /// <summary>
    /// 购买法术宝箱
    /// </summary>
    /// <param name="itemId">道具ID</param>
    public void Buy_Box_use_Request(int itemId)
    {
        // Buys and uses one box of itemId with costs_type 1, usenum 1, an empty JSON object as
        // param and the current order number. The order number goes up right after sending.
        UIMgr.Instance.OpenReqBlock();
        c2s_buyitem_use_request cbt = new c2s_buyitem_use_request();
        cbt.order_number = m_order_number;
        cbt.costs_type = (uint)1;
        cbt.item_id = (uint)itemId;
        cbt.usenum = 1;
        cbt.param = "{}";
        byte[] bytes = Serialize.GetProtocolBuffer<c2s_buyitem_use_request>(cbt);
        NetMgr.Instance.SendMessageToGameSvr((int)MsgNode.SHOP_BUYITEM_USE_REQUEST, bytes, Buy_Box_use_Response);
        m_order_number++;
    }
    /// <summary>
    /// On success shows a notify and opens UI_MagicBox built from the bought item id and the
    /// reply's param.
    /// </summary>
    private void Buy_Box_use_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_buyitem_use_response cbt = Serialize.Gamelogic_Deserialize<s2c_buyitem_use_response>(msg);
        if (cbt.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_25"), false);
            MagicBoxinfo EnterBox = new MagicBoxinfo((int)cbt.item_id, cbt.param);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_MagicBox, EnterBox);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, cbt.error_code);
        }
    }

    /// <summary>
    /// Pushed when preparation ends. For a cached castle, each listed card becomes state 3. A card
    /// not yet known is added at level 1, appended to the order list if absent and given level 1 in
    /// the global table if absent. prepare_left_time is then set to 0. A castle with no cached
    /// entry is not touched.
    /// </summary>
    public void Castle_magic_finish_prepare_notify(byte[] msg)
    {
        s2c_castle_magic_finish_prepare_notify cbt = Serialize.Gamelogic_Deserialize<s2c_castle_magic_finish_prepare_notify>(msg);
        int castle_id = (int)cbt.castle_id; ;
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(castle_id))
        {
            for (int i = 0; i < cbt.skill_list.Count; i++)
            {
                int card_id = (int)cbt.skill_list[i];
                if (DataMgr.Instance.Dic_City_MagicInfo[castle_id].Dic_UnLock_cards.ContainsKey(card_id))
                {
                    DataMgr.Instance.Dic_City_MagicInfo[castle_id].Dic_UnLock_cards[card_id].card_State = 3;
                }
                else
                {
                    MagicCard cardinfo = new MagicCard();
                    cardinfo.id = card_id;
                    cardinfo.level = 1;
                    cardinfo.card_State = 3;
                    DataMgr.Instance.Dic_City_MagicInfo[castle_id].Dic_UnLock_cards.Add(card_id, cardinfo);
                    if(!DataMgr.Instance.Dic_City_MagicInfo[castle_id].m_Card_sortLsit.Contains(card_id))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[castle_id].m_Card_sortLsit.Add(card_id);
                    }
                    if (!DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(card_id))
                        DataMgr.Instance.Dic_MagicSkill_Info.Add(card_id, 1);
                }
            }
            DataMgr.Instance.Dic_City_MagicInfo[castle_id].prepare_left_time = 0;
        }
        // The completion event goes only to an open UI_MagicCards page, and only for the own
        // castle.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null&&(long)cbt.castle_id==DataMgr.CCastleGuid)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<int>>(ENG_CLIENT_EVENTCODE.E_Magic_cards_prepare_complete,
                cbt.skill_list.ConvertAll<int>(delegate(uint item) { return (int)item; })));
        }
        // These last three steps run for every notify, whatever its castle id.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ENG_CLIENT_EVENTCODE.E_ReFresh_ReadyCard_Num, true));
        UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_13"), false);
        DataMgr.Instance.TipsDataMgr.Set_magic_Ready(1);
    }
    /// <summary>
    /// Pushed when a buff changes on a castle. The scene call that shows or removes the buff marker
    /// runs for every notify type. Effects play only for type 0, and the buff cache is updated only
    /// when castle_id is the own castle.
    /// </summary>
    public void Castle_magic_event_notify(byte[] msg)
    {
        s2c_castle_magic_event_notify cbt = Serialize.Gamelogic_Deserialize<s2c_castle_magic_event_notify>(msg);
        Buffinfo buffinfo = new Buffinfo();
        buffinfo.Parse(cbt.buff_info);
        int _Notify_Type = cbt.notify_type;
        int _buffId = cbt.buff_info.buff_id;
        KindomSceneMgr.Instance.Show_Show_Delete_Castle_buff_byid(cbt.targert_x,
            cbt.targert_y, _Notify_Type, _buffId);
        // For type 0, buff id 10022 also gets an effect drawn from the buff's source tile to the
        // target tile. The last argument of ShowMagicEffect is true when the buff came from the
        // own castle.
        if (_Notify_Type == 0)
        {
            //科普特效 单独处理
            if (cbt.buff_info.buff_id == 10022)
            {
                KindomSceneMgr.Instance.Show_Spe_Effect(new Vctor2(cbt.buff_info.buff_from_x, cbt.buff_info.buff_from_y),
            new Vctor2(cbt.targert_x, cbt.targert_y), cbt.buff_info.buff_id);
            }
            //显示显示别人对你使用技能的特效  显示你对别人释放的特效
            if (buffinfo.buff_from_id == DataMgr.CCastleGuid)
            {
                KindomSceneMgr.Instance.ShowMagicEffect(new Vctor2(cbt.targert_x, cbt.targert_y), _buffId, true);
            }
            else
            {
                KindomSceneMgr.Instance.ShowMagicEffect(new Vctor2(cbt.targert_x, cbt.targert_y), _buffId, false);
            }
        }
        if (cbt.castle_id == DataMgr.CCastleGuid)
        {
            // Keyed by buff_id, so a newer buff with the same id replaces the earlier one.
            DataMgr.Instance.Cur_PlayerCastle_Buffinfo[buffinfo.buff_id] = buffinfo;
            EventMgr.Instance.DispatchEvent(new CoreEvent<Buffinfo>(ENG_CLIENT_EVENTCODE.E_ON_SKILLINFO_UPDATE, buffinfo));
        }
        

    }

}
