/*
 * Provides activation-code redemption as a component built on an existing transform, not as a
 * standalone window. The constructor binds the input field and redeem button and sets the
 * localized labels. It has no close or return handling. A click sends the input text, blocks the
 * UI, and Resp unblocks it and shows rewards, a fixed dialog for -1, or the server error dialog.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UiCdKeyEx : UiComponent
{
    private UIButton _btnGet;
    private UIInput _input;
    /// <summary>
    /// All binding happens in the constructor, so the transform must already contain Btn_Gift,
    /// ShuEuKuang, Label_tips and the button's lbl_name child.
    /// </summary>
    public UiCdKeyEx(Transform trans):base(trans)
    {
        _btnGet = GetElement<UIButton>("Btn_Gift");
        _input = GetElement<UIInput>("ShuEuKuang");
        SetButtonClickEvent(_btnGet, ClickGetReward);

        UILabel tipsLabel = GetElement<UILabel>("Label_tips");
        tipsLabel.text = I18N.T("activity_jihuoma");

        UILabel btnLabel = GetElement<UILabel>(_btnGet.transform, "lbl_name");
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
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_activation_code_request, msg, Resp);
    }

    void Resp(byte[] msg)
    {
        // The block opened in SendGetReward is closed before decoding, so it closes for every
        // outcome.
        UIMgr.Instance.CloseReqBlock();
        s2c_get_activation_code_response resp = Serialize.Gamelogic_Deserialize<s2c_get_activation_code_response>(msg);
        // On code 0, the returned items are converted in order and shown in the shared reward
        // popup with an empty title. A code of -1 shows the fixed dialog, and any other code shows
        // the generic server error.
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
}
