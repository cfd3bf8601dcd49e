/*
 * A confirmation popup that transfers alliance leadership to a member once the user retypes a
 * random six-character code. fillContent reads the target LeagueMemberData from the open argument,
 * fills the texts, generates the code and wires the buttons. OnChange shows a tick or a cross as
 * the input matches, and ClickOk checks the code again before sending the request. On success, the
 * local rank and leader id are updated, the member list is requested again and the popup closes.
 */
using UnityEngine;

using DG.Tweening;

public class UIAlliance_TransferPOP : UIBase
{
    UILabel lblTitle;
    UILabel lblMsg;
    UILabel lblTip;
    UILabel lblCode;
    UIInput input;
    UIButton btnCancel;
    UIButton btnOk;

    UILabel lblCancel;
    UILabel lblOk;

    UISprite gou;

    Transform _panel;

    LeagueMemberData data;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Alliance_TransferPOP" });
    }

    /// <summary>
    /// 验证码
    /// </summary>
    private void RandomCode()
    {
        int start = 97;
        int end = 122;

        string str = string.Empty;

        char c;
        // Random.Range with int bounds excludes the maximum, hence end + 1, so both boundary
        // character codes can be drawn.
        for (int i = 0; i < 6; i++)
        {
            c = (char)Random.Range(start, end + 1);
            str += c;
        }
        lblCode.text = str.ToLower().Trim();
    }

    void OnChange()
    {
        if (string.IsNullOrEmpty(input.value) == false)
        {
            gou.gameObject.SetActive(true);
            // The match ignores case and surrounding whitespace, the same rule ClickOk applies.
            if (input.value.ToLower().Trim() == lblCode.text.ToLower().Trim())
            {
                gou.spriteName = "pro_gou";
            }
            else
            {
                gou.spriteName = "pro_cha";
            }
            gou.MakePixelPerfect();
        }
        else
        {
            gou.gameObject.SetActive(false);
        }
    }

    public override void ClickReturnBack()
    {
        ClickCancel();
    }

    private void InputSelect(GameObject go,bool bol)
    {
        Log.DTag("input",("Focus {0}"), bol);
        var lp = _panel.localPosition;
        // While the input has focus, the panel moves to y 500; on losing focus it returns to 224.
        _panel.localPosition = new Vector3(lp.x,bol ? 500 : 224 , lp.z);
    }

    protected override void fillContent()
    {
        base.fillContent();
        // The popup must be opened with a LeagueMemberData argument. Its Name fills the message
        // and its UserId is the transfer target.
        data = this.GetArgData<LeagueMemberData>();
        _panel = getChild("POP_bg");

        lblTitle = getElement<UILabel>("POP_bg/Title");
        lblMsg = getElement<UILabel>("POP_bg/Lbl_info1");
        lblTip = getElement<UILabel>("POP_bg/Bottom_info/Label");
        lblCode = getElement<UILabel>("POP_bg/Bottom_info/Lbl_info");
        input = getElement<UIInput>("POP_bg/Bottom_info/Ipt_Search");
        input.onChange.Add(new EventDelegate(OnChange));
        UIEventListener.Get(input.gameObject).onSelect = InputSelect;
        lblCancel = getElement<UILabel>("POP_bg/Btn_all/Btn_Cancel/Label");
        lblOk = getElement<UILabel>("POP_bg/Btn_all/Btn_Ok/Label");
        btnCancel = getElement<UIButton>("POP_bg/Btn_all/Btn_Cancel");
        btnOk = getElement<UIButton>("POP_bg/Btn_all/Btn_Ok");
        gou = getElement<UISprite>("POP_bg/Bottom_info/Icon_gou");

        lblTitle.text = I18N.T("alliance_administration_10_2");
        lblMsg.text = string.Format(I18N.T("alliance_administration_50"), data.Name);
        lblTip.text = I18N.T("alliance_administration_51");
        lblCancel.text = I18N.T("research_btn_2");

        lblOk.text = I18N.T("prompt_info_44");
        input.defaultText = I18N.T("alliance_administration_52");

        RandomCode();
        SetButtonClickEvent(btnCancel, ClickCancel);
        SetButtonClickEvent(btnOk, ClickOk);
        UIEventListener.Get(getChild("Bg_black")).onClick = () =>
        {
            ClickCancel();

        };


    }

    void ClickOk()
    {
        // The code is checked again here because the tick shown by OnChange does not block the OK
        // button.
        if (input.value.Trim().ToLower() != lblCode.text.ToLower())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), "验证码输入错误");
            return;
        }

        proto.new_message.c2s_league_transfer_request request = new proto.new_message.c2s_league_transfer_request();
        request.member_id = (uint)data.UserId;
        byte[] msg = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_transfer_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)(proto.new_message.MsgID.MI_C2S_LEAGUE_TRANSFER_REQUEST), msg, RespTransfer);

    }

    void RespTransfer(byte[] msg)
    {
        var info = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_transfer_response>(msg);
        // An error code of 0 means success. The user's own rank is set locally to 4 and the leader
        // id to the chosen member, then the member list is requested from the server again.
        if (info.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("alliance_administration_14"), false);
            DataMgr.Instance.UserData.UpdateUserLeagueRank(4);
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID = data.UserId;
            NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 1);
            EventSysteam.RaiseCloseMemberPop();

            Close();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, info.error_code);
        }
    }

    void ClickCancel()
    {
        Close();
    }
}
