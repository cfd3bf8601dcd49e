/*
 * Confirmation popup for applying a chosen face to the current hero, opened with the face id as
 * its argument. Name, description, icon and owned count come from the fixed item id. Use is shown
 * when the player owns at least one of that item, otherwise Buy, whose price label comes from
 * item_shop. Both send a request whose JSON param holds the hero and face ids. On NoneError they
 * close the popup; otherwise they show the server error and stay open. Leaving through the mask or
 * back action resets the hero model's Animator through UIChangeHeroModel.ani.
 */
using proto.new_message;
using UnityEngine;

public class UIChangeHeroModelPop : UIBase
{
    private readonly string UIAssetName = "Change_imagePOP";
    private UILabel lblTitle, lblOwn, lblName, lblDesc, btnUseName, btnBuyName, btnBuyPrice;
    private UISprite sprIcon;
    private int curHero;
    UnityEngine.Transform btnUse;
    UnityEngine.Transform btnBuy;
    /// <summary>
    /// Item id whose item_bag and item_shop rows fill this popup and which both requests send.
    /// </summary>
    private const int id = 12102;
    protected override void addEventListener()
    {
       
    }
    public override void ClickReturnBack()
    {
        // The back action is handled only when IsMax() is true.
        if (!IsMax())
        {
            return;
        }
        Btn_ReturnFunc();
    }
    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Bg_mask")).onClick = Btn_ReturnFunc;
        lblTitle = getElement<UILabel>("bg_POP/Lbl_title");
        lblOwn = getElement<UILabel>("Mid_info/Icon_picture/Lbl_num");

        lblName = getElement<UILabel>("Mid_info/Lbl_name");
        lblDesc = getElement<UILabel>("Mid_info/Lbl_info");
        btnUseName = getElement<UILabel>("Btn_use/Lbl_use");
        btnBuyName = getElement<UILabel>("Btn_buy/Label");
        btnBuyPrice = getElement<UILabel>("Btn_buy/GameObject/Lbl_num");
        // The price label shows the item_shop "pricegold" column for the id.
        btnBuyPrice.text = ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"];
        sprIcon = getElement<UISprite>("Mid_info/Icon_picture");
        btnUse = getChild("Btn_use");
        btnBuy = getChild("Btn_buy");

        lblName.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name"));
        lblDesc.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_description"));
        sprIcon.spriteName = FGetTableValue.Get_item_bag_Str(id, "icon");
        int ownCount = ItemMgr.Instance.GetHaveCountByItemID_Bag(id);
        lblOwn.text = string.Format("{0}{1}", I18N.T("army_details_9"), ownCount);
        btnUseName.text = I18N.T("item_info_8");
        btnBuyName.text = I18N.T("hero_name_5");
        lblTitle.text = I18N.T("hero_chooice_4");
        curHero = GetArgData<int>();
        // Exactly one button is visible: an owned count of 0 shows Buy, 2 shows Use.
        btnUse.gameObject.SetActive(ownCount > 0);
        btnBuy.gameObject.SetActive(ownCount < 1);
        UIEventListener.Get(btnUse).onClick = ClickUse;
        UIEventListener.Get(btnBuy).onClick = ClickBuy;
    }
    void ClickUse()
    {
        c2s_useitem_request msg = new c2s_useitem_request();
        msg.item_id = id;
        msg.usenum = 1;
        // The braces are added outside string.Format because literal braces in a format string
        // would need escaping. Hero 5 with face 3 gives {"hero_id":5,"face_id":3}.
        msg.param = "{" + string.Format("\"hero_id\":{0},\"face_id\":{1}", HeroMgr.Instance.CurrentHeroID, curHero) + "}";
        var data = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_UseItem_Request, data, UseItem_Response);
    }
    void ClickBuy()
    {
        c2s_buyitem_use_request msg = new c2s_buyitem_use_request();
        msg.order_number = 1;
        msg.costs_type = 1;
        msg.item_id = id;
        msg.usenum = 1;
        // Carries the same param shape as ClickUse, so the face is applied as part of the
        // purchase.
        msg.param = "{" + string.Format("\"hero_id\":{0},\"face_id\":{1}", HeroMgr.Instance.CurrentHeroID, curHero) + "}";
        var data = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_buyItemUse_Request, data, BuyAndUseItem_Response);
    }
    void UseItem_Response(byte[] msg)
    {
        proto.new_message.s2c_useitem_response remsg = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_useitem_response>(msg);
        // On success the popup closes directly, without the Animator reset done by Btn_ReturnFunc.
        if (remsg.error_code == ((uint)ErrorCode.NoneError))
        {
            Close();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, remsg.error_code);
        }
    }
    void BuyAndUseItem_Response(byte[] msg)
    {
        // Mirrors UseItem_Response for the buy-and-use reply type.
        proto.new_message.s2c_buyitem_use_response remsg = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_buyitem_use_response>(msg);
        if (remsg.error_code == ((uint)ErrorCode.NoneError))
        {
            Close();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, remsg.error_code);
        }
    }

    void Btn_ReturnFunc()
    {
        // Returns the model to Idle and rebinds its Animator, undoing the ActionCMD 1 set by
        // UIChangeHeroModel.ClickBuy. This relies on ani still being set.
        UIChangeHeroModel.ani.SetInteger(AnimatorParams.ActionCMD.ToString(), (int)AnimatorActionCMD.Idle);
        UIChangeHeroModel.ani.Rebind();
        Close();
    }

    protected override void handleLanguage()
    { }

    protected override void removeEventListener() { }

    protected override void afterFillContent() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
}
