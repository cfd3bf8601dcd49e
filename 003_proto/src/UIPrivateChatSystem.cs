/*
 * Shows the whisper conversation with the one player passed in as privateFriendData, and lets the
 * user send text or emoji to that player. Opening loads the PrivatechatUI prefab. fillContent then
 * looks up the widgets, binds the handlers and rebuilds the bubble list from
 * ChatSytemData.ChatMessageList, keeping only whispers to or from that player. Each bubble is
 * cloned from one of two templates and laid out by CommonUseInfo, which handles emoji, text or
 * share flags, and anchors. Own bubbles are recorded by chat_index in _prefabDictionary, so that
 * send results and removal events can find them later. One tools popup (copy, mail, block,
 * translate) is moved onto whichever bubble is clicked and acts on _selectBubble, and _updateChat
 * pauses grid repositioning while that popup is open.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using System.Text;

public class UIPrivateChatSystem : UIBase
{
    //------------------------------------------------------ Prefab
    private Transform _myChatPrefab;
    /// <summary>
    /// Template cloned for the friend's bubbles; OnInitOtherChatPrefab clones it only after the
    /// sender check passes.
    /// </summary>
    private Transform _otherRoleChatPrefab;
    /// <summary>
    /// Shared tools popup. It rests under _tools, and BindChatEvent moves it onto a bubble's
    /// "tools" child and then under _closeTools; OnCloseTools puts it back.
    /// </summary>
    private Transform _chatTools;
    //------------------------------------------------------ 
    private UIScrollView _chatScrollView;
    private UIInput _chatInput;
    private UIButton _sendChatInfo;
    private UIButton _friendButton;
    private UIButton _closeButton;
    private UILabel _titleLabel;
    private UITable _gridTable;
    /// <summary>
    /// Overlay on the input that renders the typed value with emotion sprites; it is reset to the
    /// chat_8 placeholder after each send result.
    /// </summary>
    private ChatLabel _chatLabel;
    /// <summary>
    /// Emotion source passed to every ShowEmotionLabel call, for both the input overlay and the
    /// bubble labels.
    /// </summary>
    public Transform Face;
    private Transform _chatPrefabLit;
    /// <summary>
    /// Loading cover shown while the history list is rebuilt, and hidden by the delayed reposition
    /// in GetHistoryChatDetails.
    /// </summary>
    private Transform _chatMask;
    /// <summary>
    /// Maps chat_index to the bubble transforms created for it. Only own bubbles are added, in
    /// OnInitMyChatPrefab, and the map is cleared when the window closes.
    /// </summary>
    private Dictionary<ulong, List<Transform>> _prefabDictionary;
    /// <summary>
    /// False while the tools popup is open. It suppresses the immediate grid reposition in
    /// GetHistoryChatDetails and the delayed one in OnUpChatInfo, so the bubble under the popup
    /// does not move.
    /// </summary>
    private bool _updateChat;
    private Transform _closeTools;
    private Transform _tools;
    /// <summary>
    /// Message behind the bubble whose tools popup is open; OnCloseTools replaces it with an empty
    /// instance.
    /// </summary>
    private ChatSytemData.ChatMessageDetails _selectBubble;
    /// <summary>
    /// Transform of the bubble whose tools popup is open; the translate button writes its result
    /// into this bubble.
    /// </summary>
    private Transform _selectChar;
    private UIButton _copyButton;
    private UIButton _email;
    private UIButton _shield;
    private UIButton _translate;
    private UILabel _translateLabel;
    /// <summary>
    /// Maps chat_index to the ChatFlag parsed from a JSON message body whose flag type is not None.
    /// A key here decides link handling, disables copy, and supplies the text to translate.
    /// </summary>
    private Dictionary<ulong, ChatSytemData.ChatFlag> _shareDictionary;
    /// <summary>
    /// Request rebuilt from a failed bubble; OnAgainSendMesg sends it if the resend dialog is
    /// confirmed.
    /// </summary>
    private ChatSytemData.ChatRequestDetails _anewDetails;
    /// <summary>
    /// Cover over the input, shown when the player is below chat_level or NewName is false;
    /// clicking it leads to the rename page.
    /// </summary>
    private Transform _mask;
    private UILabel _shieldLabel;
    //------------------------------------------------------ emoji
    private Transform _emojiTransform;
    private Transform _openEmoji;
    private Transform _closeEmoji;
    private UITable _emojiTable;
    /// <summary>
    /// Id of the pending five-second translation timeout, or -1 when none is pending. Starting a
    /// new translation removes the previous timer first, so at most one is tracked.
    /// </summary>
    private int _translateTimer = -1;

    /// <summary>
    /// Friend whose conversation is shown. Its UserId filters the history and is the role_id put on
    /// every outgoing request.
    /// </summary>
    private privateFriendData playerData;
    /// <summary>
    /// Creates both lookups and re-enables repositioning before the base open, then requests the
    /// PrivatechatUI prefab from ui.ab with onLoadRes as the callback.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        _prefabDictionary = new Dictionary<ulong, List<Transform>>();
        _shareDictionary = new Dictionary<ulong, ChatSytemData.ChatFlag>();
        _updateChat = true;

        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "PrivatechatUI" });
    }

    /// <summary>
    /// Warning popup that offers to send the typed text as mail; the Show_PriOpenEmail event shows
    /// it.
    /// </summary>
    private Transform SecondPop;
    private UIButton btn_conf;

    /// <summary>
    /// Each listener added here has a matching removal in removeEventListener; adding one without
    /// the other leaves a handler bound after the window closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<ChatSytemData.ChatRequestDetails>((int)EEvents.BackChatResult, SendChatResult);
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>((int)EEvents.BackChatMessage,
            OnUpChatInfo);
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>((int)EEvents.RemoveChatPrefab,
            RemoveChatPrefab);

        EventMgr.Instance.AddEventListener<bool>((int)EEvents.Show_PriOpenEmail, OffLine_OpenEmail);
    }

    /// <summary>
    /// 填充页面上描述的显示数据
    /// </summary>
    protected override void fillContent()
    {
        // m_privateChatID tells the chat data which conversation is open; the close button sets it
        // back to 0.
        playerData = GetArgData<privateFriendData>();
        ChatSytemData.Instance.m_privateChatID = playerData.UserId;
        _closeButton = getElement<UIButton>("Top/btn_Close");
        _friendButton = getElement<UIButton>("Top/btn_friend");
        _titleLabel = getElement<UILabel>("Top/lbl_Title");
        _myChatPrefab = getElement<Transform>("tools/Info");
        _otherRoleChatPrefab = getElement<Transform>("tools/otherInfo");
        _chatScrollView = getElement<UIScrollView>("Mid/DragPanel/Panel");
        _chatInput = getElement<UIInput>("Bottom/emoji/ExtInput/Input");
        _chatTools = getChild("tools/toolsTips");
        _chatLabel = getElement<ChatLabel>(_chatInput.transform, "Label_bg");
        _sendChatInfo = getElement<UIButton>("Bottom/emoji/Btn_HelpAll");
        _gridTable = getElement<UITable>(_chatScrollView.transform, "Grid");
        // Sorting None makes the table follow sibling order, which CommonUseInfo controls by
        // inserting each bubble at index 0.
        _gridTable.sorting = UITable.Sorting.None;
        Face = getChild("tools/face");
        _chatPrefabLit = getElement<Transform>("tools/chatList");
        _chatMask = getElement<Transform>("Mid/DragPanel/mask");
        _closeTools = getElement<Transform>("closeTools");
        _tools = getElement<Transform>("tools");
        _mask = getElement<Transform>("Bottom/emoji/ExtInput/mask");
        _emojiTransform = getElement<Transform>("Bottom/emoji");
        _openEmoji = getElement<Transform>("Bottom/emoji/ExtInput/Btn_icon");
        _closeEmoji = getElement<Transform>("Bottom/emoji/close");
        _emojiTable = getElement<UITable>("Bottom/emoji/emoji/Panel/Grid");
        _closeTools.gameObject.SetActive(false);
        _chatPrefabLit.gameObject.SetActive(true);
        getElement<UILabel>("Title_name/Lbl").text = playerData.Name;
        _titleLabel.text = I18N.T("chat_21");
        _chatLabel.text = I18N.T("chat_8");
        InitSecondPop();
        var v = getElement<UILabel>("Bottom/emoji/Btn_HelpAll/Label");
        v.text = I18N.T("chat_13");
        v = getElement<UILabel>(_chatTools.transform, "mask/Division_copy/copy");
        v.text = I18N.T("chat_16");
        v = getElement<UILabel>(_chatTools.transform, "mask/Division_email/email");
        v.text = I18N.T("chat_17");
        _shieldLabel = getElement<UILabel>(_chatTools.transform, "mask/Division_shield/shield");

        // BindComponentEvent also builds the history through SwitChatTypeByPrivate, so the bubbles
        // exist before the tools popup handlers are bound.
        BindComponentEvent();
        BindToolsEvent();

        // Uses the same gate as SwitChatTypeByPrivate: too low a level or no new name shows the
        // input cover and opens the rename item page at once.
        if (DataMgr.Instance.UserData.Level < ChatSytemData.Instance.chatLimit.chat_level ||
            !ChatSytemData.Instance.NewName)
        {
            _mask.gameObject.SetActive(true);
            UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName);
        }
    }

    /// <summary>
    /// Fills the warning popup's texts. Confirm opens the mail writer through OpenEmail, and a tap
    /// on the popup's own mask only hides it.
    /// </summary>
    private void InitSecondPop()
    {
        SecondPop = getChild("Warning");
        var v = getElement<UILabel>(SecondPop, "lbl_Title");
        v.text = I18N.T("chat_19");
        v = getElement<UILabel>(SecondPop, "lbl_Content");
        v.text = I18N.T("chat_20");
        v = getElement<UILabel>(SecondPop, "Btn_Confirm/Label");
        v.text = I18N.T("prompt_info_44");
        btn_conf = getElement<UIButton>(SecondPop, "Btn_Confirm");
        SetButtonClickEvent(btn_conf, OpenEmail);

        var e = this.getElement<UISprite>(SecondPop, "Mask");
        UIEventListener.Get(e).onClick = delegate { SecondPop.gameObject.SetActive(false); };
    }

    private void OpenEmail()
    {
        // The mail is addressed to the friend with title chat_21 and type 2, and the current input
        // becomes the body, so the unsent text carries over.
        var v = new Email_User_info(playerData.UserId, playerData.Name, I18N.T("chat_21"), 2, _chatInput.value);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, v);
        SecondPop.gameObject.SetActive(false);
    }

    public void OffLine_OpenEmail(CoreEvent<bool> e)
    {
        // Only a true payload shows the warning; false leaves it as it is.
        if (e.Data)
        {
            SecondPop.gameObject.SetActive(true);
        }
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>((int)EEvents.Show_PriOpenEmail, OffLine_OpenEmail);

        EventMgr.Instance.RemoveEventListener<ChatSytemData.ChatRequestDetails>((int)EEvents.BackChatResult, SendChatResult);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>((int)EEvents.BackChatMessage,
            OnUpChatInfo);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>((int)EEvents.RemoveChatPrefab,
            RemoveChatPrefab);
    }


    /// <summary>
    /// A user-name change hides the input cover that the rename prompt was opened for.
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);
        var att = context.Att;

        if (att == UserGameDataAtt.UserName)
        {
            CloseMask();
        }
    }

    public override void ClickReturnBack()
    {
        // Back first closes the mask if it is shown, and leaves the window open.
        if (_mask && _mask.gameObject.activeSelf)
        {
            _mask.gameObject.SetActive(false);
            return;
        }
        // Drops the transform references before closing; the close button does the same.
        _prefabDictionary.Clear();
        Close();
    }

    //----------------------------------BindEvent-------------------------------------------
    private void BindComponentEvent()
    {
        // Whisper type is set before history is built, because GetHistoryChatDetails and later
        // handlers check chatType.
        ChatSytemData.Instance.chatType = ChatMessageType.ViewWhisper;
        // NGUI resolves this delegate by the method name string, so renaming GetChatDetails
        // silently unbinds the input change handler.
        EventDelegate eventDelegate = new EventDelegate(this, "GetChatDetails");
        _chatInput.onChange.Add(eventDelegate);
        SwitChatTypeByPrivate();
        UIEventListener.Get(_sendChatInfo.gameObject).onClick = SendChatDetails;
        UIEventListener.Get(_friendButton.gameObject).onClick = OpenFriendUi;
        // Closing restores the main menu if it exists, clears the private chat id, and switches
        // chat back to Kingdom, dispatching SwitchChannel so other listeners follow.
        UIEventListener.Get(_closeButton.gameObject).onClick = delegate
        {
            var main = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
            if (main != null)
            {
                UIMgr.Instance.Show(EUIPage.UI_MainMenu, null);
            }
            ChatSytemData.Instance.m_privateChatID = 0;
            _prefabDictionary.Clear();
            ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChatMessageType>((int)EEvents.SwitchChannel, ChatMessageType.Kingdom));
            Close();
        };

        // Shows the level notice only when chatType is Kingdom and the level is below chat_level;
        // in every other case it offers the rename dialog.
        UIEventListener.Get(_mask).onClick = delegate
        {
            if (ChatSytemData.Instance.chatType == ChatMessageType.Kingdom && ChatSytemData.Instance.chatLimit.chat_level > DataMgr.Instance.UserData.Level)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("chat_1"),false);
                return;
            }
            UIMgr.Instance.PopupDialog(delegate { UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName); },
                I18N.T("change_name_1"),
                I18N.T("change_name_2"),
                I18N.T("change_name_3"));
        };

        // A duration of 0 makes the move instant. Y 350 raises the emoji panel and Y 0 lowers it
        // again.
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

        // Each child of the emoji grid sends its own name in brackets, so a child named e01 sends
        // "[e01]". DisposeEmoji later strips the brackets to get the sprite name.
        for (int i = 0; i < _emojiTable.transform.childCount; i++)
        {
            UIEventListener.Get(_emojiTable.transform.GetChild(i)).onClickTransform = delegate(Transform go)
            {
                _emojiTransform.DOLocalMoveY(0, 0).SetEase(Ease.Linear);
                _closeEmoji.gameObject.SetActive(false);
                string emojiStr = string.Format("[{0}]", go.name);
                SendChatEmoji(emojiStr);
            };
        }
    }

    /// <summary>
    /// 绑定自定义工具表情
    /// </summary>
    private void BindToolsEvent()
    {
        // Appends the content of every queued chat flag to the input at open, so content queued
        // before the window opened appears as typed text.
        for (int i = 0, length = ChatSytemData.Instance.chatFlag.Count; i < length; i++)
        {
            _chatInput.value += ChatSytemData.Instance.chatFlag[i].flagContent;
        }

        UIEventListener.Get(_closeTools.Find("close")).onClick = OnCloseTools;
        _copyButton = getElement<UIButton>(_chatTools, "mask/Division_copy/copy");
        _email = getElement<UIButton>(_chatTools, "mask/Division_email/email");
        _shield = getElement<UIButton>(_chatTools, "mask/Division_shield/shield");
        _translate = getElement<UIButton>(_chatTools, "mask/Division_translate/translate");
        // The translate button's caption is a UILabel on the same object; BindChatEvent switches
        // it between translation_1 and translation_2.
        _translateLabel = _translate.GetComponent<UILabel>();
        // Copy registers a Copy flag, appends the bubble text to the input, and trims the result
        // to its first 150 UTF-8 bytes. For example, 60 three-byte characters (180 bytes) are cut
        // to 150 bytes, which is 50 characters.
        UIEventListener.Get(_copyButton.gameObject).onClick = delegate
        {
            ChatSytemData.Instance.AddChatFlag(ChatFlagType.Copy, _selectBubble.chatInfo);
            _chatInput.value += _selectBubble.chatInfo;
            int num = Encoding.UTF8.GetBytes(_chatInput.value).Length;
            if (num > 150)
            {
                _chatInput.value = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(_chatInput.value), 0, 150);
            }
            OnCloseTools();
        };

        UIEventListener.Get(_email.gameObject).onClick = delegate
        {
            // Opens the mail writer addressed to the bubble's author, with an empty title and
            // body.
            var userInfo = new Email_User_info(_selectBubble.role_id, _selectBubble.role_name, string.Empty, 2, string.Empty);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, userInfo);
        };

        UIEventListener.Get(_shield.gameObject).onClick = delegate
        {
            // Toggles blocking: an author already in shieldUserList gets a Cancel request, and
            // anyone else gets Add.
            int blockType = ChatSytemData.Instance.shieldUserList.Contains(_selectBubble.role_id) ? (int)BlockType.Cancel : (int)BlockType.Add;

            NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(blockType, (int)BlockObj.Player,
                                                            _selectBubble.role_id);
           
            OnCloseTools();
        };

        // The selection is copied into locals first, because OnCloseTools replaces _selectBubble
        // before the translation callback or the timeout can run.
        UIEventListener.Get(_translate.gameObject).onClick = delegate
        {
            ChatSytemData.ChatMessageDetails selectBubble = _selectBubble;
            Transform selectChar = _selectChar;
            // Removing any earlier timeout keeps a stale timer from reporting on a different
            // bubble.
            if (_translateTimer != -1)
            {
                TimerMgr.Instance.RemoveTimer(_translateTimer);
                _translateTimer = -1;
            }

            // A bubble that already holds a translation is switched back to its original text
            // instead of being translated again.
            if (!string.IsNullOrEmpty(selectBubble.chatTranslation))
            {
                DisposeTranslate(selectChar, selectBubble);
                return;
            }
            // For a shared flag message, the flag content is translated instead of the raw JSON
            // body.
            string content = !_shareDictionary.ContainsKey(selectBubble.chat_index) ?
                selectBubble.chatInfo : _shareDictionary[selectBubble.chat_index].flagContent;
            TranslationApi.Translation(content, delegate (string s, string language)
            {
                DisposeTranslate(s, language, selectChar, selectBubble);
            });
            // After five seconds, if the bubble still exists and still has no translation, a
            // translation_7 notice is shown.
            _translateTimer = TimerMgr.Instance.AddTimer(delegate
            {
                if (selectChar && string.IsNullOrEmpty(selectBubble.chatTranslation))
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("translation_7"),false);
                }
                return false;
            }, 5);
        };
    }

    //----------------------------------方法-------------------------------------------

    /// <summary>
    /// 拿服务器数据刷新页面
    /// </summary>
    private void GetHistoryChatDetails()
    {
        // With no messages, only the loading cover is hidden and the existing grid children stay
        // in place.
        List<ChatSytemData.ChatMessageDetails> chatMessageList = ChatSytemData.Instance.ChatMessageList;
        if (chatMessageList.Count <= 0)
        {
            _chatMask.gameObject.SetActive(false);
            return;
        }
        _chatScrollView.ResetPosition();
        _chatMask.gameObject.SetActive(true);
        // Every grid child is removed before the matching messages are cloned again.
        _gridTable.transform.RemoveAllChild();
        // The counter starts at 1, so the log shows the number of matches: three matching whispers
        // leave count at 4, and the log prints 3.
        int count = 1;
        for (int i = 0; i < chatMessageList.Count; i++)
        {
            if (chatMessageList[i].chatType == ChatMessageType.ViewWhisper)
            {
                // Keeps whispers in either direction between the user and this friend.
                if (chatMessageList[i].toRole_id == playerData.UserId || chatMessageList[i].role_id == playerData.UserId)
                {
                    count++;
                    CreateChatPrefab(chatMessageList[i]);
                }
            }
        }
        Log.E("GetHistoryChatDetails count --{0}", count - 1);

        // The immediate reposition is skipped while the tools popup is open. The 0.2 s timer still
        // repositions and hides the cover, and it does nothing if the grid has already been
        // destroyed.
        if (_updateChat)
        {
            _gridTable.Reposition();
        }
        _chatScrollView.ResetPosition();
        TimerMgr.Instance.AddTimer(delegate
        {
            if (_gridTable == null)
            {
                return false;
            }
            _gridTable.Reposition();
            _chatMask.gameObject.SetActive(false);
            return false;
        }, 0.2f);
    }

    /// <summary>
    /// 创建Prefab
    /// </summary>
    private void CreateChatPrefab(ChatSytemData.ChatMessageDetails chatDetails)
    {
        // Non-whisper and empty messages get no bubble.
        if (chatDetails.chatType != ChatMessageType.ViewWhisper || string.IsNullOrEmpty(chatDetails.chatInfo))
        {
            return;
        }
        Transform nGameObject = null;

        // Own messages are cloned here. For other senders, null is passed and
        // OnInitOtherChatPrefab clones its template only after checking who sent the message.
        if (chatDetails.role_id == DataMgr.Instance.UserData.UserId)
        {
            nGameObject = _myChatPrefab.InstantiateObj();
            OnInitMyChatPrefab(nGameObject, chatDetails);
        }
        else
        {
            OnInitOtherChatPrefab(nGameObject, chatDetails);
        }
    }

    private void OnInitMyChatPrefab(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        Log.E("mychat---{0}", chatDetails.chatInfo);
        List<Transform> list;
        // More than one bubble can share a chat_index, so each index maps to a list.
        if (!_prefabDictionary.TryGetValue(chatDetails.chat_index, out list))
        {
            list = new List<Transform>();
        }
        list.Add(chatItem.transform);
        _prefabDictionary[chatDetails.chat_index] = list;

        // The resend button is hidden first and shown only when ChatMessageList has no entry with
        // this chat_index, which means the message was never confirmed into the list.
        UIButton tryAgainButton = getElement<UIButton>(chatItem.transform, "defeat");
        tryAgainButton.gameObject.SetActive(false);
        tryAgainButton.onClick.Add(new EventDelegate(delegate
        {
            // The resend request reuses the original text, index and timestamp, so its result
            // updates this same bubble through _prefabDictionary.
            _anewDetails = new ChatSytemData.ChatRequestDetails()
            {
                chatContent = chatDetails.chatInfo,
                chatType = chatDetails.chatType,
                index = chatDetails.chat_index,
                role_id = (uint)playerData.UserId,
                role_name = string.Empty,
                timeStamp = chatDetails.timeStamp
            };
            UIMgr.Instance.PopupDialog(OnAgainSendMesg, I18N.T("prompt_info_68"), I18N.T("research_17")
                , I18N.T("research_16"), I18N.T("prompt_info_69"));
        }));
        if (ChatSytemData.Instance.ChatMessageList.FindAll((x) => x.chat_index == chatDetails.chat_index).Count <= 0)
        {
            tryAgainButton.gameObject.SetActive(true);
        }

        CommonUseInfo(chatItem, chatDetails, true);
    }

    private void OnInitOtherChatPrefab(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        // Whispers from anyone other than this friend are only logged and get no bubble.
        if (chatDetails.role_id != playerData.UserId)
        {
            Log.E("玩家-{0}-正在给你发私聊", chatDetails.role_name);
            return;
        }

        // headIcon -1 marks a sender that is not a player. Its name becomes world_boss_20 and its
        // VIP data is cleared, and CommonUseInfo gives it the Mail_system_1 head sprite.
        if (chatDetails.headIcon == -1)
        {
            chatDetails.role_name = I18N.T("world_boss_20");
            chatDetails.vip_level = 0;
            chatDetails.isActiveVip = false;
        }

        chatItem = _otherRoleChatPrefab.InstantiateObj();
        UILabel time = getElement<UILabel>(chatItem.transform, "currentTime");
        time.gameObject.SetActive(false);
        UILabel role = getElement<UILabel>(chatItem.transform, "name");
        // Builds the name as an optional VIP tag in FFE91B (when vip_level > 0 and active), then,
        // in DEB493, an optional "(league flag)" and the name. VIP level 3, league ABC and name N
        // give "[FFE91B](vip text)[-][DEB493](ABC)N[-]".
        role.text = string.Format("{0}[DEB493]{1}{2}[-]", chatDetails.vip_level > 0 && chatDetails.isActiveVip ? string.Format("[FFE91B]({0})[-]", string.Format(I18N.T("vip_name"), chatDetails.vip_level)) : string.Empty,
            !string.IsNullOrEmpty(chatDetails.league_flag) ? string.Format("({0})", chatDetails.league_flag) : string.Empty, chatDetails.role_name);

        CommonUseInfo(chatItem, chatDetails);
    }

    private void CommonUseInfo(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, bool myChat = false)
    {
        UISprite King = getElement<UISprite>(chatItem.transform, "kingLogo");
        King.gameObject.SetActive(false);
        UISprite head = getElement<UISprite>(chatItem.transform, "head");
        UISprite back = getElement<UISprite>(chatItem.transform, "back");
        if (chatDetails.headIcon != -1)
        {
            head.transform.SetPlayerHeadIconGroup("icon", chatDetails.headIcon, chatDetails.vip_level);
        }
        else
        {
            head.spriteName = "Mail_system_1";
        }

        UILabel timeLabel = getElement<UILabel>(chatItem.transform, "Label_TimeDate");
        // The date line is filled only for messages in showTimeStamp; every other bubble gets an
        // empty date.
        timeLabel.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());
        // Parented without keeping the world position and placed first among siblings, so during a
        // history rebuild the last message created ends up as the first child.
        chatItem.SetParent(_gridTable.transform, false);
        chatItem.SetSiblingIndex(0);
        Log.E("CommonUseInfo {0}", chatDetails.chatInfo);
        // Clicking the head opens the player info page, except for role_id 0.
        UIEventListener.Get(chatItem.Find("head")).onClick = delegate
        {
            if (chatDetails.role_id == 0)
            {
                return;
            }
            UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, chatDetails.role_id);
        };

        // An emoji bubble returns here, so it skips text layout, the anchor step and
        // BindChatEvent, and has no tools popup.
        if (DisposeEmoji(chatItem, back, chatDetails, myChat)) { return; }
        DisposeChatInfo(chatItem, back, chatDetails, myChat);
        DisposeAnchor(chatItem, back, chatDetails);
    }

    private void DisposeChatInfo(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails, bool myChat)
    {
        ChatLabel chatInfo = getElement<ChatLabel>(chatItem.transform, "info");
        UISprite share = getElement<UISprite>(chatItem.transform, "share");
        // Starts from the stored translation if there is one; flag messages below replace this
        // text.
        string chatTlempInfo = !string.IsNullOrEmpty(chatDetails.chatTranslation)
                    ? chatDetails.chatTranslation
                    : chatDetails.chatInfo;
        // A JSON body is parsed as a possible share flag. JSON that is not an object keeps the raw
        // text with the share icon hidden.
        if (StringExtend.IsJson(chatDetails.chatInfo))
        {
            var jsonData = JsonMapper.ToObject(chatDetails.chatInfo);
            if (jsonData.IsObject)
            {
                var chatFlag = ChatSytemData.Instance.GetChatFalg(jsonData);
                if (chatFlag.flagType != ChatFlagType.None)
                {
                    // Recording the flag lets later clicks, copy checks and translations treat
                    // this bubble as shared content.
                    _shareDictionary[chatDetails.chat_index] = chatFlag;
                    if (chatFlag.flagType == ChatFlagType.JoinAlliance || chatFlag.flagType == ChatFlagType.ExitAlliance || chatFlag.flagType == ChatFlagType.KickAlliance)
                    {
                        if (chatFlag.flagType == ChatFlagType.JoinAlliance)
                        {
                            // Join and exit texts format jsonData's roleName into their template,
                            // and the kick text also uses kickName; all three are shown in colour
                            // 361600.
                            chatTlempInfo = string.Format("[361600]{0}[-]", string.Format(I18N.T("mail_7_1"), jsonData["roleName"]));
                        }
                        else if (chatFlag.flagType == ChatFlagType.ExitAlliance)
                        {
                            chatTlempInfo = string.Format("[361600]{0}[-]", string.Format(I18N.T("mail_7_2"), jsonData["roleName"]));
                        }
                        else
                        {
                            chatTlempInfo = string.Format("[361600]{0}[-]", string.Format(I18N.T("union_183"), jsonData["roleName"], jsonData["kickName"]));
                        }
                    }
                    else if (chatFlag.flagType == ChatFlagType.ChatFirstAttackMonster || chatFlag.flagType == ChatFlagType.ChatLastAttackMonster)
                    {
                        // The monster name comes from key_name in the map_boss config. The
                        // coordinates follow as an underlined url link, which BindChatEvent
                        // detects to jump to the map.
                        var chatMonster = (ChatSytemData.ChatAttackMonster)chatFlag.arg;
                        var monsterId = chatMonster.MonsterId;
                        var name =
                            I18N.T(ConfigMgr.Instance.getValue(monsterId, "key_name", "map_boss"));
                        if (chatFlag.flagType == ChatFlagType.ChatFirstAttackMonster)
                        {
                            chatTlempInfo = @"[361600]" + string.Format(I18N.T("chat_monster_01"), name) + string.Format("[-][0a28b6][url=/][u]K:{0} X:{1} Y:{2}[-][/url][/u]",
                                chatMonster.Sp.king, chatMonster.Sp.x, chatMonster.Sp.y);
                        }
                        else
                        {
                            chatTlempInfo = "[361600]" + string.Format(I18N.T("chat_monster_02"), name) + string.Format("[-][0a28b6][url=/][u]K:{0} X:{1} Y:{2}[-][/url][/u]",
                                chatMonster.Sp.king, chatMonster.Sp.x, chatMonster.Sp.y);
                        }
                    }
                    else
                    {
                        // Other flags show the translation or the flag content, with each ^ turned
                        // into a line break, followed by customContent as an underlined link.
                        var statTr = !string.IsNullOrEmpty(chatDetails.chatTranslation)
                            ? chatDetails.chatTranslation
                            : chatFlag.flagContent;
                        chatTlempInfo = string.Format("[361600]{0}[-] [0a28b6][url=/][u]{1}[-][/url][/u]",statTr .Replace("^", "\n"), chatFlag.customContent);
                    }

                    share.gameObject.SetActive(false);
                    chatInfo.color = Color.white;
                    // The handler is bound even though the share icon was just hidden; it would
                    // parse the stored flag for this chat_index.
                    UIEventListener.Get(share.gameObject).onClick = delegate
                    {
                        OnFlagParse(_shareDictionary[chatDetails.chat_index], chatDetails.role_id);
                    };
                }
            }
            else
            {
                share.gameObject.SetActive(false);
            }
        }
        else
        {
            // Plain text from the friend gets its own Translate button. It runs the same timeout
            // and toggle steps as the tools popup, but works on this bubble directly and
            // translates the raw chatInfo.
            if (!myChat)
            {
                UISprite translate = getElement<UISprite>(chatItem, "Translate");
                translate.gameObject.SetActive(true);
                UIEventListener.Get(translate.gameObject).onClick = delegate
                {
                    ChatSytemData.ChatMessageDetails selectBubble = chatDetails;
                    Transform selectChar = chatItem;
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
                
                    TranslationApi.Translation(chatDetails.chatInfo, delegate (string s, string language)
                    {
                        DisposeTranslate(s, language, chatItem, chatDetails);
                    });

                    _translateTimer = TimerMgr.Instance.AddTimer(delegate
                    {
                        if (selectChar && string.IsNullOrEmpty(selectBubble.chatTranslation))
                        {
                            UIMgr.Instance.AddMainUINotify(I18N.T("translation_7"),false);
                        }
                        return false;
                    }, 5);

                };
            }
            share.gameObject.SetActive(false);
        }

        // Line spacing is set to 0 while the text is measured and back to 5 after rendering. When
        // the rendered height is no more than one font size, the text fits on one line.
        chatInfo.spacingY = 0;
        chatInfo.text = chatTlempInfo;
        chatInfo.alignment = NGUIText.Alignment.Left;
        chatInfo.ProcessText();
        if (chatInfo.localSize.y <= chatInfo.fontSize)
        {
            // A one-line label sizes itself to its text. One side anchor is released, left for own
            // bubbles and right for others, and the label keeps the other.
            chatInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
            if (myChat)
            {
                chatInfo.leftAnchor.target = null;
            }
            else
            {
                chatInfo.rightAnchor.target = null;
            }
        }
        chatInfo.ShowEmotionLabel(chatTlempInfo, Face);
        chatInfo.spacingY = 5;
    }

    private void DisposeAnchor(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails)
    {
        // Anchors are refreshed first, so the width comparison below uses the current layout.
        back.ResetAndUpdateAnchors();
        UILabel translateLabel = getElement<UILabel>(chatItem.transform, "translate_Label");
        translateLabel.gameObject.SetActive(!string.IsNullOrEmpty(chatDetails.chatTranslation));
        if (!string.IsNullOrEmpty(chatDetails.chatTranslation))
        {
            back.bottomAnchor.target = translateLabel.transform;
            back.bottomAnchor.absolute = -12;
            translateLabel.text = chatDetails.chatTranslationSource;
            translateLabel.ProcessText();
            // Widens the background to fit the language line. A 200-wide label with a 240-wide
            // back passes (240 ≤ 250), so the right anchor offset becomes 165.
            if (back.width <= translateLabel.width + 50)
            {
                back.rightAnchor.absolute = translateLabel.width - 35;
            }
            back.ResetAndUpdateAnchors();
        }

        // Only bubbles that reach this step get the click handler; emoji bubbles never do.
        BindChatEvent(chatItem.transform, chatDetails);
    }

    private void BindChatEvent(Transform chat, ChatSytemData.ChatMessageDetails chatDetails)
    {
        UIEventListener.Get(chat.Find("back")).onClick = delegate
        {
            // A tap on a url inside the text of a flag message runs the flag action. A role_id of
            // 0 does nothing, and any other tap opens the tools popup.
            if (!string.IsNullOrEmpty(chat.Find("info").GetComponent<UILabel>().GetUrlAtPosition(UICamera.lastWorldPosition)) && _shareDictionary.ContainsKey(chatDetails.chat_index))
            {
                OnFlagParse(_shareDictionary[chatDetails.chat_index], chatDetails.role_id);
            }
            else if (chatDetails.role_id == 0)
            {
                return;
            }
            else
            {
                // Copy is disabled for flag messages, whose text is JSON.
                _copyButton.isEnabled = !_shareDictionary.ContainsKey(chatDetails.chat_index);
                // The first move takes the bubble's tools slot position locally, and the second
                // keeps that world position while placing the popup under the _closeTools overlay.
                _chatTools.transform.SetParent(chat.Find("tools"), false);
                _chatTools.transform.SetParent(_closeTools, true);
                _closeTools.gameObject.SetActive(true);
                _updateChat = false;
                _selectBubble = chatDetails;
                _selectChar = chat;
                // The block button reads chat_18 when the author is not blocked and chat_15 when
                // they already are.
                _shieldLabel.text = !ChatSytemData.Instance.shieldUserList.Contains(_selectBubble.role_id)
                    ? I18N.T("chat_18")
                    : I18N.T("chat_15");
                // On the user's own bubble, mail, block and translate are disabled and only copy
                // stays.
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
                    _translateLabel.text = !string.IsNullOrEmpty(chatDetails.chatTranslation)
                        ? I18N.T("translation_2")
                        : I18N.T("translation_1");
                }
            }
        };
    }

    /// <summary>
    /// Switches every widget under the item to per-frame anchor updates and refreshes them once.
    /// After 0.18 s, each widget that still exists goes back to updating on enable.
    /// </summary>
    private void UpdateAchor(GameObject chatItem)
    {
        UIWidget[] wid = chatItem.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0, length = wid.Length; i < length; i++)
        {
            UIWidget widget = wid[i];
            widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
            widget.UpdateAnchors();
            TimerMgr.Instance.AddTimer(delegate
            {
                if (!widget)
                {
                    return false;
                }
                widget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                return false;
            }, 0.18f);
        }
    }

    /// <summary>
    /// 打开好友UI
    /// </summary>
    private void OpenFriendUi()
    {
        UIMgr.Instance.Open(EUIPage.UI_PrivateFriendList);
    }

    private string GetTime(string timeStamp)
    {
        // An empty string or zero gives no date. The value must parse as an int.
        if (string.IsNullOrEmpty(timeStamp) || int.Parse(timeStamp) == 0)
        {
            return string.Empty;
        }
        DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies seconds by 10^7, giving 100 ns ticks. "60" becomes
        // 600000000 ticks, one minute after the local epoch.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan ts = new TimeSpan(lTime);
        DateTime dt = startTime.Add(ts);
        // Formats with invariant culture, so 86400 reads 1970/1/2 00:00 plus the epoch's local
        // shift, whatever the device locale.
        return dt.ToString("yyyy/M/d HH:mm", System.Globalization.DateTimeFormatInfo.InvariantInfo);
    }


    //------------------------------------------------------------------------------
    /// <summary>
    /// 切换聊天频道
    /// </summary>
    private void SwitChatTypeByPrivate()
    {
        // Applies the same input gate as fillContent each time the history is rebuilt.
        _mask.gameObject.SetActive(DataMgr.Instance.UserData.Level < ChatSytemData.Instance.chatLimit.chat_level ||
                                   !ChatSytemData.Instance.NewName);
        ChatSytemData.Instance.chatType = ChatMessageType.ViewWhisper;
        GetHistoryChatDetails();
    }

    /// <summary>
    /// 发送聊天信息
    /// </summary>
    private void SendChatDetails()
    {
        // CheckSendCondition can block sending; in that case the input is left untouched.
        if (!ChatSytemData.Instance.CheckSendCondition())
        {
            return;
        }
        string content = UIUsefulTool.FilterSensitiveWord(_chatInput.value);
        // Removes the literal two-character sequences \n, \t and \r and all spaces only to test
        // for emptiness; the sent content keeps them. Input of only spaces is cleared and nothing
        // is sent.
        string text = content.Replace("\\n", string.Empty).Replace(" ", string.Empty).Replace("\\t", string.Empty).Replace("\\r", string.Empty);
        if (string.IsNullOrEmpty(text))
        {
            _chatInput.value = string.Empty;
            return;
        }
        // The index from ChatSytemData is how the send result finds this message's bubble later;
        // role_id is the friend receiving the whisper.
        ChatSytemData.ChatRequestDetails chatDetails = new ChatSytemData.ChatRequestDetails()
        {
            chatContent = content,
            chatType = ChatMessageType.ViewWhisper,
            index = ChatSytemData.Instance.Index,
            role_id = (uint)playerData.UserId,
            role_name = string.Empty,
            timeStamp = ConvertDateTimeInt(DateTime.Now)
        };
        ChatSytemData.Instance.Send_Chat_Request(chatDetails);
        // No bubble is created here; it appears when BackChatResult reaches SendChatResult.
        _chatInput.value = string.Empty;
    }

    /// <summary>
    /// Sends the bracketed emoji token as a whisper without touching the typed input.
    /// </summary>
    private void SendChatEmoji(string emoji)
    {
        if (!ChatSytemData.Instance.CheckSendCondition())
        {
            return;
        }
        if (string.IsNullOrEmpty(emoji))
        {
            return;
        }
        ChatSytemData.ChatRequestDetails chatDetails = new ChatSytemData.ChatRequestDetails()
        {
            chatContent = emoji,
            chatType = ChatMessageType.ViewWhisper,
            index = ChatSytemData.Instance.Index,
            role_id = (uint)playerData.UserId,
            role_name = string.Empty,
            timeStamp = ConvertDateTimeInt(DateTime.Now)
        };
        ChatSytemData.Instance.Send_Chat_Request(chatDetails);
    }

    /// <summary>
    /// Runs on every input change. Setting the trimmed value may raise onChange again, but that
    /// second pass is already within 150 bytes, so it stops.
    /// </summary>
    private void GetChatDetails(GameObject go)
    {
        _chatLabel.ShowEmotionLabel(_chatInput.value, Face);
        int length = Encoding.UTF8.GetBytes(_chatInput.value).Length;
        if (length > 150)
        {
            _chatInput.value = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(_chatInput.value), 0, 150); ;
        }
    }

    private void SendChatResult(CoreEvent<ChatSytemData.ChatRequestDetails> detailses)
    {
        ChatSytemData.ChatRequestDetails chatDetails = detailses.Data;
        // Resets the input overlay to the placeholder before the result is turned into a bubble.
        _chatLabel.text = I18N.T("chat_8");
        CreateSendChatResult(chatDetails, true);
    }

    /// <summary>
    /// 发送聊天返回
    /// </summary>
    private void CreateSendChatResult(ChatSytemData.ChatRequestDetails detailse, bool checkTimer = false)
    {
        ChatSytemData.ChatMessageDetails chatDetails = ChatSytemData.Instance.GetChatMessageDetails(detailse);
        if (checkTimer)
        {
            // Only a fresh send result goes through CheckChatTimer; the result can affect
            // showTimeStamp, which the date labels read.
            ChatSytemData.Instance.CheckChatTimer(chatDetails);
        }

        // If bubbles already exist for this index, as after a resend, only their date is refreshed
        // and their resend button hidden; no new bubble is made.
        if (_prefabDictionary.ContainsKey(detailse.index))
        {
            List<Transform> list = _prefabDictionary[detailse.index];
            for (int i = 0; i < list.Count; i++)
            {
                UILabel timeLabel = getElement<UILabel>(list[i], "Label_TimeDate");
                if (timeLabel)
                {
                    timeLabel.text = !ChatSytemData.Instance.showTimeStamp.Contains(chatDetails) ? string.Empty : GetTime(chatDetails.timeStamp.ToString());
                }

                if (list[i])
                {
                    list[i].Find("defeat").gameObject.SetActive(false);
                }
            }
            Log.E("_prefabDictionary.ContainsKey({0})", detailse.index);
            return;
        }
        Log.E("_prefabDictionary not  ContainsKey({0})", detailse.index);
        // Otherwise bubbles are created for the messages the data layer returns for this result.
        // After 0.18 s the whole history is rebuilt if chat is still in whisper mode.
        List<ChatSytemData.ChatMessageDetails> chatMessageDetailses = ChatSytemData.Instance.GetChatMessageDetails(chatDetails);
        for (int i = 0; i < chatMessageDetailses.Count; i++)
        {
            CreateChatPrefab(chatMessageDetailses[i]);
        }
        _gridTable.Reposition();
        _chatScrollView.ResetPosition();
        Log.E("chatMessageDetailses.Count--{0}", chatMessageDetailses.Count);
        TimerMgr.Instance.AddTimer(delegate
        {
            if (ChatSytemData.Instance.chatType == ChatMessageType.ViewWhisper)
            {
                SwitChatTypeByPrivate();
            }
            if (_gridTable == null)
            {
                return false;
            }
            _gridTable.Reposition();
            return false;
        }, 0.18f);
    }

    /// <summary>
    /// Destroys every bubble recorded for each listed chat_index and drops its entry, then closes
    /// the tools popup in case it was attached to one of them.
    /// </summary>
    private void RemoveChatPrefab(CoreEvent<List<ChatSytemData.ChatMessageDetails>> chatDetails)
    {
        if (chatDetails.Data == null || chatDetails.Data.Count <= 0 || _prefabDictionary == null)
        {
            return;
        }
        for (int i = 0, length = chatDetails.Data.Count; i < length; i++)
        {
            if (_prefabDictionary.ContainsKey(chatDetails.Data[i].chat_index))
            {
                List<Transform> list = _prefabDictionary[chatDetails.Data[i].chat_index];
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j] != null)
                    {
                        list[j].DestroyImmediateObj();
                    }
                }
                _prefabDictionary.Remove(chatDetails.Data[i].chat_index);
            }
        }
        OnCloseTools();
    }

    /// <summary>
    /// Counterpart to GetTime: whole seconds since the local-time epoch, truncated to int.
    /// </summary>
    private int ConvertDateTimeInt(DateTime time)
    {
        DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// The event payload is ignored. Only the last entry of ChatMessageList is turned into a
    /// bubble, and CreateChatPrefab skips it if it is not a whisper from this friend.
    /// </summary>
    private void OnUpChatInfo(CoreEvent<List<ChatSytemData.ChatMessageDetails>> e)
    {
        List<ChatSytemData.ChatMessageDetails> chatMessageDetailses = ChatSytemData.Instance.ChatMessageList;
        if (chatMessageDetailses.Count <= 0)
        {
            return;
        }
        CreateChatPrefab(chatMessageDetailses[chatMessageDetailses.Count - 1]);
        // While the tools popup is open, the new bubble is added but not repositioned.
        if (!_updateChat)
        {
            return;
        }
        TimerMgr.Instance.AddTimer(delegate
        {
            if (_gridTable == null)
            {
                return false;
            }
            _gridTable.Reposition();
            return false;
        }, 0.18f);
    }

    private void OnAgainSendMesg(int ret)
    {
        // Only a dialog result of 1 resends the stored request.
        if (ret == 1)
        {
            ChatSytemData.Instance.Send_Chat_Request(_anewDetails);
        }
    }

    private void OnCloseTools()
    {
        if (_chatTools == null)
        {
            return;
        }
        // Returns the popup to its resting parent at the origin, clears the selection, and
        // re-enables repositioning. The grid is then repositioned after 0.05 s.
        _updateChat = true;
        _chatTools.transform.SetParent(_tools, false);
        _closeTools.gameObject.SetActive(false);
        _chatTools.transform.localPosition = Vector3.zero;
        _selectBubble = new ChatSytemData.ChatMessageDetails();

        TimerMgr.Instance.AddTimer(delegate
        {
            if (_gridTable == null)
            {
                return false;
            }
            _gridTable.Reposition();
            return false;
        }, 0.05f);
    }

    private void OnFlagParse(ChatSytemData.ChatFlag chatFlag, int roleId)
    {
        // Position and monster flags jump to the map and close this window. WarCommunique requests
        // the report with its arg as a string and the author id. ShareAlliance opens the alliance
        // page and restores the main menu, ShareMass requests the mass details, and other types do
        // nothing.
        switch (chatFlag.flagType)
        {
            case ChatFlagType.SharePosition:
            case ChatFlagType.WorldBossPos:
                var sharePos = (ChatSytemData.SharePosition)chatFlag.arg;
                UnityEngineExtends.Click_Btn_GotoTar(sharePos.king, new Vctor2(sharePos.x, sharePos.y), true);
                Close();
                break;
            case ChatFlagType.ChatFirstAttackMonster:
            case ChatFlagType.ChatLastAttackMonster:
                var chatMonster = (ChatSytemData.ChatAttackMonster)chatFlag.arg;
                UnityEngineExtends.Click_Btn_GotoTar(chatMonster.Sp.king, new Vctor2(chatMonster.Sp.x, chatMonster.Sp.y), true);
                Close();
                break;
            case ChatFlagType.WarCommunique:
                ChatSytemData.Instance.Send_Chat_WarWold_Request(chatFlag.arg + string.Empty, roleId);
                break;
            case ChatFlagType.ShareAlliance:
                UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, Convert.ToInt32(chatFlag.arg));
                var main = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
                if (main != null)
                {
                    UIMgr.Instance.Show(EUIPage.UI_MainMenu, null);
                }
                break;
            case ChatFlagType.ShareMass:
                BattleMassDataMgr.Instance.Get_Battle_Mass_MessageEx(Convert.ToInt32(chatFlag.arg));
                break;
        }
    }

    private void CloseMask()
    {
        _mask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Callback for a finished translation: it stores the text and source language on the message,
    /// then redraws the bubble as translated. A destroyed bubble is ignored.
    /// </summary>
    private void DisposeTranslate(string source, string language, Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        if (!chatItem) { return; }
        chatDetails.chatTranslation = source;
        chatDetails.chatTranslationSource = language;
        DisposeTranslate(chatItem, chatDetails, source, true);
    }

    /// <summary>
    /// Reverts to the original by clearing the stored translation. For flag messages, the flag
    /// content becomes the text to redraw.
    /// </summary>
    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails)
    {
        if (!chatItem) { return; }
        chatDetails.chatTranslation = string.Empty;
        chatDetails.chatTranslationSource = string.Empty;
        string chatContent = string.Empty;
        if (_shareDictionary.ContainsKey(chatDetails.chat_index))
        {
            chatContent = _shareDictionary[chatDetails.chat_index].flagContent;
        }
        DisposeTranslate(chatItem, chatDetails, chatContent, false);
    }

    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, string source, bool isTranslate)
    {
        ChatLabel chatInfo = getElement<ChatLabel>(chatItem, "info");
        UISprite share = getElement<UISprite>(chatItem, "share");
        // Picks original or translated text. A flag message instead rebuilds its text from the
        // given source plus the link, just as DisposeChatInfo does.
        string chatTlempInfo = !isTranslate ? chatDetails.chatInfo : chatDetails.chatTranslation;
        UISprite back = getElement<UISprite>(chatItem, "back");
        if (_shareDictionary.ContainsKey(chatDetails.chat_index))
        {
            var chatFlag = _shareDictionary[chatDetails.chat_index];
            chatTlempInfo = string.Format("[361600]{0}[-] [0a28b6][url=/][u]{1}[-][/url][/u]", source.Replace("^", "\n"), chatFlag.customContent);
            chatInfo.color = Color.white;
        }
        else
        {
            share.gameObject.SetActive(false);
        }

        // The text layout runs first, then the language line and background anchors, then an
        // anchor refresh on label, background and item; the tools popup is closed at the end.
        DisposeTranslate(chatItem, chatTlempInfo);
        DisposeTranslate(chatItem, chatDetails, chatInfo.transform, isTranslate);

        chatInfo.ResetAndUpdateAnchors();
        back.ResetAndUpdateAnchors();
        chatItem.GetComponent<UIWidget>().ResetAndUpdateAnchors();
        OnCloseTools();
    }

    private void DisposeTranslate(Transform chatItem, string chatTlempInfo)
    {
        if (!chatItem) { return; }
        ChatLabel chatInfo = getElement<ChatLabel>(chatItem, "info");
        bool isNoSort = false;
        // Anchors follow every frame while the text is re-measured. The first ProcessText measures
        // whatever text the label held before this call.
        chatInfo.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        chatInfo.ProcessText();
        // One line tall: if the text has line breaks but its first line alone wraps, it is
        // treated as multi-line (isNoSort false).
        if (chatInfo.localSize.y <= chatInfo.fontSize)
        {
            if (chatTlempInfo.Contains("\n"))
            {
                isNoSort = true;
            }
            chatInfo.spacingY = 0;
            if (isNoSort)
            {
                chatInfo.text = chatTlempInfo.Split('\n')[0];
                chatInfo.ProcessText();
                if (chatInfo.localSize.y > chatInfo.fontSize)
                {
                    isNoSort = false;
                }
            }
            // The full text is measured again. If it still fits on one line, the label sizes
            // freely and drops its right anchor.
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

            // Text that spans lines only through wrapping gets a right anchor offset of -118.
            if (chatInfo.localSize.y > chatInfo.fontSize && !isNoSort)
            {
                chatInfo.rightAnchor.absolute = -118;
            }
            chatInfo.spacingY = 5;

            if (isNoSort && chatInfo)
            {
                chatInfo.ResetAndUpdateAnchors();
                chatInfo.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                chatInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
            }
        }
        else
        {
            // A label that was already taller than one line keeps its width and drops its right
            // anchor. After rendering, its anchors go back to updating on enable.
            chatInfo.rightAnchor.target = null;
            chatInfo.ShowEmotionLabel(chatTlempInfo, Face);
            chatInfo.ProcessText();
            chatInfo.ResetAndUpdateAnchors();
            chatInfo.updateAnchors = UIRect.AnchorUpdate.OnEnable;
        }
    }

    private void DisposeTranslate(Transform chatItem, ChatSytemData.ChatMessageDetails chatDetails, Transform label, bool isTranslate)
    {
        UILabel translateLabel = getElement<UILabel>(chatItem, "translate_Label");
        UISprite back = getElement<UISprite>(chatItem, "back");

        // A translated bubble shows the source language under the text and widens the background
        // by the same rule as DisposeAnchor. The original bubble hides that line and anchors the
        // background to the text at -14 bottom and 22 right.
        if (isTranslate)
        {
            translateLabel.gameObject.SetActive(true);
            translateLabel.text = chatDetails.chatTranslationSource;
            translateLabel.ProcessText();
            back.bottomAnchor.target = translateLabel.transform;
            back.bottomAnchor.absolute = -12;
            back.ResetAndUpdateAnchors();
            if (back.width <= translateLabel.width + 50)
            {
                back.rightAnchor.absolute = translateLabel.width - 35;
            }

        }
        else
        {
            translateLabel.gameObject.SetActive(false);
            back.bottomAnchor.target = label;
            back.bottomAnchor.absolute = -14;
            back.rightAnchor.absolute = 22;
        }
    }
    private bool DisposeEmoji(Transform chatItem, UISprite back, ChatSytemData.ChatMessageDetails chatDetails, bool myChat)
    {
        UISprite emojiSprite = getElement<UISprite>(chatItem, "emoji");
        emojiSprite.gameObject.SetActive(false);
        // Only exact matches in emojiList are treated as emoji. Text, share icon and language line
        // are hidden, and "[e01]" becomes sprite e01.
        if (ChatSytemData.Instance.emojiList.Contains(chatDetails.chatInfo))
        {
            this.getElement<ChatLabel>(chatItem.transform, "info").gameObject.SetActive(false);
            this.getElement<UISprite>(chatItem.transform, "share").gameObject.SetActive(false);
            this.getElement<UILabel>(chatItem.transform, "translate_Label").gameObject.SetActive(false);
            emojiSprite.gameObject.SetActive(true);
            emojiSprite.spriteName = chatDetails.chatInfo.Replace("[", string.Empty).Replace("]", string.Empty);
            // Own bubbles anchor the background's left edge to the sprite, and the friend's anchor
            // its right edge, with a shared bottom offset of -10. Returning true ends
            // CommonUseInfo early.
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
}
