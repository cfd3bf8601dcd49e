/*
 * Edits either the alliance description or the recruitment message, chosen by the int argument the
 * page is opened with. InitFields binds the widgets, sets the labels for that mode and caps the
 * input length. InputChangeEvent keeps the input's UTF-8 byte count within the same cap and
 * displays that count. On confirm, mode 0 sends the filtered description to the server, while any
 * other mode posts the text to kingdom chat as an alliance share serialized by GetJson. An
 * OnSendChat event adds a main UI notice while the page is open.
 */
using System;

using UnityEngine;

/// <summary>
/// 描述：编辑联盟描述
/// </summary>
public class UIAllianceEidtDisc : UIBase
{
    #region 属性
    //跳转来源
    private int _entry;
    #endregion
    /// <summary>
    /// Last input within the byte limit, restored when an edit overshoots.
    /// </summary>
    string m_Pre_input = string.Empty; 
    private readonly string UIAssetName = "AllianceEditDescUI";
	public override void Open(UIData uidata, object data = null)
    {
	    base.Open(uidata, data);
	    AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

    protected override void fillContent()
    {
        InitFields();
    }

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(btn_close.onClick);
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        EventMgr.Instance.AddEventListener<ChatSytemData.ChatRequestDetails>(AppEvent.OnSendChat, OnSendChat);
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventMgr.Instance.RemoveEventListener<ChatSytemData.ChatRequestDetails>(AppEvent.OnSendChat, OnSendChat);
    }

    /// <summary>
    /// Fires for any chat send while the page is open, not only for this page's own send.
    /// </summary>
    void OnSendChat(CoreEvent<ChatSytemData.ChatRequestDetails> arg)
    {
		UIMgr.Instance.AddMainUINotify(I18N.T("mail_22")); 
    }

    #region 组件定义
    /// <summary>
    /// 输入值
    /// </summary>
    private UILabel lbl_WordNum;

    private UIInput InputContent;

    /// <summary>
    /// 字符数量限制
    /// </summary>
    private int WordNumLimit;

    private int inputLenght;

    /// <summary>
    /// 返回按钮
    /// </summary>
    private UIButton btn_close;
    #endregion


    #region 初始化
    private void InitFields()
    {
        lbl_WordNum = getElement<UILabel>("Mid/Cont_Input/lbl_Num");
        InputContent = getElement<UIInput>("Mid/Cont_Input");
        // One number serves three measures: characterLimit counts characters, InputChangeEvent
        // counts UTF-8 bytes, and the confirm check counts string length.
        WordNumLimit = 240;
        getElement<UILabel>("Mid/Cont_Input/lbl_LimitNum").text =
            string.Format(" / {0}", WordNumLimit);
        InputContent.characterLimit = WordNumLimit;
        btn_close = getElement<UIButton>("Top/BuildFin/Btn_Return");
        SetButtonClickEvent(btn_close, BtnEvent_Close);
        SetButtonClickEvent(getElement<UIButton>("Mid/Btn_Confirm"), BtnEvent_Confirm);
        InputContent.onChange.Add(new EventDelegate(InputChangeEvent));

        //判断跳转来源
        _entry = this.GetArgData<int>();
        if (_entry == 1) {//招募宣言
			getElement<UILabel>("Mid/Btn_Confirm/Label").text = I18N.T("alliance_administration_16_2");
            getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_16");
            getElement<UILabel>("Mid/lbl_Exp").text = I18N.T("alliance_administration_16_1");
            InputContent.defaultText = I18N.T("union_203");
        } else if (_entry == 0) {//联盟描述
            getElement<UILabel>("Mid/Btn_Confirm/Label").text = I18N.T("union_166");
			getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_8");
            getElement<UILabel>("Mid/lbl_Exp").text = I18N.T("alliance_administration_13");
            //已加入联盟显示先前已编辑的描述
            if (DataMgr.Instance.LeagueData.SelfLeagueID != 0) {
                string description = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueManifesto;
                //显示初始剩余字符数
                UiLabelText _text = new UiLabelText();
                _text.AddSegment(System.Text.Encoding.UTF8.GetBytes(description).Length.ToString(), "381600");
                lbl_WordNum.SetText(_text);
                InputContent.value = description;
                getElement<UILabel>("Mid/Cont_Input/Lbl_Content").text = description;
            }
        }
    }
    #endregion


