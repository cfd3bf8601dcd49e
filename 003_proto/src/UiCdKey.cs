/*
 * Runs a window for redeeming an activation code. Open loads the CDKeyUI layout, and fillContent
 * binds the close button, input field, redeem button and localized labels. Clicking redeem sends
 * the input text to the game server and blocks the UI until Resp runs. Resp unblocks the UI first,
 * then shows the reward popup on success, a fixed localized dialog for error -1, or the server
 * error dialog for any other code.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 序列码领取界面
/// </summary>
public class UiCdKey : UIBase
{
    private UIButton _btnGet;
    private UIInput _input;

    public UiCdKey()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "CDKeyUI");
    }

    protected override void fillContent()
    {
        Transform btnClose = getChild("Top_title/Btn_Return");
        UIEventListener.Get(btnClose).onClick = CloseWindow;

        _btnGet = getElement<UIButton>("Btn_Gift");
        _input = getElement<UIInput>("ShuEuKuang");
        SetButtonClickEvent(_btnGet, ClickGetReward);

        UILabel titleLabel = getElement<UILabel>("Top_title/Bg/lbl_Title");
        titleLabel.text = I18N.T("time_limited_event_99");

        UILabel tipsLabel = getElement<UILabel>("Label_tips");
        tipsLabel.text = I18N.T("activity_jihuoma");

        UILabel btnLabel = getElement<UILabel>(_btnGet.transform, "lbl_name");
        btnLabel.text = I18N.T("union_gift_UI_5");
    }

    private void ClickGetReward()
    {
        SendGetReward();
    }

    void SendGetReward()
    {
        c2s_get_activation_code_request request = new c2s_get_activation_code_request();
        // The input text is sent unchanged, and an empty field still sends a request.
        request.activation_code = _input.value;
        
        byte[] msg = Serialize.GetProtocolBuffer(request);
        // The request block is opened before sending. Resp closes it as its first step, whatever
        // the outcome.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_activation_code_request, msg, Resp);
    }

    void Resp (byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_activation_code_response resp = Serialize.Gamelogic_Deserialize<s2c_get_activation_code_response> (msg);
        // On code 0, each returned item becomes a RewardListItem, with its type and reward type
        // resolved through ItemMgr, and the popup is opened with an empty title.
        if (resp.error_code == 0)
        {
            //显示礼包
            List<Reward_Item_Data> itemList = resp.item_list;
            List<RewardListItem> rewards = new List<RewardListItem>();
            foreach (var item in itemList)
            {
                rewards.Add(new RewardListItem()
                {
                    ItemId = item.item_id,
                    ItemCount = item.item_num,
                    ItemType = ItemMgr.Instance.GetItemTypeByType(item.item_type),
                    RewardType = ItemMgr.Instance.GetRewardType(item.item_type)
                });
            }
            CommonRewardUiDataEx uiData = new CommonRewardUiDataEx(rewards, string.Empty);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Get_LiveNessBox2, uiData);
        }
        else if (resp.error_code == -1)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
                I18N.T("error_jihuoma_1"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void CloseWindow()
    {
        Close();
    }
}
