/*
 * Popup for buying one item in the mystical store. The opener passes an ItemPos, and OnInit fills
 * the title, description, icon and price from the item_bag config row, then wires the price
 * button. A gold price (Price_type 6) is compared with the user's gold, and any other type with
 * the castle resource named by Price_icon. A gold price, or an affordable resource price, sends
 * BuyMyStical_Request, while a short resource price turns red and opens the resource list instead.
 * The icon flies from the passed position into the layout, and any item update or a click on
 * Bg_mask shrinks the panel and closes it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIMysticalStoreItemPop : UIBase
{
    private readonly string UIAssetName = "Prop_name2POP";
    private UILabel userGold;

    private ItemPos itemPos;
    private UISprite itemIcon;

    /// <summary>
    /// Passed in as the page argument. itemPos is the icon's starting local position, Price_icon
    /// doubles as the price sprite and the resource lookup key, and Price_type picks the buy rule.
    /// </summary>
    public struct ItemPos
    {
        public int itemId;
        public int shopId;
        public Vector3 itemPos;
        public int CurPrice;
        public string Price_icon;
        public int Price_type;
    }


    /// <summary>
    /// 物品信息字段
    /// </summary>
    private Dictionary<string, string> itemLine;

    private long usreGold;
    private Transform mask;
    private Transform btn_close;
    private string[] ResItemNames;
    private UISprite Btn_Buy;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// 加载UI的时候处理一些逻辑
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    protected override void addEventListener()
    {
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    protected override void removeEventListener()
    {
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// 显示内容
    /// </summary>
    private void OnInit()
    {
        itemPos = GetArgData<ItemPos>();

        itemLine = ConfigMgr.Instance.getLine(itemPos.itemId, "item_bag");

        UILabel remarks = getElement<UILabel>("bg/top/Bottom_info/Lbl");
        remarks.text = I18N.T("shop_9");

        UIButton addBtn = getElement<UIButton>("bg/top/Bottom_info/addBtn");

        UIInput inputNum = getElement<UIInput>("bg/top/Bottom_info/Input_Num");

        UILabel title = getElement<UILabel>("bg/top/Bg_pop/lbl_Title");
        // The key_name text is translated and then formatted with the row's lv value.
        title.text = string.Format(I18N.T(itemLine["key_name"]), itemLine["lv"]);

        // Indexed by Price_type - 1; for example, Price_type 2 opens the resource list for "wood".
        ResItemNames = new[] { "food", "wood", "stone", "iron", "sliver" };
        //购买文字
        UILabel buyText = getElement<UILabel>("bg/top/Bottom_info/Lbl");
        buyText.text = I18N.T("shop_9");

        //道具价格按钮
        UIButton priceBtn = getElement<UIButton>("bg/top/Btn");
        //价格类型
        UISprite priceType = getElement<UISprite>("bg/top/Btn/Icon");
        priceType.spriteName = itemPos.Price_icon;

        //道具价格
        userGold = getElement<UILabel>("bg/top/Btn/Lbl_num");
        // "N0" adds group separators and drops decimals; for example, 12500 shows as "12,500"
        // under an English culture.
        userGold.text = itemPos.CurPrice.ToString("N0");

        //获得信息
        UILabel rewardInfo = getElement<UILabel>("bg/top/Top_info/Lbl_info");
        rewardInfo.text = I18N.T(itemLine["key_description"]);

        //道具图标相关
        itemIcon = getElement<UISprite>("bg/icon/Icon");
        itemIcon.spriteName = itemLine["icon"];
        UISprite iconSide = getElement<UISprite>("bg/icon/Icon/Side");
        iconSide.spriteName = Utils.GetQ(itemLine["rare"]);
        //道具数量相关
        Utils.CreateItemCount(iconSide, itemLine, false);
        #region 打开关闭窗口

        mask = getElement<Transform>("bg");
        btn_close = getElement<Transform>("Bg_mask");

        #endregion

        #region 购买按钮

        UserCastleInfo userCastleInfo = DataMgr.CurCastleInfo;
        // Reset to white before the checks, because Cannotaffort is the only place that turns it
        // red.
        userGold.color = Color.white;

        // Btn_Buy and priceBtn are the same "bg/top/Btn" node, read once as a sprite and once as a
        // button.
        Btn_Buy = getElement<UISprite>("bg/top/Btn");
        if (itemPos.Price_type == 6)
        {
            if (DataMgr.Instance.UserData.Gold >= itemPos.CurPrice)
            {
                //可以购买
                Log.E("当前城堡金币资源总数大于所需金额");
            }
            else
            {
                Cannotaffort();
            }
            // For gold the click always sends the buy request; a short balance only turns the
            // price red.
            UIEventListener.Get(priceBtn).onClick = delegate
            {
                ItemMgr.Instance.BuyMyStical_Request(itemPos.itemId);
            };
        }
        else
        {
            Btn_Buy.spriteName = "Btn_Green_2";
            long resnum = userCastleInfo.MysticalGetResNum(itemPos.Price_icon);
            if (resnum >= itemPos.CurPrice)
            {
                //可以购买
                UIEventListener.Get(priceBtn).onClick = delegate
                {
                    ItemMgr.Instance.BuyMyStical_Request(itemPos.itemId);
                };
            }
            else
            {
                //资源不足无法购买
                Cannotaffort();
                UIEventListener.Get(priceBtn).onClick = delegate
                {
                    Close();
                    // The popup closes before the resource list opens for the matching resource
                    // name.
                    UIMgr.Instance.OpenWithString(EUIPage.UI_ResourseList, ResItemNames[itemPos.Price_type - 1]);
                };
            }
        }

        #endregion

        // A click on "Bg_mask" closes the popup, while CloseWindow shrinks the "bg" transform.
        UIEventListener.Get(btn_close).onClick = CloseWindow;

        ItemIconTween();
    }

    private void CloseWindow()
    {

        // A 0.2-second linear shrink runs first, and Close is called only when the tween
        // completes.
        mask.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
    }

    /// <summary>
    /// 资源不足无法购买
    /// </summary>
    private void Cannotaffort()
    {
        userGold.color = Color.red;
    }

    private void ItemIconTween()
    {
        //道具图标
        Vector3 topIconTarPos = getElement<Transform>("bg/top/Icon_bg").localPosition;
        Transform top = getElement<Transform>("bg/top");
        top.gameObject.SetActive(false);
        // The icon starts at the position the opener passed and moves to Icon_bg over 0.5 seconds.
        // The top section appears at 0.4 seconds, just before the move ends, and the timer checks
        // that top still exists in case the popup has closed.
        itemIcon.transform.localPosition = itemPos.itemPos;
        itemIcon.transform.DOLocalMove(topIconTarPos, 0.5f).SetEase(Ease.Linear);
        TimerMgr.Instance.AddTimer(() =>
        {
            if (top)
            {
                top.gameObject.SetActive(true);
            }
            return false;
        }, 0.4f, 0);
    }

    /// <summary>
    /// 道具数量的动画
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="addCount"></param>
    private void NotifyItemUpdataFunc(int itemId, int addCount)
    {
        // Both arguments are ignored: any item update, such as one following a purchase, closes
        // the popup with the same shrink as CloseWindow.
        mask.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
    }
}
