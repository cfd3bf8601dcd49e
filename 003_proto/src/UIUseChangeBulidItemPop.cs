/*
 * Popup for using or buying the item m_prop_id to change a city building. Open loads the
 * BuildChangeUI asset, and fillContent then reads the CityBuildInfo argument and builds the popup.
 * If the bag holds the item, the button sends the change request directly. Otherwise it either
 * buys the item, when gold covers the shop price, or opens the first-charge pack popup. A buy
 * response triggers the change request. Every close path goes through a scale-down tween that ends
 * in Close.
 */
using proto.new_message;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


public class UIUseChangeBulidItemPop : UIBase
{
    private Transform mask;
    private Transform btn_close;
    private CityBuildInfo Info;

    private readonly string UIAssetName = "BuildChangeUI";
    /// <summary>
    /// This one id drives the item_bag config row, the owned count and the item_shop price lookup
    /// below.
    /// </summary>
    private int m_prop_id = 14101;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }
    protected override void addEventListener()
    {
        // The buy-response handler continues the change flow after a purchase. Both listeners are
        // removed again in removeEventListener.
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
        EventMgr.Instance.AddEventListener<s2c_buyitem_response>(ET.ON_ITEM_BUY, UpdateRes);
    }


    protected override void removeEventListener()
    {
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
        EventMgr.Instance.RemoveEventListener<s2c_buyitem_response>(ET.ON_ITEM_BUY, UpdateRes);
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    private void OnInit()
    {
        Info = GetArgData<CityBuildInfo>();
        InitConfirmPop();
    }

    private void InitConfirmPop()
    {
        mask = getElement<Transform>("Bg-black");

        Dictionary<string, string> tempData = ConfigMgr.Instance.getLine(m_prop_id, "item_bag");
        UILabel mess = getElement<UILabel>("Top_Title");
        mess.text = I18N.T("item_14101");

        UISprite icon = getElement<UISprite>("Top_info/Icon");
        icon.spriteName = "Item_city_buildmove_core";

        UILabel name = getElement<UILabel>("Top_info/Lbl_name");
        // The owned count is appended after the localized prefix with no separator.
        name.text = I18N.T("army_details_9") + ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id);

        UILabel des = getElement<UILabel>("Top_info/Lbl_zuoyong");
        des.text = I18N.T(tempData["key_description"]);

        UIButton useBtn = getElement<UIButton>("Btn_Employing");
        UILabel btntitle = getElement<UILabel>(useBtn.transform, "Label");
        UILabel count = getElement<UILabel>(useBtn.transform, "lbl_count");

        UISprite maskSp = getElement<UISprite>("Bg-black");
        // Clicking the dark background closes the popup through the same tween as the buttons.
        UIEventListener.Get(maskSp.gameObject).onClick = CloseWindow;

        // Picks the button mode: use (count > 0), buy (enough gold) or top-up (not enough gold).
        // The count label is hidden only in use mode.
        int haveCount = ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id);
        if (haveCount > 0)
        {
            btntitle.transform.localPosition = Vector3.zero;
            btntitle.text = I18N.T("item_info_8");
            count.gameObject.SetActive(false);
            SetButtonClickEvent(useBtn, OnChangeBulid);
        }
        else
        {
            useBtn.transform.GetComponent<UISprite>().spriteName = "Btn_Yellow_3";
            btntitle.transform.localPosition = new Vector3(0, 9.7f, 0);
            btntitle.text = I18N.T("btn_buyandsue");
            count.gameObject.SetActive(true);
            // int.Parse throws if the item_shop pricegold value is not an integer.
            int intPrice = int.Parse(FGetTableValue.Get_item_shop_Str(m_prop_id, "pricegold"));
            if (DataMgr.Instance.UserData.Gold >= intPrice)
            {
                // N0 adds digit grouping with no decimals; for example, 12000 becomes "12,000"
                // under an English culture.
                count.text = string.Format("{0:N0}", intPrice);
                SetButtonClickEvent(useBtn, BuyButtonOnCallback);
            }
            else
            {
                // The price is wrapped in an NGUI inline color tag when gold falls short.
                count.text = string.Format("[FF6640]{0:N0}[-]", intPrice);
                SetButtonClickEvent(useBtn, NotEnoughGold);
            }
        }
    }

    private void OnChangeBulid()
    {
        // Sends the change request with the current castle guid, the scene's ChangeBuildInfo and
        // the building from the popup argument, then closes without waiting for a reply.
        NetMgr.Instance.UINetCastleMsg.Buliding_Change_Request(DataMgr.CCastleGuid, CitySceneMgr.Instance.ChangeBuildInfo, Info);
        CloseWindow();
    }

    private void BuyButtonOnCallback()
    {
        // Only starts the purchase. The change request is sent later by UpdateRes, once the buy
        // response event arrives.
        ItemMgr.Instance.BuyItem_Request(1, m_prop_id, 1, "{}");
    }

    /// <summary>
    /// Runs on any ON_ITEM_BUY event while the popup is open. It sends the same change request as
    /// OnChangeBulid and then closes.
    /// </summary>
    private void UpdateRes(CoreEvent<s2c_buyitem_response> eventData)
    {
        NetMgr.Instance.UINetCastleMsg.Buliding_Change_Request(DataMgr.CCastleGuid, CitySceneMgr.Instance.ChangeBuildInfo, Info);
        CloseWindow();
    }

    /// <summary>
    /// Clears the building-change effect right away; Close is only called after the 0.2-second
    /// linear shrink finishes.
    /// </summary>
    private void CloseWindow()
    {
        UIMgr.Instance.ClearCityBulidCahngeFx();
        this.transform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
    }
    private void NotEnoughGold()
    {
        UIMgr.Instance.Open_UI_first_chargepacks_pop();
    }
    /// <summary>
    /// Both parameters are ignored. Any item update notification shrinks and closes the popup,
    /// without clearing the effect the way CloseWindow does.
    /// </summary>
    private void NotifyItemUpdataFunc(int itemId, int addCount)
    {
        this.transform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
    }
}
