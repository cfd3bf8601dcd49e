/*
 * Runs a chat window with kingdom, alliance and private channels. It rebuilds the message list
 * from ChatSytemData whenever the channel toggle changes, and cloned bubble prefabs are laid out
 * under a UITable. The player's own bubbles are indexed by chat_index, so a send result can hide
 * their failure marker and a removal event can destroy them. JSON messages resolve to ChatFlag
 * entries, kept per chat_index, which drive link text, translation and link clicks. Tapping a
 * bubble moves one shared tools panel over it and records the selection; OnCloseTools undoes that
 * and lets repositioning resume.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;


/// <summary>
/// Open creates the per-session dictionaries and requests the UI asset; fillContent resolves
/// widgets and binds every handler; addEventListener and removeEventListener keep the three event
/// subscriptions paired.
/// </summary>
public class UIChatSystem : UIBase
{
 
    /// <summary>
    /// Template cloned for the local player's own bubbles in the kingdom and alliance channels; the
    /// private channel never uses it.
    /// </summary>
    private Transform _myChatPrefab;
  
    /// <summary>
    /// Template cloned for bubbles from any other sender, including system-style messages whose
    /// headIcon is -1.
    /// </summary>
    private Transform _otherRoleChatPrefab;
  
    /// <summary>
    /// Template for one private-list row per conversation. Each clone is renamed to the partner's
    /// role id, so CreateChatPrefab can find and update it instead of adding a duplicate.
    /// </summary>
    private Transform _privateChatPrefab;

    /// <summary>
    /// One shared tools panel: BindChatEvent reparents it over the tapped bubble, and OnCloseTools
    /// returns it under _tools at local zero.
    /// </summary>
    private Transform _chatTools;

    private UIScrollView _chatScrollView;

    private UIScrollView _chatPrivateScrollView;
  
    private UIInput _chatInput;
    private UIButton _sendChatInfo;
    private UIButton _friendButton;
    private UIButton _closeButton;
    private UILabel _titleLabel;
    private UIToggle _kingdomButton;
    private UIToggle _allianceButton;
    private UIToggle _privateChatToggle;
    private UITable _gridTable;
    private UITable _gridTablePri;
    private Transform _chatPrefabLit;
    private Transform _chatMask;
    /// <summary>
    /// Preview label inside the input box; it shows emoji rendering of the typed text and is reset
    /// to the hint text after a send.
    /// </summary>
    private ChatLabel _chatLabel;
    /// <summary>
    /// Emoji source handed to every ShowEmotionLabel call, for both bubbles and the input preview.
    /// </summary>
    public Transform Face;
  
    /// <summary>
    /// Maps chat_index to the own-message bubbles created for it. The value is a list because an
    /// index can be built again, for example on a history rebuild. So entries may point at
    /// destroyed objects, and readers test each one first.
    /// </summary>
    private Dictionary<ulong, List<Transform>> _prefabDictionary; 

    /// <summary>
    /// False while the tools panel is open; GetHistoryChatDetails and OnUpChatInfo then skip
    /// repositioning so the list does not move under the panel. OnCloseTools sets it back to true.
    /// </summary>
    private bool _updateChat;
    private Transform _closeTools;
    private Transform _tools;
    /// <summary>
    /// Message whose tools panel is open; tool handlers read its role_id, chatInfo and chat_index.
    /// It is replaced by a fresh empty instance on close.
    /// </summary>
    private ChatSytemData.ChatMessageDetails _selectBubble;
    /// <summary>
    /// Bubble transform of the selected message; translation results are applied to it and skipped
    /// if it has been destroyed.
    /// </summary>
    private Transform _selectChar;
    private UIButton _copyButton;
    private UIButton _email;
    private UIButton _shield;
    private UIButton _translate;
    private UILabel _translateLabel;
    private Transform _mask;
    /// <summary>
    /// ChatFlag parsed from JSON message content, keyed by chat_index. It disables copy, supplies
    /// the text to translate, rebuilds link text after translation and drives link clicks.
    /// </summary>
    private Dictionary<ulong, ChatSytemData.ChatFlag> _shareDictionary;
    /// <summary>
    /// Resend request built when the failure button is pressed; OnAgainSendMesg sends it if the
    /// dialog returns 1.
    /// </summary>
    private ChatSytemData.ChatRequestDetails _anewDetails;
    private UILabel _shieldLabel;
    private Transform _emojiTransform;
    private Transform _openEmoji;
    private Transform _closeEmoji;
    private UITable _emojiTable;
    private Transform _bottomTra;
    /// <summary>
    /// Id of the pending translation-timeout timer, or -1 when none. The tools-panel translate and
    /// the in-bubble translate button share it, so starting one cancels the other's notice.
    /// </summary>
    private int _translateTimer = -1;

    public UIChatSystem()
    {
       
    }


    /// <summary>
    /// Both dictionaries are recreated on every open, so bubble and share state from an earlier
    /// session is dropped. _updateChat starts true so the first list build repositions.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        _prefabDictionary = new Dictionary<ulong, List<Transform>>();
        _shareDictionary = new Dictionary<ulong, ChatSytemData.ChatFlag>();
        _updateChat = true;
        base.Open(uidata, data);
        // The chat UI bundle is loaded asynchronously and handed to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "chatUI");
    }


    /// <summary>
    /// Three subscriptions: send results update or create own bubbles, a new message appends one
    /// bubble, and a removal event destroys bubbles. Each must stay matched with
    /// removeEventListener.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<ChatSytemData.ChatRequestDetails>(GameEventType.SendChatResult,
            SendChatResult);
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(GameEventType.GetHistoryChatDetails,
            OnUpChatInfo);
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(
            GameEventType.RemoveChatPrefab, RemoveChatPrefab);
    }

    /// <summary>
    /// Resolves widgets by hierarchy path, localizes the static labels, then binds handlers. The
    /// bindings dereference the fields found here, so the lookups must come first.
    /// </summary>
    protected override void fillContent()
    {
        _closeButton = getElement<UIButton>("Top/btn_Close");
        _friendButton = getElement<UIButton>("Top/btn_friend");
        _titleLabel = getElement<UILabel>("Top/lbl_Title");
        _allianceButton = getElement<UIToggle>("Upper/btn_Magic");
        _kingdomButton = getElement<UIToggle>("Upper/btn_Bar");
        
        _privateChatToggle = getElement<UIToggle>("Upper/Btn_private");
        _myChatPrefab = getElement<Transform>("tools/Info");
        _otherRoleChatPrefab = getElement<Transform>("tools/otherInfo");
        _privateChatPrefab = getElement<Transform>("Item");
        _chatScrollView = getElement<UIScrollView>("Mid/DragPanel/Panel");
        _chatPrivateScrollView = getElement<UIScrollView>("Mid/DragPanel/PanelP");
        _chatInput = getElement<UIInput>("Bottom/emoji/ExtInput/Input");
        _chatTools = getChild("tools/toolsTips");
        // The preview label sits inside the input, so it is found relative to _chatInput and not
        // from the root.
        _chatLabel = getElement<ChatLabel>(_chatInput.transform, "Label_bg");
        _sendChatInfo = getElement<UIButton>("Bottom/emoji/Btn_HelpAll");
        _gridTable = getElement<UITable>(_chatScrollView.transform, "Grid");
        // With sorting off, both tables lay out children in sibling order; CommonUseInfo depends
        // on this when it moves each new bubble to index 0.
        _gridTable.sorting = UITable.Sorting.None;
        _gridTablePri = getElement<UITable>(_chatPrivateScrollView.transform, "Grid_private");
        _gridTablePri.sorting = UITable.Sorting.None;
        Face = getChild("tools/face");
        _chatPrefabLit = getElement<Transform>("tools/chatList");
        _chatMask = getElement<Transform>("Mid/DragPanel/mask");
        _closeTools = getElement<Transform>("closeTools");
        _tools = getElement<Transform>("tools");
        _mask = getElement<Transform>("Bottom/emoji/ExtInput/mask");
        _emojiTransform = getElement<Transform>("Bottom/emoji");
        _bottomTra = getElement<Transform>("Bottom");
        _openEmoji = getElement<Transform>("Bottom/emoji/ExtInput/Btn_icon");
        _closeEmoji = getElement<Transform>("Bottom/emoji/close");
        _emojiTable = getElement<UITable>("Bottom/emoji/emoji/Panel/Grid");
        // The tools overlay stays hidden until a bubble is tapped; the chat list container starts
        // visible.
        _closeTools.gameObject.SetActive(false);
        _chatPrefabLit.gameObject.SetActive(true);
        
        _titleLabel.text = I18N.T("chat_5");
        _chatLabel.text = I18N.T("chat_8");
        UILabel label = getElement<UILabel>("Upper/btn_Bar/Label");
        label.text = I18N.T("chat_6");
        label = getElement<UILabel>("Upper/btn_Bar/highLight/Label");
        label.text = I18N.T("chat_6");
       
        label = getElement<UILabel>("Upper/btn_Magic/Label");
        label.text = I18N.T("chat_7");
        label = getElement<UILabel>("Upper/btn_Magic/highLight/Label");
        label.text = I18N.T("chat_7");
        label = getElement<UILabel>("Upper/Btn_private/Lbl_Private_chat");
        label.text = I18N.T("chat_21");
        label = getElement<UILabel>("Upper/Btn_private/Sprite2/Lbl_chat");
        label.text = I18N.T("chat_21");
        label = getElement<UILabel>("Bottom/emoji/Btn_HelpAll/Label");
        label.text = I18N.T("chat_13");
        // The copy button's label lives under the tools panel, so the lookup is relative to
        // _chatTools.
        label = getElement<UILabel>(_chatTools.transform, "mask/Division_copy/copy");
                
        label.text = I18N.T("chat_16");
        label = getElement<UILabel>(_chatTools.transform, "mask/Division_email/email");
        label.text = I18N.T("chat_17");
        label = getElement<UILabel>(_chatTools.transform, "mask/Division_translate/translate");
        label.text = I18N.T("translation_1");
        // Only the block label is kept in a field, because BindChatEvent rewrites its text for
        // each selected sender.
        _shieldLabel = getElement<UILabel>(_chatTools.transform, "mask/Division_shield/shield");
        
        
        BindComponentEvent();
        BindToolsEvent();
        // Opening with an argument shows the mask's first child and its first child at once, the
        // same two objects the mask-click dialog callback enables.
        if (HasArg())
        {
            _mask.GetChild(0).gameObject.SetActive(true);
            _mask.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ChatSytemData.ChatRequestDetails>(GameEventType.SendChatResult,
            SendChatResult);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(
            GameEventType.GetHistoryChatDetails,
            OnUpChatInfo);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(
            GameEventType.RemoveChatPrefab, RemoveChatPrefab);
    }
    
    /// <summary>
    /// Only a user-name change matters here; it hides the mask and its dialog layer, which the mask
    /// click and channel switches show while NewName is false.
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);

        var att = context.Att;
        if (att != UserGameDataAtt.UserName)
        {
            return; //不是角色名替换换了  return
        }

        CloseMask();
    }

    /// <summary>
    /// Back works in two steps: if the mask's inner dialog layer is visible it is hidden; otherwise
    /// the own-bubble index is cleared and the window closes.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (_mask && _mask.GetChild(0).GetChild(0).gameObject.activeInHierarchy)
        {
            _mask.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            _prefabDictionary.Clear();
            Close();
        }
    }
    
    #region Component Event

    /// <summary>
    /// Wires the input, send button, channel toggles, close button, input mask and emoji panel. The
    /// EventDelegate handlers are resolved by method name, so renaming GetChatDetails or a
    /// SwitChatTypeBy method means updating these strings.
    /// </summary>
    private void BindComponentEvent()
    {
        EventDelegate eventDelegateInput = new EventDelegate(this, "GetChatDetails");
       
        _chatInput.onChange.Add(eventDelegateInput);

        UIEventListener.Get(_sendChatInfo.gameObject).onClick = SendChatDetails;
        

        EventDelegate eventDelegateAlliance = new EventDelegate(this, "SwitChatTypeByAlliance");
        _allianceButton.onChange.Add(eventDelegateAlliance);
        EventDelegate eventDelegateKingdom = new EventDelegate(this, "SwitChatTypeByKingdon");
        _kingdomButton.onChange.Add(eventDelegateKingdom);

        EventDelegate eventDelegatePrivate = new EventDelegate(this, "SwitChatTypeByPrivate");
        _privateChatToggle.onChange.Add(eventDelegatePrivate);

        UIEventListener.Get(_friendButton.gameObject).onClick = OpenFriendUi;

        // The close button shows the main menu if its page exists, then closes and drops the
        // own-bubble index.
        UIEventListener.Get(_closeButton.gameObject).onClick = delegate
        {
            UIData uiData = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
            if (uiData != null)
                UIMgr.Instance.Show(EUIPage.UI_MainMenu);
            Close();
            _prefabDictionary.Clear();
        };



        // The toggle values come from the stored chatType, and they are set after the onChange
        // handlers are attached.
        _kingdomButton.value = (ChatSytemData.Instance.chatType == ChatMessageType.Kingdom);
        _allianceButton.value = (ChatSytemData.Instance.chatType == ChatMessageType.Alliance);
        _privateChatToggle.value = (ChatSytemData.Instance.chatType == ChatMessageType.ViewWhisper);

        // Tapping the mask over the input first applies the kingdom level gate: below
        // chatLimit.chat_level it only shows a notice. Otherwise it opens a dialog whose callback
        // shows the mask's dialog layer.
        UIEventListener.Get(_mask).onClick = delegate
        {
            if (ChatSytemData.Instance.chatType == ChatMessageType.Kingdom &&
                ChatSytemData.Instance.chatLimit.chat_level > DataMgr.Instance.UserData.Level)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("chat_1"));
                return;
            }
            UIMgr.Instance.PopupDialog(() =>
            {
                _mask.GetChild(0).gameObject.SetActive(true);
                _mask.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }, I18N.T("change_name_1"), I18N.T("change_name_2"), I18N.T("change_name_3"));
        };

        // The emoji panel opens and closes by moving its Y to 350 or 0 with zero duration, so the
        // change is instant; the close catcher follows the panel state.
        UIEventListener.Get(_openEmoji).onClick = delegate
        {
            _emojiTransform.DOLocalMoveY(350, 0).SetEase(Ease.Linear);
            _closeEmoji.gameObject.SetActive(true);
        };

        UIEventListener.Get(_closeEmoji).onClick = delegate
        {
            _emojiTransform.DOLocalMoveY(0, 0).SetEase(Ease.Linear);
            _closeEmoji.gameObject.SetActive(false);
        };

        // Each emoji cell's object name is wrapped in brackets and sent at once, so a cell named
        // abc sends "[abc]". DisposeEmoji strips the brackets back to find the sprite.
        for (int i = 0; i < _emojiTable.transform.childCount; i++)
        {
            UIEventListener.Get(_emojiTable.transform.GetChild(i)).onClickTransform = delegate(Transform go)
            {
                _emojiTransform.DOLocalMoveY(0, 0).SetEase(Ease.Linear);
                _closeEmoji.gameObject.SetActive(false);
                var emoji = string.Format("[{0}]", go.name);
                SendChatEmoji(emoji);
            };
        }
    }

    #endregion

    #region Tools Event

    /// <summary>
    /// Binds the four tool actions. Handlers that finish a tool call OnCloseTools; mail opens
    /// another page and leaves the panel open.
    /// </summary>
    private void BindToolsEvent()
    {
        UIEventListener.Get(_closeTools.Find("close").gameObject).onClick = OnCloseTools;

        _copyButton = getElement<UIButton>(_chatTools, "mask/Division_copy/copy");
        _email = getElement<UIButton>(_chatTools, "mask/Division_email/email");
        _shield = getElement<UIButton>(_chatTools, "mask/Division_shield/shield");
        _translate = getElement<UIButton>(_chatTools, "mask/Division_translate/translate");
        _translateLabel = _translate.GetComponent<UILabel>();

        // Copy records a Copy flag, then appends the selected text to the input. The result is cut
        // to its first 150 UTF-8 bytes, the same cap GetChatDetails applies while typing; a
        // 160-byte result keeps bytes 0 to 149.
        UIEventListener.Get(_copyButton.gameObject).onClick = delegate
        {
            ChatSytemData.Instance.AddChatFlag(ChatFlagType.Copy, _selectBubble.chatInfo);
            _chatInput.value = _chatInput.value + _selectBubble.chatInfo;
            int charBytes = System.Text.Encoding.UTF8.GetBytes(_chatInput.value).Length;
            if (charBytes > 150)
            {
                _chatInput.value = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(_chatInput.value), 0, 150);
            }
            OnCloseTools();
        };
        
        // Opens the mail compose page addressed to the selected sender's role id and name.
        UIEventListener.Get(_email.gameObject).onClick = delegate
        {
            Email_User_info userInfo = new Email_User_info(_selectBubble.role_id, _selectBubble.role_name, string.Empty, 2, string.Empty);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, userInfo);
        };

        // The request type is 1 when the sender is absent from shieldUserList and 2 when present,
        // matching the two label texts BindChatEvent picks.
        UIEventListener.Get(_shield.gameObject).onClick = delegate
        {
            int type = !ChatSytemData.Instance.shieldUserList.Contains(_selectBubble.role_id) ? 1 : 2;
            NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(type, 1, _selectBubble.role_id);
            OnCloseTools();
        };

        // The selection is copied into locals first because OnCloseTools, reached through
        // DisposeTranslate, replaces _selectBubble. A pending timeout is cancelled. If a
        // translation already exists, the bubble reverts to the original. Otherwise share messages
        // translate their flagContent and plain ones their chatInfo.
        UIEventListener.Get(_translate.gameObject).onClick = delegate
        {
            var selectBubble = _selectBubble;
            var selectChar = _selectChar;
            if (_translateTimer != -1)
            {
                TimerMgr.Instance.RemoveTimer(_translateTimer);
                _translateTimer = -1;
            }
            if (!string.IsNullOrEmpty(selectBubble.chatTranslation))
            {
                DisposeTranslate(selectChar, selectBubble);
                return;
            }
            var chatInfo = _shareDictionary.ContainsKey(selectBubble.chat_index) ? _shareDictionary[selectBubble.chat_index].flagContent : selectBubble.chatInfo;
            TranslationApi.Translation(chatInfo, (s, language) =>
            {
                DisposeTranslate(s, language, selectChar, selectBubble);
            });
            // After 5 seconds a notice appears only if the bubble still exists and no translation
            // has been stored by then.
            _translateTimer = TimerMgr.Instance.AddTimer(() =>
            {
                if (selectChar && string.IsNullOrEmpty(selectBubble.chatTranslation))
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("translation_7"));
                }
                return false;
            }, 5);
        };
    }

    #endregion

    #region Chat Method

    /// <summary>
    /// Rebuilds the channel list from ChatMessageList. An empty list only hides the loading mask
    /// and returns, leaving the current bubbles in place. Otherwise both tables are emptied and
    /// bubbles are created for the current chatType. The table is laid out again after 0.2 s, and
    /// the mask is hidden then, unless the table has been destroyed.
    /// </summary>
    private void GetHistoryChatDetails()
    {
        List<ChatSytemData.ChatMessageDetails> chatDetailses = ChatSytemData.Instance.ChatMessageList;
        if (chatDetailses.Count <= 0)
        {
            _chatMask.gameObject.SetActive(false);
            return;
        }
        _chatScrollView.ResetPosition();
        _chatMask.gameObject.SetActive(true);
        _gridTable.transform.RemoveAllChildImmediate();
        _gridTablePri.transform.RemoveAllChildImmediate();
        _bottomTra.gameObject.SetActive(true);
        for (int i = 0; i < chatDetailses.Count; i++)
        {
            // CreateChatPrefab repeats this type check, so the filter here only avoids needless
            // calls.
            if (chatDetailses[i].chatType == ChatSytemData.Instance.chatType)
            {
                CreateChatPrefab(chatDetailses[i]);
            }
        }
        if(_updateChat)
            _gridTable.Reposition();
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!_gridTable)
                return false;
            _gridTable.Reposition();
            _chatMask.gameObject.SetActive(false);
            return false;
        }, 0.2f);
    }

    /// <summary>
    /// Builds one private-list row per PrivateDic key from that conversation's last message. The
    /// tables are cleared even when the dictionary is empty.
    /// </summary>
    private void GetPrivateChatDetail()
    {
        Dictionary<int, List<ChatSytemData.ChatMessageDetails>> chatDetailses = ChatSytemData.Instance.PrivateDic;
        if (chatDetailses.Count <= 0)
        {
            _chatMask.gameObject.SetActive(false); 
        }
        _chatScrollView.ResetPosition();
        _chatMask.gameObject.SetActive(true);
        _gridTable.transform.RemoveAllChildImmediate();
        _gridTablePri.transform.RemoveAllChildImmediate();
        if (chatDetailses.Count > 0)
        {
            foreach (var pair in chatDetailses)
            {
                var chatDetails = pair.Value[pair.Value.Count - 1];
              
                // When the last message is not from the key's role, the row is built from a
                // substitute carrying the partner's id, name and icon, looked up by toRole_id.
                // CreateChatPrefab drops private messages whose role_id is the local user, so
                // without this the conversation would show no row.
                if (chatDetails.role_id != pair.Key)
                {
                    var c = new ChatSytemData.ChatMessageDetails();
                    var temp = DataMgr.Instance.UserData.Temp_AllprivateFriendsData[chatDetails.toRole_id];
                    c.role_id = temp.UserId;
                    c.role_name = temp.Name;
                    c.headIcon = temp.IconId;
                    c.chatInfo = chatDetails.chatInfo;
                    c.chatType = chatDetails.chatType;
                    CreateChatPrefab(c);
                }else
                {
                    CreateChatPrefab(chatDetails);
                }
               
              
            }
            _gridTable.Reposition();
        }
        else
        {
            Log.I("Info", "PrivateChatDetails.count is 0");
        }
        if(_updateChat)
            _gridTable.Reposition();
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!_gridTable)
                return false;
            _gridTable.Reposition();
            _chatMask.gameObject.SetActive(false);
            return false;
        }, 0.2f);
    }

    #endregion

    #region Create Chat Prefab

    /// <summary>
    /// 根据ChatInfo创建Chat预制体
    /// </summary>
    /// <param name="chatDetails">Chat info.</param>
    private void CreateChatPrefab(ChatSytemData.ChatMessageDetails chatDetails)
    {
        // Messages for another channel or with empty text are skipped, so callers may pass any
        // message.
        if ( chatDetails.chatType != ChatSytemData.Instance.chatType || string.IsNullOrEmpty(chatDetails.chatInfo))
            return;
        Transform infoTra = null;
        // The local player's own kingdom or alliance messages use the own template and get a
        // failure marker and an index entry.
        if (chatDetails.role_id == DataMgr.Instance.UserData.UserId && chatDetails.chatType != ChatMessageType.ViewWhisper)
        {
            infoTra = _myChatPrefab.InstantiateObj(); //创建聊天Prefab
            OnInitMyChatPrefab(infoTra, chatDetails); //传递Chat信息
        }
        else if (chatDetails.chatType == ChatMessageType.ViewWhisper)
        {
            // A private message from the local player never creates or updates a row, because rows
            // are keyed by the other party.
            if(chatDetails.role_id == DataMgr.Instance.UserData.UserId)
                return;
            // An existing row named with this role id gets its text and time replaced and keeps
            // its place in the table.
            var prin = _gridTablePri.transform.Find(chatDetails.role_id.ToString());
            if (prin == null)
            {
                infoTra = _privateChatPrefab.InstantiateObj();
                OnInitPrivateChatPrefab(infoTra, chatDetails);
            }
            else
            {
                UILabel info = getElement<UILabel>(prin.transform, "Lbl_info");
                info.text = chatDetails.chatInfo;
                info = getElement<UILabel>(prin.transform, "Lbl_time");
                info.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());
            }
        }
        else
        {
            infoTra = _otherRoleChatPrefab.InstantiateObj();
            OnInitOtherChatPrefab(infoTra, chatDetails); //传递Chat信息
        }
    }
    
    /// <summary>
    /// Fills a private-list row. Its click opens the private chat page with data parsed from this
    /// message and broadcasts the current PrivateDic count.
    /// </summary>
    private void OnInitPrivateChatPrefab(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        UISprite head = getElement<UISprite>(chatItem, "Icon_kuang");
        head.transform.SetPlayerHeadIconGroup("icon", chatDetails.headIcon, chatDetails.vip_level);
       

        UILabel roleName = getElement<UILabel>(chatItem.transform, "Lbl_name");
        roleName.text = chatDetails.role_name;
        UILabel chatInfo = getElement<UILabel>(chatItem.transform, "Lbl_info");
        chatInfo.text = chatDetails.chatInfo;
     
        UILabel sendTime = getElement<UILabel>(chatItem.transform, "Lbl_time");
        sendTime.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());
        UIEventListener.Get(chatItem.GetComponent<BoxCollider>().gameObject).onClick =
            delegate
            {
                privateFriendData data = new privateFriendData();
                data.Parse(chatDetails);
                UIMgr.Instance.OpenWithObj(EUIPage.UI_PrivateChatSystem, data);
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEventType.PrivateChatCountChanged,
                    ChatSytemData.Instance.PrivateDic.Count));
            };
        // The row is named with the role id, which is how CreateChatPrefab finds it later.
        chatItem.name = chatDetails.role_id.ToString();
        chatItem.transform.SetParent(_gridTablePri.transform, false);
        _gridTablePri.Reposition();
    }

    //初始化聊天Prefab
    private void OnInitMyChatPrefab(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        // Registers the bubble under its chat_index, appending to any list already there, so a
        // send result or removal reaches every copy.
        List<Transform> trans;
        if (!_prefabDictionary.TryGetValue(chatDetails.chat_index, out trans))
        {
            trans = new List<Transform>();
        }
        trans.Add(chatItem.transform);
        _prefabDictionary[chatDetails.chat_index] = trans;
        
        // The failure marker starts hidden; pressing it stores a resend request that keeps the
        // original index and timestamp, then asks for confirmation.
        UIButton defeatBtn = getElement<UIButton>(chatItem.transform, "defeat");
        defeatBtn.gameObject.SetActive(false);
        defeatBtn.onClick.Add(new EventDelegate(() =>
        {
            _anewDetails = new ChatSytemData.ChatRequestDetails()
            {
                chatContent = chatDetails.chatInfo,
                chatType = chatDetails.chatType,
                index = chatDetails.chat_index,
                role_name = string.Empty,
                timeStamp = chatDetails.timeStamp,
            };
            UIMgr.Instance.PopupDialog(OnAgainSendMesg, I18N.T("prompt_info_68"), I18N.T("research_17"), I18N.T("research_16"),I18N.T("prompt_info_69"));
        }));
        // The marker is shown when ChatMessageList holds no message with this chat_index;
        // CreateSendChatResult hides it when the matching result arrives.
        if (ChatSytemData.Instance.ChatMessageList.FindAll(x => x.chat_index == chatDetails.chat_index).Count <= 0)
        {
            defeatBtn.gameObject.SetActive(true);
        }
        CommonUseInfo(chatItem, chatDetails, true);
    }

    //初始化其他玩家的聊天Prefab
    private void OnInitOtherChatPrefab(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        // A headIcon of -1 gets a localized sender name and no VIP badge. These values are written
        // onto chatDetails itself before the name label is built.
        if (chatDetails.headIcon == -1)
        {
            chatDetails.role_name = I18N.T("world_boss_20");
            chatDetails.vip_level = 0;
            chatDetails.isActiveVip = false;
        }
        UILabel lab_currentTime = getElement<UILabel>(chatItem.transform, "currentTime");
        lab_currentTime.gameObject.SetActive(false);
        UILabel roleName = getElement<UILabel>(chatItem.transform, "name"); //玩家名称
        // The name label joins an optional VIP tag, shown only when vip_level is above 0 and
        // isActiveVip is set, then the league flag in parentheses when present, then the role
        // name. Level 3 with flag AB and name X gives the VIP text followed by "(AB)X".
        roleName.text = string.Format("{0}[DEB493]{1}{2}[-]", chatDetails.vip_level > 0 && chatDetails.isActiveVip ? string.Format("[FFE91B]({0})[-]", string.Format(I18N.T("vip_name"), chatDetails.vip_level)) : string.Empty,(!string.IsNullOrEmpty(chatDetails.league_flag) ? string.Format("({0})", chatDetails.league_flag) : string.Empty), chatDetails.role_name);
        CommonUseInfo(chatItem, chatDetails);
    }

    /// <summary>
    /// Shared bubble setup: head icon, time, placement and head click. Emoji messages stop after
    /// DisposeEmoji, so DisposeChatInfo and DisposeAnchor are skipped and no bubble tap handler is
    /// bound for them.
    /// </summary>
    private void CommonUseInfo(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, bool myChat = false)
    {
        UISprite kingLogo = getElement<UISprite>(chatItem.transform, "kingLogo");
        kingLogo.gameObject.SetActive(false);
        UISprite head = getElement<UISprite>(chatItem.transform, "head");
        var back = getElement<UISprite>(chatItem.transform,   "back");
        // A headIcon of -1 uses a fixed system sprite in place of the player head group.
        if (chatDetails.headIcon != -1)
            head.transform.SetPlayerHeadIconGroup("icon", chatDetails.headIcon, chatDetails.vip_level);
        else
            head.spriteName = "Mail_system_1";
        UILabel time = getElement<UILabel>(chatItem.transform, "Label_TimeDate"); //聊天时间
        // The time label is filled only for messages listed in showTimeStamp; others stay blank.
        time.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());

        chatItem.transform.SetParent(_gridTable.transform, false); //设置父对象
        // Sibling index 0 puts the newest bubble first in the unsorted table's layout order.
        chatItem.transform.SetSiblingIndex(0);
        UIEventListener.Get(chatItem.transform.Find("head").gameObject).onClick = delegate
        {
            // A role id of 0 has no profile, so the head tap does nothing.
            if (chatDetails.role_id == 0)
                return;
            UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, chatDetails.role_id);
        };
        if (DisposeEmoji(chatItem, back, chatDetails, myChat))
            return;
        DisposeChatInfo(chatItem, back, chatDetails, myChat);
        DisposeAnchor(chatItem, back, chatDetails);
    }

    /// <summary>
    /// Chooses the bubble text and then sizes the label. The translation wins over the original
    /// when present, and JSON content may be replaced by formatted share text.
    /// </summary>
    private void DisposeChatInfo(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails, bool myChat)
    {
        ChatLabel chatInfo = getElement<ChatLabel>(chatItem.transform, "info");
        UISprite flag = getElement<UISprite>(chatItem.transform, "share");
        var info = !string.IsNullOrEmpty(chatDetails.chatTranslation) ? chatDetails.chatTranslation : chatDetails.chatInfo;
        if (StringExtend.IsJson(chatDetails.chatInfo))
        {
            JsonData jsonData = JsonMapper.ToObject(chatDetails.chatInfo);
            // An object whose flag type is not None is recorded in _shareDictionary under
            // chat_index. That entry is what later enables link clicks and disables copy for the
            // bubble.
            if (jsonData.IsObject)
            { 
                var chatFalg = ChatSytemData.Instance.GetChatFalg(jsonData);
                if (chatFalg.flagType != ChatFlagType.None)
                {
                    _shareDictionary[chatDetails.chat_index] = chatFalg;
                    // The three alliance membership types format the localized line with roleName,
                    // and a kick also uses kickName.
                    if (chatFalg.flagType == ChatFlagType.JoinAlliance || chatFalg.flagType == ChatFlagType.ExitAlliance || chatFalg.flagType == ChatFlagType.KickAlliance)
                    {
                        if (chatFalg.flagType == ChatFlagType.JoinAlliance)
                        {
                            info = string.Format("[361600]{0}[-]", string.Format(I18N.T("mail_7_1"), jsonData["roleName"]));
                        }
                        else if (chatFalg.flagType == ChatFlagType.ExitAlliance)
                        {
                            info = string.Format("[361600]{0}[-]", string.Format(I18N.T("mail_7_2"), jsonData["roleName"]));
                        }
                        else
                        { 
                            info = string.Format("[361600]{0}[-]", string.Format(I18N.T("union_183"), jsonData["roleName"], jsonData["kickName"]));
                        }
                    }
                    else if(chatFalg.flagType != ChatFlagType.ChatFirstAttackMonster && chatFalg.flagType != ChatFlagType.ChatLastAttackMonster)
                    {
                        var shareTitle = !string.IsNullOrEmpty(chatDetails.chatTranslation) ? chatDetails.chatTranslation : chatFalg.flagContent;
                        info = string.Format("[361600]{0}[-] [0a28b6][url=/][u]{1}[-][/url][/u]", shareTitle.Replace("^", "\n"), chatFalg.customContent);
                    }
                    else
                    {
                        // For the two monster types, arg is cast to ChatAttackMonster. The monster
                        // name is read from the map_boss config and localized, and the link shows
                        // its K, X and Y position.
                        ChatSytemData.ChatAttackMonster monsterInfo = (ChatSytemData.ChatAttackMonster) chatFalg.arg;
                        int _monsterId = monsterInfo.MonsterId;
                        var attackMonster = ConfigMgr.Instance.getValue(_monsterId, "key_name", "map_boss");
                        string monsterName = I18N.T(attackMonster);
                        if(chatFalg.flagType == ChatFlagType.ChatFirstAttackMonster)
                            info = "[361600]" + string.Format(I18N.T("chat_monster_01"),monsterName) + string.Format("[-][0a28b6][url=/][u]K:{0} X:{1} Y:{2}[-][/url][/u]", monsterInfo.Sp.king, monsterInfo.Sp.x, monsterInfo.Sp.y);
                        else
                            info = "[361600]" + string.Format(I18N.T("chat_monster_02"), monsterName) + string.Format("[-][0a28b6][url=/][u]K:{0} X:{1} Y:{2}[-][/url][/u]", monsterInfo.Sp.king, monsterInfo.Sp.x, monsterInfo.Sp.y);
                    }
                    // The share icon stays hidden here, even though a click handler is attached to
                    // it below.
                    flag.gameObject.SetActive(false);
                    chatInfo.color = Color.white;
                
                    UIEventListener.Get(flag.gameObject).onClick = delegate
                    {
                        OnFlagParse(_shareDictionary[chatDetails.chat_index], chatDetails.role_id);
                    };
                }
            }
            else
            {
                flag.gameObject.SetActive(false);
            }
        }
        else
        {
            //显示翻译
            if (!myChat && chatDetails.chatType != ChatMessageType.System)
            {
                var transList = getElement<UISprite>(chatItem, "Translate");
                transList.gameObject.SetActive(true);
                UIEventListener.Get(transList.gameObject).onClick = delegate
                {
                    var selectBubble = chatDetails;
                    var selectChar = chatItem;
                    if (_translateTimer != -1)
                    {
                        TimerMgr.Instance.RemoveTimer(_translateTimer);
                        _translateTimer = -1;
                    }
                    if (!string.IsNullOrEmpty(selectBubble.chatTranslation))
                    {
                        DisposeTranslate(selectChar, selectBubble);
                        return;
                    }
                    TranslationApi.Translation(chatDetails.chatInfo, (s, language) =>
                    {
                        DisposeTranslate(s, language, chatItem, chatDetails);
                    });
                    _translateTimer = TimerMgr.Instance.AddTimer(() =>
                    {
                        if (selectChar && string.IsNullOrEmpty(selectBubble.chatTranslation))
                        {
                            UIMgr.Instance.AddMainUINotify(I18N.T("translation_7"));
                        }
                        return false;
                    }, 5);
                };
            }
            flag.gameObject.SetActive(false);
        }

        // Line spacing is 0 while the text is measured. If the processed height fits within one
        // font size, the text is a single line: the label resizes freely and drops its anchor on
        // the far side (left for own bubbles, right for others), so the bubble shrinks to the
        // text.
        chatInfo.spacingY = 0;
        chatInfo.text = info;
        chatInfo.alignment = NGUIText.Alignment.Left;
        chatInfo.ProcessText();
        if (chatInfo.localSize.y <= chatInfo.fontSize)
        {
            chatInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
            if (myChat)
                chatInfo.leftAnchor.target = null;
            else
                chatInfo.rightAnchor.target = null;
        }


        chatInfo.ShowEmotionLabel(info, Face);
        // Spacing returns to 5 after the emoji rendering.
        chatInfo.spacingY = 5;
    }

    /// <summary>
    /// Re-anchors the bubble background after the text is set, extends it below the translation
    /// source label when a translation exists, and then binds the tap handler.
    /// </summary>
    private void DisposeAnchor(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails)
    {
        back.ResetAndUpdateAnchors();
        UILabel translateAchis = getElement<UILabel>(chatItem.transform, "translate_Label");
        translateAchis.gameObject.SetActive(!string.IsNullOrEmpty(chatDetails.chatTranslation));
        if (!string.IsNullOrEmpty(chatDetails.chatTranslation))
        {
            back.bottomAnchor.target = translateAchis.transform;
            back.bottomAnchor.absolute = -12;
            translateAchis.text = chatDetails.chatTranslationSource;
            translateAchis.ProcessText();
            // The background is widened only when it is within 50 of the label width: its right
            // anchor offset becomes the label width minus 35. A label of 200 against a background
            // of 240 gives 240 <= 250, so the offset is set to 165.
            if (back.width <= translateAchis.width + 50)
            {
                back.rightAnchor.absolute = translateAchis.width - 35;
            }
            back.ResetAndUpdateAnchors();
        }

        BindChatEvent(chatItem.transform, chatDetails);
    }

    /// <summary>
    /// A tap on the background first checks for a link under the pointer. With a share entry it
    /// runs the flag action and does not open the tools panel.
    /// </summary>
    private void BindChatEvent(Transform chat, ChatSytemData.ChatMessageDetails chatDetails)
    {
        UIEventListener.Get(chat.Find("back").gameObject).onClick = delegate
        {
            if (!string.IsNullOrEmpty(chat.Find("info").GetComponent<UILabel>().GetUrlAtPosition(UICamera.lastWorldPosition)) &&
                _shareDictionary.ContainsKey(chatDetails.chat_index))
            {
                OnFlagParse(_shareDictionary[chatDetails.chat_index], chatDetails.role_id);
                return;
            }
            if (chatDetails.role_id == 0)
                return;
            _copyButton.isEnabled = !_shareDictionary.ContainsKey(chatDetails.chat_index);
            // The panel is first parented to the bubble's tools child without keeping world
            // position, which places it there. It is then moved under the overlay keeping world
            // position, so it stays over the bubble while belonging to _closeTools.
            _chatTools.transform.SetParent(chat.Find("tools"), false);
            _chatTools.transform.SetParent(_closeTools, true);
            _closeTools.gameObject.SetActive(true);
            // Stopping updates here freezes the list layout until OnCloseTools resets the flag.
            _updateChat = false;
            _selectBubble = chatDetails;
            _selectChar = chat;
            _shieldLabel.text = !ChatSytemData.Instance.shieldUserList.Contains(_selectBubble.role_id)
                ? I18N.T("chat_18")
                : I18N.T("chat_15");
            // For the player's own message, mail, block and translate are disabled; copy depends
            // only on whether the message is a share.
            if (chatDetails.role_id == DataMgr.Instance.UserData.UserId)
            {
                _email.isEnabled = false;
                _shield.isEnabled = false;
                _translate.isEnabled = false;
            }
            else
            {
                _email.isEnabled = true;
                _shield.isEnabled = true;
                _translate.isEnabled = true;
                _translateLabel.text = !string.IsNullOrEmpty(chatDetails.chatTranslation) ? I18N.T("translation_2") : I18N.T("translation_1");
            }
        };
    }

    /// <summary>
    /// Forces every child widget, inactive ones included, to update anchors every frame and applies
    /// one update now. After 0.18 s each surviving widget goes back to updating on enable.
    /// </summary>
    private void UpdateAchor(GameObject chatItem)
    {
        var widgtes = chatItem.GetComponentsInChildren<UIWidget>(true);
        int widgtesCount = widgtes.Length;
        for (int i = 0; i < widgtesCount; i++)
        {
            UIWidget widget = widgtes[i];
            widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            widget.UpdateAnchors();
            TimerMgr.Instance.AddTimer(() =>
            {
                if (!widget)
                    return false;
                widget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                return false;
            }, 0.18f);
        }
    }

    #endregion

    #region UI Event

    //弹出打开好求列表
    private void OpenFriendUi()
    {   
        UIMgr.Instance.Open(EUIPage.UI_PrivateFriendList);
    }

    //转换时间戳 格式
    private string GetTime(string timeStamp)
    {
        if (string.IsNullOrEmpty(timeStamp) || int.Parse(timeStamp) == 0)
            return string.Empty;
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dateStart.Add(toNow).ToString("yyyy/M/d HH:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
    }
    
    //切换到联盟聊天方式
    private void SwitChatTypeByAlliance()
    {
        if (!_allianceButton.value)
            return;
        if (DataMgr.Instance.UserData.LeagueId <= 0)
        {
            _kingdomButton.value = true;
            ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
            _bottomTra.gameObject.SetActive(true);
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                GetHistoryChatDetails(); //更新聊天信息
                DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.ChatSystem; //统计加入联盟渠道
                UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
                return;
            }
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_3"));
            return;
        }
        _bottomTra.gameObject.SetActive(true);
        // The input mask is shown while NewName is false; ChatTypeChanged is dispatched only after
        // the list has been rebuilt.
        _mask.gameObject.SetActive(!ChatSytemData.Instance.NewName);
        ChatSytemData.Instance.chatType = ChatMessageType.Alliance;
        GetHistoryChatDetails(); //更新聊天信息
        EventMgr.Instance.DispatchEvent(new CoreEvent<ChatMessageType>(GameEventType.ChatTypeChanged,
            ChatMessageType.Alliance));
    }

    //切换到国家聊天方式
    private void SwitChatTypeByKingdon()
    {
        if (_kingdomButton.value)
        {
            // In the kingdom channel the input mask covers the box when the player is below
            // chatLimit.chat_level or NewName is false.
            _mask.gameObject.SetActive(DataMgr.Instance.UserData.Level < ChatSytemData.Instance.chatLimit.chat_level || !ChatSytemData.Instance.NewName);
            ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
            GetHistoryChatDetails(); //更新聊天信息
            _bottomTra.gameObject.SetActive(true);
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChatMessageType>(GameEventType.ChatTypeChanged,
                ChatMessageType.Kingdom));
        }
    }
    //切换到私聊聊天方式
    private void SwitChatTypeByPrivate()
    {
        if (_privateChatToggle.value)
        {
            // The private channel has no input row, so the bottom bar and mask are hidden before
            // the conversation rows are built.
            _bottomTra.gameObject.SetActive(false);
            _mask.gameObject.SetActive(false);
            ChatSytemData.Instance.chatType = ChatMessageType.ViewWhisper;
            GetPrivateChatDetail(); //更新聊天信息
        }
    }

    //发送聊天文字信息
    private void SendChatDetails()
    {
        // Sends the typed text once CheckSendCondition passes. The filtered text goes out as
        // typed; the stripped copy is used only to reject input that has no content once spaces
        // and the listed backslash sequences are removed.
        if (!ChatSytemData.Instance.CheckSendCondition())
            return;
        var input = UIUsefulTool.FilterSensitiveWord(_chatInput.value);
        var trim = input.Replace("\\n", string.Empty).Replace(" ", string.Empty).Replace("\\t", string.Empty)
            .Replace("\\r", string.Empty);
        if (string.IsNullOrEmpty(trim))
        {
            _chatInput.value = string.Empty;
            return;
        }

        // Index comes from ChatSytemData; the send result carries it back and CreateSendChatResult
        // uses it to find the bubble.
        var chatRequestDetails = new ChatSytemData.ChatRequestDetails
        {
            chatContent = input,
            chatType = ChatSytemData.Instance.chatType,
            index = ChatSytemData.Instance.Index,
            role_name = string.Empty,
            timeStamp = ConvertDateTimeInt(DateTime.Now),
        };
        ChatSytemData.Instance.Send_Chat_Request(chatRequestDetails);
        _chatInput.value = string.Empty;
        _chatLabel.text = I18N.T("chat_8");
    }

    /// <summary>
    /// Same send path as typed text with the same condition, but the input box is left unchanged.
    /// </summary>
    private void SendChatEmoji(string emoji)
    {
        if (!ChatSytemData.Instance.CheckSendCondition())
            return;
        if (string.IsNullOrEmpty(emoji))
            return;
        var chatRequestDetails = new ChatSytemData.ChatRequestDetails
        {
            chatContent = emoji,
            chatType = ChatSytemData.Instance.chatType,
            index = ChatSytemData.Instance.Index,
            role_name = string.Empty,
            timeStamp = ConvertDateTimeInt(System.DateTime.Now),
        };
        ChatSytemData.Instance.Send_Chat_Request(chatRequestDetails);
    }

    //插入聊天信息
    private void GetChatDetails(GameObject go)
    {
        _chatLabel.ShowEmotionLabel(_chatInput.value, Face);
        int charBytes = System.Text.Encoding.UTF8.GetBytes(_chatInput.value).Length;
        if (charBytes > 150)
        {
            _chatInput.value = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(_chatInput.value), 0, 150);
        }
    }

    //发送聊天请求后返回的结果
    private void SendChatResult(CoreEvent<ChatSytemData.ChatRequestDetails> detailses)
    {
        ChatSytemData.ChatRequestDetails detailse = detailses.Data;
        CreateSendChatResult(detailse, true);
        
    }

    /// <summary>
    /// If bubbles exist for the result's index, their time labels are refreshed and their failure
    /// markers hidden. Otherwise a bubble is created from the last message GetChatMessageDetails
    /// returns, and the view is laid out again.
    /// </summary>
    private void CreateSendChatResult(ChatSytemData.ChatRequestDetails detailse, bool checkTimer = false)
    {
        var chatDetails = ChatSytemData.Instance.GetChatMessageDetails(detailse);
        if (checkTimer)
        {
            // CheckChatTimer runs before the time labels are written, and those labels read
            // showTimeStamp.
            ChatSytemData.Instance.CheckChatTimer(chatDetails);
        }
        if (_prefabDictionary.ContainsKey(detailse.index))
        {
            var prefabList = _prefabDictionary[detailse.index];
            for (var i = 0; i < prefabList.Count; i++)
            {
                UILabel time = getElement<UILabel>(prefabList[i], "Label_TimeDate");
                if (time)
                {
                    time.text =  !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());
                }
                // Entries can point at destroyed bubbles, so each one is tested before its failure
                // marker is touched.
                if (prefabList[i])
                    prefabList[i].Find("defeat").gameObject.SetActive(false); //隐藏发送失败的标记
            }
        }
        else
        {
            Log.E("_prefabDictionary not ContainsKey {0} (detailse.index)", detailse.index);
            var muList = ChatSytemData.Instance.GetChatMessageDetails(chatDetails); //根据结果创建聊天对象
            CreateChatPrefab(muList[muList.Count - 1]); //实例化一个Chat Prefab
            _gridTable.Reposition();
            _chatScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Ignores null or empty payloads and calls made before Open created the index. Every own
    /// bubble for each listed chat_index is destroyed and its entry removed, then the tools panel
    /// is always closed.
    /// </summary>
    private void RemoveChatPrefab(CoreEvent<List<ChatSytemData.ChatMessageDetails>> chatDetails)
    {
        if (chatDetails.Data == null || chatDetails.Data.Count <= 0 || _prefabDictionary == null)
            return;
        int length = chatDetails.Data.Count;
        for (int i = 0; i < length; i++)
        {
            if (_prefabDictionary.ContainsKey(chatDetails.Data[i].chat_index))
            {
                List<Transform> dePrefabs = _prefabDictionary[chatDetails.Data[i].chat_index];
                for (int j = 0; j < dePrefabs.Count; j++)
                {
                    if (dePrefabs[j] != null)
                        dePrefabs[j].DestroyImmediateObj();
                }
                _prefabDictionary.Remove(chatDetails.Data[i].chat_index);
            }
        }
        OnCloseTools();
    }

    /// <summary>
    /// 将 DateTime 转换为10位 Unix 时间戳
    /// </summary>
    /// <param name="time">The time.</param>
    /// <returns></returns>
    private int ConvertDateTimeInt(System.DateTime time)
    {
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (int) ((time - dateStart).TotalSeconds);
    }

    /// <summary>
    /// The payload is ignored; only the last entry of ChatMessageList becomes a bubble, and
    /// CreateChatPrefab drops it if it belongs to another channel.
    /// </summary>
    private void OnUpChatInfo(CoreEvent<List<ChatSytemData.ChatMessageDetails>> e)
    {
        var chatDetailses = ChatSytemData.Instance.ChatMessageList;
        if (chatDetailses.Count <= 0)
            return;
        CreateChatPrefab(chatDetailses[chatDetailses.Count - 1]);
        // While the tools panel is open the bubble is still added, but the layout pass is skipped
        // until OnCloseTools repositions.
        if (!_updateChat)
            return;
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!_gridTable)
                return false;
            _gridTable.Reposition();
            return false;
        }, 0.18f);
    }

    /// <summary>
    /// Only a dialog result of 1 resends. The stored request keeps the original index, so its
    /// result updates the existing bubble instead of adding one.
    /// </summary>
    private void OnAgainSendMesg(int ret)
    {
        if (ret == 1)
        {
            //重新发送留言
            ChatSytemData.Instance.Send_Chat_Request(_anewDetails);
        }
    }

    #endregion

    #region Tools Event

    //关闭工具条
    private void OnCloseTools()
    {
        if (_chatTools == null)
            return;
        _updateChat = true;
        _chatTools.transform.SetParent(_tools, false);
        _closeTools.gameObject.SetActive(false);
        _chatTools.transform.localPosition = Vector3.zero;
        _selectBubble = new ChatSytemData.ChatMessageDetails();
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!_gridTable)
                return false;
            _gridTable.Reposition();
            return false;
        }, 0.05f);
    }

    /// <summary>
    /// Runs the share action for a flag: position and monster types jump to K, X and Y and close
    /// the chat, war reports send a request with the arg text and sender id, alliance shares open
    /// that alliance and show the main menu, and mass shares fetch mass data. Other types do
    /// nothing.
    /// </summary>
    private void OnFlagParse(ChatSytemData.ChatFlag chatFlag, int roleId)
    {
        switch (chatFlag.flagType)
        {
            case ChatFlagType.SharePosition:
            case ChatFlagType.WorldBossPos:
                var position = (ChatSytemData.SharePosition)chatFlag.arg;
                UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(position.king,new Vctor2( position.x, position.y), true);
                Close();
                break;
            case ChatFlagType.ChatFirstAttackMonster:
            case ChatFlagType.ChatLastAttackMonster:
                var attackInfo = (ChatSytemData.ChatAttackMonster) chatFlag.arg;
                UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(attackInfo.Sp.king,new Vctor2(attackInfo.Sp.x, attackInfo.Sp.y), true);
                Close();
                break;
            case ChatFlagType.WarCommunique:
                ChatSytemData.Instance.Send_Chat_WarWold_Request(chatFlag.arg +string.Empty, roleId);
                break;
            case ChatFlagType.ShareAlliance:
                UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, Convert.ToInt32(chatFlag.arg));
                UIData uiData = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
                if (uiData != null)
                    UIMgr.Instance.Show(EUIPage.UI_MainMenu);
                break;
            case ChatFlagType.ShareMass:
                BattleMassDataMgr.Instance.Get_Battle_Mass_MessageEx(Convert.ToInt32(chatFlag.arg));
                break;
        }
    }

    /// <summary>
    /// Hides the mask's dialog layer and then the mask itself.
    /// </summary>
    private void CloseMask()
    {
        _mask.GetChild(0).gameObject.SetActive(false);
        _mask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Translation callback: if the bubble has been destroyed meanwhile, nothing is stored.
    /// Otherwise the text and language are saved on the message and the bubble is redrawn with the
    /// translation as the link title source.
    /// </summary>
    private void DisposeTranslate(string source,string language, Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        if (!chatItem)
            return;
        chatDetails.chatTranslation = source;
        chatDetails.chatTranslationSource = language;
        DisposeTranslate(chatItem, chatDetails, source, true);
    }

    /// <summary>
    /// Reverts to the original: clears the stored translation and redraws. Share messages use their
    /// flagContent as the title; others use an empty source that the redraw does not read.
    /// </summary>
    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        if (!chatItem)
            return;
        chatDetails.chatTranslation = string.Empty;
        chatDetails.chatTranslationSource = string.Empty;
        var title = string.Empty;
        if (_shareDictionary.ContainsKey(chatDetails.chat_index))
        {
            title = _shareDictionary[chatDetails.chat_index].flagContent;
        }
        DisposeTranslate(chatItem, chatDetails, title, false);
    }

    /// <summary>
    /// Common redraw for both directions. The text is the translation or the original, except that
    /// share messages are rebuilt from the given source with '^' as line breaks plus their link.
    /// The label and then the translation label are laid out, three anchor levels are refreshed,
    /// and the tools panel is closed.
    /// </summary>
    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, string source, bool isTranslate)
    {
        ChatLabel chatInfo = getElement<ChatLabel>(chatItem, "info");
        UISprite flag = getElement<UISprite>(chatItem, "share");
        var chatTlempInfo = isTranslate ? chatDetails.chatTranslation : chatDetails.chatInfo;
        UISprite back = getElement<UISprite>(chatItem,   "back");
        if (_shareDictionary.ContainsKey(chatDetails.chat_index))
        {
            var chatFlag = _shareDictionary[chatDetails.chat_index];
            chatTlempInfo = string.Format("[361600]{0}[-] [0a28b6][url=/][u]{1}[-][/url][/u]", source.Replace("^", "\n"), chatFlag.customContent);
            chatInfo.color = Color.white;
        }
        else
        {
            flag.gameObject.SetActive(false);
        }
        DisposeTranslate(chatItem, chatTlempInfo);
        DisposeTranslate(chatItem, chatDetails, chatInfo.transform, isTranslate);
        chatInfo.ResetAndUpdateAnchors();
        back.ResetAndUpdateAnchors();
        chatItem.GetComponent<UIWidget>().ResetAndUpdateAnchors();
        OnCloseTools();
    }

    /// <summary>
    /// Lays out the info label for new text. The label is measured before its text changes, so the
    /// branch depends on whether the current text is a single line.
    /// </summary>
    private void DisposeTranslate(Transform chatItem, string chatTlempInfo)
    {
        if (!chatItem)
            return;
        var chatInfo = getElement<ChatLabel>(chatItem, "info");
        bool act = false;
        chatInfo.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        chatInfo.ProcessText();
        if (chatInfo.localSize.y <= chatInfo.fontSize)
        {
            // act marks new text with a line break whose first line alone still fits on one line;
            // it selects the fixed layout at the end.
            if (chatTlempInfo.Contains("\n"))
            {
                act = true;
            }
            chatInfo.spacingY = 0;
            if (act)
            {
                chatInfo.text = chatTlempInfo.Split('\n')[0];
                chatInfo.ProcessText();
                if (chatInfo.localSize.y > chatInfo.fontSize)
                {
                    act = false;
                }
            }

            // If the full new text fits on one line, the label resizes freely and drops its right
            // anchor. Multi-line text without act gets a right anchor offset of -118 after the
            // emoji rendering.
            chatInfo.text = chatTlempInfo;
            chatInfo.alignment = NGUIText.Alignment.Left;

            chatInfo.ProcessText();
            if (chatInfo.localSize.y <= chatInfo.fontSize)
            {
                chatInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
                chatInfo.rightAnchor.target = null;
            }
            chatInfo.ShowEmotionLabel(chatTlempInfo, Face);
            chatInfo.ProcessText();
            if (chatInfo.localSize.y > chatInfo.fontSize && !act)
            {
                chatInfo.rightAnchor.absolute = -118;
            }
            chatInfo.spacingY = 5;
            // For act, anchors are applied once and updates return to on enable, with free
            // resizing.
            if (act && chatInfo)
            {
                chatInfo.ResetAndUpdateAnchors();
                chatInfo.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                chatInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
            }
        }
        else
        {
            chatInfo.rightAnchor.target = null;
            chatInfo.ShowEmotionLabel(chatTlempInfo, Face);
            chatInfo.ProcessText();
            chatInfo.ResetAndUpdateAnchors();
            chatInfo.updateAnchors = UIRect.AnchorUpdate.OnEnable;
        }
    }

    /// <summary>
    /// With a translation, the source label is shown, the background bottom is anchored to it at
    /// -12, and the width rule from DisposeAnchor applies. Without one, the label is hidden and the
    /// background is anchored back to the text at -14, with the right offset set to 22.
    /// </summary>
    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, Transform label, bool isTranslate)
    {
        UILabel translateAchis = getElement<UILabel>(chatItem, "translate_Label");
        var back = getElement<UISprite>(chatItem,   "back");
        if (isTranslate)
        {
            translateAchis.gameObject.SetActive(true);
            translateAchis.text = chatDetails.chatTranslationSource;
            translateAchis.ProcessText();
            back.bottomAnchor.target = translateAchis.transform;
            back.bottomAnchor.absolute = -12;
            back.ResetAndUpdateAnchors();
            if (back.width <= translateAchis.width + 50)
            {
                back.rightAnchor.absolute = translateAchis.width - 35;
            } 
        }
        else
        {
            translateAchis.gameObject.SetActive(false);
            back.bottomAnchor.target = label;
            back.bottomAnchor.absolute = -14;
            back.rightAnchor.absolute = 22;
        }
    }

    /// <summary>
    /// Returns true when the whole message exactly matches an emojiList entry. The text, share and
    /// translation widgets are then hidden and the sprite is shown, named from the content without
    /// brackets, so "[abc]" shows sprite abc.
    /// </summary>
    private bool DisposeEmoji(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails, bool myChat)
    {
        var emojiSprite = getElement<UISprite>(chatItem, "emoji");
        emojiSprite.gameObject.SetActive(false);
        if (ChatSytemData.Instance.emojiList.Contains(chatDetails.chatInfo))
        {
            getElement<ChatLabel>(chatItem.transform, "info").gameObject.SetActive(false);
            getElement<UISprite>(chatItem.transform, "share").gameObject.SetActive(false);
            getElement<UILabel>(chatItem.transform, "translate_Label").gameObject.SetActive(false);
            emojiSprite.gameObject.SetActive(true);
            emojiSprite.spriteName = chatDetails.chatInfo.Replace("[", string.Empty).Replace("]", string.Empty);
            // The background wraps the sprite: own bubbles anchor their left edge at -14, others
            // their right edge at 18, and both anchor their bottom at -10.
            if (myChat)
            {
                back.leftAnchor.target = emojiSprite.transform;
                back.leftAnchor.absolute = -14;
            }
            else
            {
                back.rightAnchor.target = emojiSprite.transform;
                back.rightAnchor.absolute = 18;
            }
            back.bottomAnchor.target = emojiSprite.transform;
            back.bottomAnchor.absolute = -10;
            back.ResetAndUpdateAnchors();
            return true;

        }
        return false;
    }

    #endregion
}
