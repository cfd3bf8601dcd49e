/*
 * Popup for one fixed item (id 15101) that triggers a change of relics. It shows the item's name,
 * description, icon and owned count. If at least one is owned, only the Use button shows;
 * otherwise only the Buy button shows, with its gold price from item_shop. Both buttons send
 * RelicsDataMgr.ReqChangeRelic with the relic position list passed in as the open argument. Buy
 * first compares the price with the player's gold.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUseChangeRelicsItem : UIBase
{
    private readonly string UIAssetName = "Change_imagePOP";
    /// <summary>
    /// Key for both the item_bag lookups and the item_shop price row.
    /// </summary>
    private const int id = 15101;
    private UILabel lblTitle;
    private UILabel lblOwn;
    private UILabel lblName;
    private UILabel lblDesc;
    private UILabel btnUseName;
    private UILabel btnBuyName;
    private UILabel btnBuyPrice;
    private UISprite sprIcon;
    private Transform btnUse;
    private Transform btnBuy;
    /// <summary>
    /// Passed in on open and forwarded unchanged with each change request.
    /// </summary>
    private List<UserRelicPosInfo> relicPosInfo;
    private int needGold;

    protected override void fillContent()
    {
        relicPosInfo = GetArgData<List<UserRelicPosInfo>>();
        UIEventListener.Get(getChild("Bg_mask")).onClick = Btn_ReturnFunc;

        lblTitle = getElement<UILabel>("bg_POP/Lbl_title");
        lblOwn = getElement<UILabel>("Mid_info/Icon_picture/Lbl_num");
        lblName = getElement<UILabel>("Mid_info/Lbl_name");
        lblDesc = getElement<UILabel>("Mid_info/Lbl_info");
        btnUseName = getElement<UILabel>("Btn_use/Lbl_use");
        btnBuyName = getElement<UILabel>("Btn_buy/Label");
        btnBuyPrice = getElement<UILabel>("Btn_buy/GameObject/Lbl_num");
        // The price is read twice: parsed for the gold check and shown as raw text. A missing row
        // throws, and non-numeric text makes int.Parse throw.
        needGold = int.Parse(ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"]);
        btnBuyPrice.text = ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"];

        sprIcon = getElement<UISprite>("Mid_info/Icon_picture");
        btnUse = getChild("Btn_use");
        btnBuy = getChild("Btn_buy");
        
        lblName.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name"));
        lblDesc.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_description"));
        sprIcon.spriteName = FGetTableValue.Get_item_bag_Str(id, "icon");

        int count = ItemMgr.Instance.GetHaveCountByItemID_Bag(id);
        lblOwn.text = string.Format("{0}{1}", I18N.T("army_details_9"), count);
        btnUseName.text = I18N.T("item_info_8");
        btnBuyName.text = I18N.T("hero_name_5");
        lblTitle.text = I18N.T("relic_28");

        // Exactly one button is visible: Use when count > 0, Buy when count < 1.
        btnUse.gameObject.SetActive(count > 0);
        btnBuy.gameObject.SetActive(count < 1);

        UIEventListener.Get(btnUse).onClick = ClickUse;
        UIEventListener.Get(btnBuy).onClick = ClickBuy;
    }

    void Btn_ReturnFunc()
    {
        Close();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    public override void ClickReturnBack()
    {
       Btn_ReturnFunc();
    }

    private void ClickUse()
    {
        RelicsDataMgr.Instance.ReqChangeRelic(DataMgr.CCastleGuid, relicPosInfo);
    }

    private void ClickBuy()
    {
        // Not enough gold colours the Use button's label red, opens the first-charge popup and
        // sends nothing.
        if (needGold > DataMgr.Instance.UserData.Gold)
        {
            btnUseName.color = Color.red;

            UIMgr.Instance.Open_UI_first_chargepacks_pop();
            return;
        }

        // Sends the same request as ClickUse. Neither handler closes the window.
        RelicsDataMgr.Instance.ReqChangeRelic(DataMgr.CCastleGuid, relicPosInfo);
    }
}
