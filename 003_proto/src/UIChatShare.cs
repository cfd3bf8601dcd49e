/*
 * A popup for sharing a chat flag, a position or another flag kind, passed as the open argument.
 * It requests the popup asset, fills icon, title and description from the flag, and wires the two
 * buttons. Confirming checks the send limit, sends the flag as a JSON chat message, and sends any
 * typed explanation as a second message before closing.
 */
using UnityEngine;

public class UIChatShare : UIBase {
    UILabel _title;
    UIInput _explain;
    UILabel _race;
    UISprite _flag;
    Transform _confirm;
    Transform _popBg;
    public override void Open(UIData uidata,object data=null)
    {
        base.Open(uidata,data);
        // Requests the popup from the ui.ab bundle; onLoadRes is the load callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Chat_coordinatePOP" });
    }

    protected override void fillContent()
    {
        ChatSytemData.ChatFlag chatFlag = GetArgData<ChatSytemData.ChatFlag>();
        _flag = getElement<UISprite>("Top/Icon_coordinate");
        _title = getElement<UILabel>("Top/Title");
        // Any type other than SharePosition gets the other sprite and the chat_14 title.
        _flag.spriteName = chatFlag.flagType == ChatFlagType.SharePosition ? "Icon_zuobiao" : "Icon_zhanbao";
        _title.text = chatFlag.flagType == ChatFlagType.SharePosition? I18N.T("chat_10"):I18N.T("chat_14");
        _flag.MakePixelPerfect();
        _popBg = getElement<Transform>("Btn_cancel");
        _explain = getElement<UIInput>("Input");
        var explainLabel = getElement<UILabel>(_explain.transform, "Lbl_info");
        explainLabel.text = I18N.T("chat_11");

        _race = getElement<UILabel>("Info/Lbl_coordinate");

        _confirm = getElement<Transform>("Btn_determine"); 
        explainLabel = getElement<UILabel>(_confirm.transform, "Lbl_det");
        explainLabel.text = I18N.T("chat_13");
        explainLabel = getElement<UILabel>(_popBg.transform, "Lbl_can");
        explainLabel.text = I18N.T("chat_12");

        // Each caret in the flag text becomes a line break in the label.
        _race.text = chatFlag.flagContent.Replace("^", "\n");

        UIEventListener.Get(_popBg).onClick = Close;

        UIEventListener.Get(_confirm).onClick = delegate ()
          {

              // One send check covers both messages this click may send.
              if (!ChatSytemData.Instance.CheckSendCondition())
                  return;

              // Strips the two markup tokens from the closure's own copy of the flag before it is
              // serialized.
              chatFlag.flagContent = chatFlag.flagContent.Replace("[0a28b6][u]", string.Empty).Replace("[-][-]", string.Empty);

              ChatSytemData.ChatRequestDetails details = new ChatSytemData.ChatRequestDetails()
              {
                  chatContent = GetJson(chatFlag),
                  chatType = ChatSytemData.Instance.chatType,
                  index = ChatSytemData.Instance.Index,
                  role_name = string.Empty
              };
              // WarCommunique flags always go to the Alliance channel, as does their explanation
              // below.
              if (chatFlag.flagType == ChatFlagType.WarCommunique)
                  details.chatType = ChatMessageType.Alliance;
              ChatSytemData.Instance.Send_Chat_Request(details);

              // With no explanation typed, only the flag message is sent.
              if (string.IsNullOrEmpty(_explain.value))
              {
                  Close();
                  return;
              }
              details = new ChatSytemData.ChatRequestDetails()
              {
                  chatContent = UIUsefulTool.FilterSensitiveWord(_explain.value),
                  chatType = chatFlag.flagType == ChatFlagType.WarCommunique ? ChatMessageType.Alliance : ChatSytemData.Instance.chatType,
                  index = ChatSytemData.Instance.Index,
                  role_name = string.Empty
              };
              ChatSytemData.Instance.Send_Chat_Request(details);
              Close();
          };
    }

    public override void ClickReturnBack()
    {
        if (!IsMax())
            return;
        Close();
    }

    /// <summary>
    /// Writes the same keys that GetChatFalg reads. position is added only for SharePosition, where
    /// arg is cast to that struct, and warWoldId is arg's string form.
    /// </summary>
    string GetJson(ChatSytemData.ChatFlag chatFlag)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["flagType"] = (int)chatFlag.flagType;

        if (chatFlag.flagType == ChatFlagType.SharePosition)
        {
            LitJson.JsonData jdSP = new LitJson.JsonData();
            var sp = (ChatSytemData.SharePosition) chatFlag.arg;
            jdSP["K"] = sp.king;
            jdSP["X"] = sp.x;
            jdSP["Y"] = sp.y;
            jd["position"] = jdSP;
        }
        jd["warWoldId"] = chatFlag.arg+string.Empty;
        jd["flagContent"] = chatFlag.flagContent;
        jd["customContent"] = chatFlag.customContent;

        return jd.ToJson();
    }
}