    #region 事件处理
    private void BtnEvent_Close()
    {
        Close();
    }

    private void BtnEvent_Confirm()
    {
        //修改联盟描述
        if (_entry == 0) {
            string text = UIUsefulTool.FilterSensitiveWord(InputContent.value);
           Log.I(GetType().Name, "联盟描述内容:{0}", text);
            // Counts UTF-16 characters of the filtered text, not bytes.
            if (text.Length > WordNumLimit) {
                UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("prompt_info_63"));
                return;
            }
            NetMgr.Instance.UINetAlliaceMsg.Send_Edit_League_Describe_Request(DataMgr.Instance.LeagueData.SelfLeagueID, text);
        }
        //编辑招募宣言
        else {

            // If sending is not allowed, the method returns without closing the page.
            if (!ChatSytemData.Instance.CheckSendCondition())
            {
                return;
            }
            
            // An empty message is replaced by the placeholder text before sending.
            if (string.IsNullOrEmpty(InputContent.value)) {
                InputContent.value = InputContent.defaultText;
            }
            // The filtered message is joined to a localized suffix with a "^ " separator.
            string text = UIUsefulTool.FilterSensitiveWord(InputContent.value) + "^ " + I18N.T("chat_share_02");
            Log.I(GetType().Name, "招募信息内容:{0}", text);
#pragma warning disable 618            
            ChatSytemData.ChatFlag chatFlag = new ChatSytemData.ChatFlag
            {
                flagType = ChatFlagType.ShareAlliance,
                arg = DataMgr.Instance.UserData.LeagueId,
                flagContent = text,
                customContent = string.Format("[{0}]", DataMgr.Instance.UserData.LeagueTag) + DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueName
            };
            ChatSytemData.ChatRequestDetails chatRequest = new ChatSytemData.ChatRequestDetails
            {
                chatContent = GetJson(chatFlag),
                chatType = ChatMessageType.Kingdom,
                index = ChatSytemData.Instance.Index,
                role_name = string.Empty
            };
#pragma warning restore 618
            ChatSytemData.Instance.Send_Chat_Request(chatRequest);
        }
        

        Close();
    }
    //上传的内容
    private string GetJson(ChatSytemData.ChatFlag chatFlag)
    {
        LitJson.JsonData root = new LitJson.JsonData();
        root["flagType"] = (int) chatFlag.flagType;
        if (chatFlag.flagType == ChatFlagType.SharePosition)
        {
            LitJson.JsonData data = new LitJson.JsonData();
            ChatSytemData.SharePosition position = (ChatSytemData.SharePosition)chatFlag.arg;
            data["K"] = position.king;
            data["X"] = position.x;
            data["Y"] = position.y;
            root["position"] = data;
        }
        // Concatenating with "" turns arg into its string form.
        root["warWoldId"] = chatFlag.arg + "";
        root["flagContent"] = chatFlag.flagContent;
        root["customContent"] = chatFlag.customContent;

        return root.ToJson();
    }

    private void InputChangeEvent()
    {
        inputLenght = System.Text.Encoding.UTF8.GetBytes(InputContent.value).Length;
        UiLabelText _text = new UiLabelText();
        // Example: 90 three-byte characters make 270 bytes, above 240, so the value reverts to the
        // last accepted text and the counter shows that text's byte count.
        if (inputLenght > WordNumLimit)
        {
            InputContent.value = m_Pre_input;
            _text.AddSegment(System.Text.Encoding.UTF8.GetBytes(InputContent.value).Length.ToString(), "381600");
        }
        else
        {
            m_Pre_input = InputContent.value;
            _text.AddSegment(inputLenght.ToString(), "381600");
        }
        lbl_WordNum.SetText(_text);
    }
    #endregion
}
