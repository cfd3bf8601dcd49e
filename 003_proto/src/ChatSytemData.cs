/*
 * Keeps a single shared store of chat state and talks to the game server for chat. Incoming
 * notifications and history replies become ChatMessageDetails objects. Those objects are checked
 * for timestamp display and then added through AddChatMessage, which caps the rolling list at 150
 * and announces changes through EventMgr. Own sends are stored by index until the server confirms
 * them, and only then are they added as messages. Private chats, share flags parsed from JSON and
 * battle-mail lookups are kept alongside, in the same instance.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using proto;

public class ChatSytemData
{
    /// <summary>
    /// Created on first access to Instance; the constructor reads DataMgr user data and the
    /// face_icon config table, so both must be ready by then.
    /// </summary>
    private static ChatSytemData inst;

    /// <summary>
    /// Incoming whispers are filed under the sender's role id, and confirmed own whispers under the
    /// recipient's. Each list starts with the first message for that key.
    /// </summary>
    public Dictionary<int, List<ChatMessageDetails>> PrivateDic = new Dictionary<int, List<ChatMessageDetails>>();

    /// <summary>
    /// Backing field for ChatMessageList, trimmed to the newest 150 entries. Methods touch the
    /// property first, so later direct use of the field sees a non-null list.
    /// </summary>
    private List<ChatMessageDetails> chatMessageList;

    /// <summary>
    /// 聊天间隔时间
    /// </summary>
    public ChatLimit chatLimit;

    /// <summary>
    /// 是否有回话
    /// </summary>
    public bool upDateChat = true;

    /// <summary>
    /// True until the first batch after a reset. While true, the list overload of AddChatMessage
    /// seeds chatList with up to two of the newest stored messages, instead of only the batch's
    /// last one.
    /// </summary>
    private bool historyDetails;

    /// <summary>
    /// The whole list is sent with every EID_Chat_Data event. It is only appended to and is emptied
    /// by Rest.
    /// </summary>
    public List<ChatMessageDetails> chatList;

    /// <summary>
    /// Sent requests keyed by their index, so Chat_Request_Response can rebuild the message from
    /// response.index.
    /// </summary>
    private Dictionary<ulong, ChatRequestDetails> detailsesList;

    public int m_privateChatID = 0;

    public List<string> emojiList;

    /// <summary>
    /// Channel for outgoing sends; CheckSendCondition applies the level gate only when this is
    /// Kingdom.
    /// </summary>
    public ChatMessageType chatType;

    public List<ChatFlag> chatFlag;

    /// <summary>
    /// Lets Send_Chat_History_Request(int) fire its three requests once; set back to true by Rest.
    /// </summary>
    public bool FirstGame;

    /// <summary>
    /// Per channel, the end of the current timestamp window: the last marked message's timeStamp
    /// plus 600.
    /// </summary>
    private Dictionary<ChatMessageType,long> ReckonByTime; 

    private ChatSytemData()
    {
        // Seeds the send index from the user id; for user 42 the first send uses 42000, and each
        // Send_Chat_Request adds one.
        Index = (ulong)(1000*DataMgr.Instance.UserData.UserId);
        chatType = ChatMessageType.Kingdom;
        FirstGame = true;
        chatLimit = new ChatLimit();
        chatFlag = new List<ChatFlag>();
        historyDetails = true;
        ReckonByTime = new Dictionary<ChatMessageType, long>();
        showTimeStamp = new List<ChatMessageDetails>();
        userIDList = new Dictionary<string, int>();
        shieldUserList = new List<int>();
        DisposeEmoji();
    }

    /// <summary>
    /// Outgoing message. Being a struct, the copy kept in detailsesList is separate from the
    /// caller's; timeStamp is filled from the server reply.
    /// </summary>
    public struct ChatRequestDetails
    {
        public ChatMessageType chatType;
        public ulong index;
        public uint role_id;
        public string role_name;
        public string chatContent;
        public long timeStamp;
    }

    /// <summary>
    /// Paging request: index is the chat index to page from, and count is the number of records
    /// asked for.
    /// </summary>
    public struct ChatHistoryDetails
    {
        public ChatMessageType chatType;
        public int index;
        public int count;
    }

    /// <summary>
    /// A class, so one instance can sit in chatMessageList, chatList, PrivateDic and showTimeStamp
    /// at once. Contains checks in CheckChatTimer compare these references.
    /// </summary>
    public class ChatMessageDetails
    {
        public int role_id;
        /// <summary>
        /// 角色名
        /// </summary>
        public string role_name;

        public int headIcon;

        public int vip_level;

        /// <summary>
        /// vip是否激活
        /// </summary>
        public bool isActiveVip;
        
        public string league_flag;
        public string tile;
        /// <summary>
        /// 频道ID
        /// </summary>
        public ChatMessageType chatType;

        /// <summary>
        /// Server sequence number; the newest stored one is the starting point when history is
        /// re-requested.
        /// </summary>
        public ulong chat_index;

        public long timeStamp;

        /// <summary>
        /// 聊天内容对象
        /// </summary>
        public string chatInfo;
        
        public string chatTranslation;
        
        public string chatTranslationSource;

        #region 分享坐标

        /// <summary>
        /// Recipient role: taken from the notification's receiver for whispers, and from the
        /// request's role_id for own sends.
        /// </summary>
        public int toRole_id;

        #endregion

    }

    public static ChatSytemData Instance
    {
        get
        {
            if (inst == null)
                inst = new ChatSytemData();
            return inst;
        }
    }

    /// <summary>
    /// Creates the list on first read, so callers never get null.
    /// </summary>
    public List<ChatMessageDetails> ChatMessageList
    {
        get
        {
            if (chatMessageList == null)
            {
                chatMessageList = new List<ChatMessageDetails>();
            }
            return chatMessageList;
        }
    }

    public ulong Index { get; private set; }

    public bool NewName { get; set; }

    /// <summary>
    /// Clears both message lists and re-arms FirstGame and historyDetails. PrivateDic,
    /// ReckonByTime, showTimeStamp and detailsesList are kept.
    /// </summary>
    public void Rest()
    {
        ChatMessageList.Clear();
        if (chatList != null)
        {
            chatList.Clear();
        }
        FirstGame = true;
        historyDetails = true;
        // A restart during the main screen's chat slide drops the slide, whose end would set it again.
        upDateChat = true;
    }

    /// <summary>
    /// 发送聊天信息
    /// </summary>
    /// <param name="details"></param>
    public void AddChatMessage(List<ChatMessageDetails> details)
    {
        ChatMessageList.AddRange(details);
        // Drops the oldest overflow; with 160 stored, RemoveChatMessage(10) removes the first ten.
        if (chatMessageList.Count > 150)
            RemoveChatMessage(chatMessageList.Count-150);
        if (chatList == null)
        {
            chatList = new List<ChatMessageDetails>();
        }
        if (historyDetails)
        {
            // The loop runs downward, so chatList gets the newest message and then the second
            // newest. With five stored, indices 4 and 3 are added; with one stored, the i >= 0
            // test stops after index 0.
            for (int i = chatMessageList.Count - 1; i >= chatMessageList.Count - 2 && i >= 0; i--)
                chatList.Add(chatMessageList[i]);
            historyDetails = false;
        }
        else
        {
            // After the first batch, only the batch's last message reaches chatList.
            chatList.Add(details[details.Count-1]);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Chat_Data, chatList));
    }

    /// <summary>
    /// 模拟本地发送X次聊天
    /// </summary>
    public void AddChatMessage(ChatMessageDetails details)
    {
        // Empty messages are dropped before anything is stored or dispatched.
        if (string.IsNullOrEmpty(details.chatInfo))
            return;
        ChatMessageList.Add(details);
        if (chatList == null)
        {
            chatList = new List<ChatMessageDetails>();
        }
        // Unlike the list overload, every single message is appended to chatList, whatever
        // historyDetails holds.
        chatList.Add(details);
        if(chatMessageList.Count>150)
            RemoveChatMessage(chatMessageList.Count-150);
        List<ChatMessageDetails> list1=new List<ChatMessageDetails>();
        list1.Add(details);
        // EID_Send_Chat carries only this message; own whispers are then also filed under their
        // recipient.
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Send_Chat, list1));
        AddPrivateChatMessage(details);
    }

    /// <summary>
    /// 私聊数据
    /// </summary>
    public void AddPrivateChatMessage(ChatMessageDetails details)
    {
        // Only whispers are kept. A recipient seen for the first time gets a new list holding this
        // message.
        if (details.chatType == ChatMessageType.ViewWhisper)
        {
            if (PrivateDic.ContainsKey(details.toRole_id))
            {
                PrivateDic[details.toRole_id].Add(details);
            }
            else
            {
                PrivateDic[details.toRole_id] = GetChatMessageDetails(details);
            }
        }
    }

    /// <summary>
    /// Keeps at most one flag per type: an existing flag of the same type is removed, and the new
    /// one goes to the end.
    /// </summary>
    public void AddChatFlag(ChatFlagType flagType, string flagContent)
    {
        var chatChatFlag = new ChatFlag();
        chatChatFlag.flagType = flagType;
        chatChatFlag.flagContent = flagContent;

        var flagSerial = chatFlag.FindIndex(x => x.flagType == flagType);
        if (flagSerial >= 0)
            chatFlag.RemoveAt(flagSerial);
        chatFlag.Add(chatChatFlag);
    }

    public void RemoveChatMessage(int range)
    {
        // Listeners get the oldest range before it is removed; range must not exceed the list
        // count.
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Clear_Chat, chatMessageList.GetRange(0, range)));
        chatMessageList.RemoveRange(0, range);
    }

    #region 聊天发送接口

    /// <summary>
    /// 发送聊天内容
    /// </summary>
    /// <param name="details"></param>
    public void Send_Chat_Request(ChatRequestDetails details)
    {
        c2s_chat_request proto = new c2s_chat_request();
        proto.chatContent = details.chatContent;
        proto.chatType = (uint) details.chatType;
        proto.index = (uint)details.index;
        proto.role_id = details.role_id;
        proto.role_name = details.role_name;
        // The request carries the index the caller supplied, normally the current Index, so
        // incrementing here gives the next send a new value.
        Index++;
        if (detailsesList == null)
        {
            detailsesList = new Dictionary<ulong, ChatRequestDetails>();
        }
        // The key goes through uint to match proto.index and the response.index lookup.
        detailsesList[(uint)details.index] = details;
        byte[] pkg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_chat_request, pkg, Chat_Request_Response);
    }

    /// <summary>
    /// 获取聊天记录
    /// </summary>
    /// <param name="details"></param>
    public void Send_Chat_History_Request(ChatHistoryDetails details)
    {
        byte[] pkg = null;
        c2s_chat_history_request proto = new c2s_chat_history_request();
        proto.last_index = (uint) details.index;
        proto.chatType = (uint) details.chatType;
        proto.count = details.count;
        pkg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_chat_history_request, pkg, Chat_History_Response);
    }

    /// <summary>
    /// Asks for 50 records each of Kingdom, Alliance and whisper history from the same index, then
    /// blocks repeats until Rest re-arms FirstGame.
    /// </summary>
    public void Send_Chat_History_Request(int chatIndex)
    {
        if (FirstGame)
        {
            Send_Chat_History_Request(new ChatHistoryDetails(){chatType = ChatMessageType.Kingdom, count = 50, index = chatIndex});
            Send_Chat_History_Request(new ChatHistoryDetails(){chatType = ChatMessageType.Alliance, count = 50, index = chatIndex});
            Send_Chat_History_Request(new ChatHistoryDetails(){chatType = ChatMessageType.ViewWhisper, count = 50, index = chatIndex});
            FirstGame = false;
        }
    }

    public void Send_Chat_History_Request()
    {
        int count = ChatMessageList.Count;
        // The index must be read before Rest empties the list; an empty list gives 0.
        var chatIndex = count <= 0 ? 0 : (int) chatMessageList[count - 1].chat_index;
        // Rest sets FirstGame back to true, so the call below really sends.
        Rest();
        Send_Chat_History_Request(chatIndex);
    }

    /// <summary>
    /// 同步聊天的消息
    /// </summary>
    /// <param name="msg"></param>
    public void Receive_Messager_By_Chat(byte[] msg)
    {
        s2c_chat_ntf response = Serialize.Gamelogic_Deserialize<s2c_chat_ntf>(msg);
        ChatRecord record = response.chat_record;
        // A notification without a record is ignored.
        if (record == null)
            return;
        ChatMessageDetails detail = GetChatMessageDetails(record);
        if (detail.chatType == ChatMessageType.ViewWhisper)
        {
            // Whispers take their recipient from the notification; this is set before the
            // empty-content check below.
            detail.toRole_id = (int) response.reiever.roleid;
        }
        if (string.IsNullOrEmpty(detail.chatInfo))
            return;
        #region 数据拆分保证私聊能断开页能重新打开
        // Whispers from other players are filed under the sender. The first message from a new
        // sender raises EID_Single_Chat with the number of conversations.
        if (detail.chatType == ChatMessageType.ViewWhisper && detail.role_id != DataMgr.Instance.UserData.UserId)
        {
            if (PrivateDic.ContainsKey(detail.role_id))
            {
                PrivateDic[detail.role_id].Add(detail);
            }
            else
            {
                PrivateDic[detail.role_id] = GetChatMessageDetails(detail);
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Single_Chat, PrivateDic.Count));
            }
        }
        #endregion
        List<ChatMessageDetails> cList = GetChatMessageDetails(detail);
        // The timestamp mark is decided before the message is added; a one-element list means the
        // batch path appends only this message.
        CheckChatTimer(detail);
        AddChatMessage(cList);
    }

    public void CheckChatTimer(ChatMessageDetails chatDetails)
    {
        // Starts a new window when the channel has none or the message is past its end. With a
        // stored end of 1600, a message at 1500 is not marked; one at 1700 is marked, and the end
        // moves to 2300.
        if (!ReckonByTime.ContainsKey(chatDetails.chatType) ||
            ReckonByTime[chatDetails.chatType] < chatDetails.timeStamp)
        {

            ReckonByTime[chatDetails.chatType] = chatDetails.timeStamp + 600;

            if (!showTimeStamp.Contains(chatDetails))
            {
                showTimeStamp.Add(chatDetails);
            }
        }
    }

    /// <summary>
    /// 检查发送时间间隔是否过短
    /// </summary>
    /// <returns></returns>
    public bool CheckSendCondition()
    {
        // The level gate applies to the Kingdom channel only.
        if (chatType == ChatMessageType.Kingdom && chatLimit.chat_level > DataMgr.Instance.UserData.Level)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_1"), false);
            return false;
        }
        // Time.time is in seconds; once more than chat_check_time has passed since the window
        // began, a new window starts with a zero count.
        if((UnityEngine.Time.time - chatLimit.send_time)>chatLimit.chat_check_time)
        {
            chatLimit.send_time=UnityEngine.Time.time;
            chatLimit.send_count = 0;
        }
        // With a limit of 3 and a check time of 10, a fourth send within ten seconds of the window
        // start is refused. A refused attempt does not reset the window.
        if (chatLimit.chat_check_limit <= chatLimit.send_count && chatLimit.chat_check_time>=(UnityEngine.Time.time-chatLimit.send_time))
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_2"), false);
            return false;
        }
        // Only allowed sends are counted.
        chatLimit.send_count++;
        return true;

    }

    /// <summary>
    /// 发送回调
    /// </summary>
    /// <param name="msg"></param>
    public void Chat_Request_Response(byte[] msg)
    {
        s2c_chat_response response = Serialize.Gamelogic_Deserialize<s2c_chat_response>(msg);
        if (response.error_id == 0)
        {
            //发送的消息
            ChatRequestDetails chatDetails = detailsesList[response.index];
            if (string.IsNullOrEmpty(chatDetails.chatContent))
                return;
            // This writes to a local struct copy; the server time flows into the message and the
            // EID_Chat_Result event, not into detailsesList.
            chatDetails.timeStamp = response.timeStamp;
            //通过消息细节显示
            ChatMessageDetails detail = GetChatMessageDetails(chatDetails);
            CheckChatTimer(detail);
            List<ChatMessageDetails> cList = GetChatMessageDetails(detail);
            for (int i = 0; i < cList.Count; i++)
            {
                AddChatMessage(cList[i]);
            }
            Log.E("DispatchEvent ECoreEventType.EID_Chat_Result");
            Log.E("ChatRequestDetails .indx{0}", chatDetails.index);
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChatRequestDetails>(ECoreEventType.EID_Chat_Result, chatDetails));
        }
        else if (response.error_id == 4154)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Can_Not_Send, true));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// 通过细节创建消息容器
    /// </summary>
    /// <param name="detailse"></param>
    /// <returns></returns>
    public ChatMessageDetails GetChatMessageDetails(ChatRequestDetails detailse)
    {
        ChatMessageDetails details = new ChatMessageDetails()
        {
            chat_index = detailse.index,
            chatInfo = detailse.chatContent,
            chatType = detailse.chatType,
            headIcon = DataMgr.Instance.UserData.HeadId,
            league_flag = DataMgr.Instance.UserData.LeagueTag,
            role_name = DataMgr.Instance.UserData.UserName,
            role_id = DataMgr.Instance.UserData.UserId,
            toRole_id = (int)detailse.role_id,
            tile = DataMgr.Instance.UserData.KingTitle.ToString(),
            vip_level = DataMgr.Instance.UserData.VipLv,
            isActiveVip = DataMgr.Instance.UserData.VipTime > 0,
            timeStamp = detailse.timeStamp,
        };
        return details;
    }


    ChatMessageDetails GetChatDetail()
    {
        ChatMessageDetails detail=new ChatMessageDetails();
        int count = ChatMessageList.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            if (ChatMessageList[i].timeStamp > 0)
            {
                detail = ChatMessageList[i];
                break;
            }
        }
        return detail;
    }

    /// <summary>
    /// 查询聊天历史记录的回调
    /// </summary>
    /// <param name="msg"></param>
    public void Chat_History_Response(byte[] msg)
    {
        s2c_chat_history_response response = Serialize.Gamelogic_Deserialize<s2c_chat_history_response>(msg);
        //填充数据到页面
        if (response.error_id == 0)
        {
            // Every non-empty record is added to the batch and to showTimeStamp, so all history
            // messages are marked to show their time.
            int chatCount = response.chat_record.Count;
            List<ChatMessageDetails> list = new List<ChatMessageDetails>();
            for (int i = 0; i < chatCount; i++)
            {
                ChatRecord record = response.chat_record[i];
                ChatMessageDetails detail = GetChatMessageDetails(record);
                if (string.IsNullOrEmpty(detail.chatInfo))
                    continue;
                List<ChatMessageDetails> cList = GetChatMessageDetails(detail);
                list.AddRange(cList);
                showTimeStamp.AddRange(cList);
            }
            if (list.Count > 0)
            {
                // Uses the last record's channel and sets its window end only if none exists yet,
                // so a window set by live messages is kept.
                if (!ReckonByTime.ContainsKey(list[list.Count-1].chatType))
                {
                    ReckonByTime[list[list.Count-1].chatType]=list[list.Count-1].timeStamp + 600;
                }
                AddChatMessage(list);
            }
        }
        else
        {
            Log.E(string.Format("Chat History Request Error Id Is {0}",response.error_id));
        }
    }

    /// <summary>
    /// Converts a server record; the unsigned role id and vip level are cast to int, and vip_active
    /// above zero means active.
    /// </summary>
    private ChatMessageDetails GetChatMessageDetails(ChatRecord record)
    {
        ChatMessageDetails details = new ChatMessageDetails()
        {
            role_id = (int)record.role.role_id,
            role_name = record.role.role_name,
            headIcon = record.role.headIcon,
            vip_level = (int)record.role.vip_level,
            isActiveVip = record.role.vip_active>0,
            league_flag = record.role.league_flag,
            tile = record.role.tile,
            chatType = (ChatMessageType)record.chatType,
            chat_index = record.chat_index,
            timeStamp = record.timeStamp,
            chatInfo = record.chatContent
        };
        return details;
    }

    /// <summary>
    /// Wraps one message in a new one-element list, which is the shape the list overload of
    /// AddChatMessage takes.
    /// </summary>
    public List<ChatMessageDetails> GetChatMessageDetails(ChatMessageDetails record)
    {
        List<ChatMessageDetails> list = new List<ChatMessageDetails>();
        list.Add(record);
        return list;
    }
    #endregion

    #region 资源文件加载
    /// <summary>
    /// Collects the code column of every face_icon row, in the table's key enumeration order.
    /// </summary>
    private void DisposeEmoji()
    {
        emojiList = new List<string>();
        Dictionary<string, Dictionary<string, string>> tableF = ConfigMgr.Instance.getTable("face_icon");
        List<string> tableEmoji = new List<string>(tableF.Keys);
        for (int i = 0; i < tableEmoji.Count; i++)
        {
            emojiList.Add(tableF[tableEmoji[i]]["code"]);
        }
    }
    #endregion
    #region 分享部分数据定义
    /// <summary>
    /// chat_level is the minimum level for Kingdom, chat_check_time the window length in seconds,
    /// chat_check_limit the maximum sends per window, send_time the window start, and send_count
    /// the sends so far. chatLimit is a field, so CheckSendCondition updates it in place.
    /// </summary>
    public struct ChatLimit
    {
        public int chat_level;
        public int chat_check_time;
        public int chat_check_limit;
        public float send_time;
        public float send_count;
    }

    /// <summary>
    /// arg holds a SharePosition, a ChatAttackMonster or a string, depending on flagType, as
    /// GetChatFalg sets it.
    /// </summary>
    public struct ChatFlag
    {
        public ChatFlagType flagType;
        public object arg;
        public string flagContent;
        public string customContent;
    }
    #endregion

    #region 信息发送请求
    /// <summary>
    /// Maps a mail guid to the role id passed with the request, so the reply handler can hand it
    /// on.
    /// </summary>
    private Dictionary<string, int> userIDList;

    /// <summary>
    /// Messages whose time should be shown, filled by CheckChatTimer and by history replies.
    /// </summary>
    public List<ChatMessageDetails> showTimeStamp;

    public List<int> shieldUserList;

    public ChatFlag GetChatFalg(JsonData json)
    {
        ChatFlag chatFlag = new ChatFlag();
        // A missing flagType falls back to 4 cast to ChatFlagType. Numbers go through int.Parse,
        // so a non-numeric value throws.
        chatFlag.flagType = (ChatFlagType)(json["flagType"] != null ? int.Parse(json["flagType"].ToString()) : 4);
        chatFlag.flagContent = json["flagContent"] != null ? json["flagContent"].ToString() : string.Empty;
        chatFlag.customContent = json["customContent"] != null ? json["customContent"].ToString() : string.Empty;
        // arg starts as the warWoldId string, or as empty when that key is missing, and stays so
        // unless a branch below replaces it.
        chatFlag.arg = json["warWoldId"] != null ? json["warWoldId"].ToString() : string.Empty;
        //根据不同的类型取值
        if (chatFlag.flagType == ChatFlagType.SharePosition || chatFlag.flagType == ChatFlagType.WorldBossPos)
        {
            if (json["position"] != null)
            {
                // For example, a position of K 1, X 20, Y 30 gives king 1, x 20, y 30; missing
                // keys give 0.
                chatFlag.arg = new SharePosition()
                {
                    king = json["position"]["K"] != null ? int.Parse(json["position"]["K"].ToString()) : 0,
                    x = json["position"]["X"] != null ? int.Parse(json["position"]["X"].ToString()) : 0,
                    y = json["position"]["Y"] != null ? int.Parse(json["position"]["Y"].ToString()) : 0,
                };
            }
        }
        //第一个击杀怪物
        if (chatFlag.flagType == ChatFlagType.ChatFirstAttackMonster ||
            chatFlag.flagType == ChatFlagType.ChatLastAttackMonster)
        {
            // Both monst and position must be present; otherwise arg keeps the string set above.
            if (json["monst"] != null && json["position"] != null)
            {
                chatFlag.arg = new ChatAttackMonster()
                {
                    Sp = new SharePosition()
                    {
                        king = json["position"]["K"] != null ? int.Parse(json["position"]["K"].ToString()) : 0,
                        x = json["position"]["X"] != null ? int.Parse(json["position"]["X"].ToString()) : 0,
                        y = json["position"]["Y"] != null ? int.Parse(json["position"]["Y"].ToString()) : 0,
                    }, MonsterId = int.Parse(json["monst"].ToString()) 
                };
            }
        }
        return chatFlag;
    }

    public void Send_Chat_WarWold_Request(string guid, int role_id)
    {
        byte[] pkg = null;
        c2s_get_one_mail_request proto = new c2s_get_one_mail_request();
        proto.guid = guid;
        // Remembers the role for Chat_WarWold_Response; a repeated guid overwrites the earlier
        // role.
        userIDList[guid] = role_id;
        pkg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_one_mail_request, pkg, Chat_WarWold_Response);
    }

    private void Chat_WarWold_Response(byte[] msg)
    {
        s2c_get_one_mail_response myMailData = Serialize.Gamelogic_Deserialize<s2c_get_one_mail_response>(msg);
        if (myMailData.error_id == 0)
        {
            // Hands the mail, its content and the remembered role id to the battle-mail handler.
            NetMgr.Instance.UINetEmailMsgNew.Get_Battle_email(myMailData.mail, myMailData.content, userIDList[myMailData.mail.guid]);
        }
        else
        {
            // On failure the player sees a notice and the error id is logged.
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_41"), false);
            Log.E(string.Format("Chat WarWold Request Error Id Is {0}", myMailData.error_id));
        }
    }
    #endregion
    #region 数据序列化拆分
    public struct ChatAttackMonster
    {
        /// <summary>
        /// 被攻击的怪物位置
        /// </summary>
        public SharePosition Sp;
        /// <summary>
        /// 怪物ID
        /// </summary>
        public int MonsterId;
    }

    public struct SharePosition
    {
        public int king;
        public int x;
        public int y;
    }
    #endregion
}
