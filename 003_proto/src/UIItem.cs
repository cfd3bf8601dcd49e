/*
 * UIItem drives one item slot in a grid, with Use, Info and Buy buttons. Setting ItemID loads the
 * item's config fields and bag count. Awake wires each button to a built-in handler and subscribes
 * to item-update and reconnect events. The Use and Buy handlers check VIP-limited ids and the item
 * level, may first show a TipInfo confirmation dialog, then send a request and disable the
 * button's collider. NotifyItemUpdataFunc updates the count or removes the slot, and it or
 * ConnectLogic re-enables the colliders.
 */
using System;
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// The three lists start null, so code that reads them must assign them or check them first.
/// </summary>
public class ItemInfoContext
{
    public List<ItemInfo> ChangeList = null; 					//change
    public List<ItemInfo> AddList = null;   					//add           user add item
    public List<ItemInfo> DeleteList = null;   					//delete        user del item
    public ItemMgr.ItemType Type;                               //使用背包(Bag) OR 商店(shop) 里的item
}

public class UIItem : MonoBehaviour
{
    /// <summary>
    /// 属性 1
    /// </summary>
    [SerializeField] private int _itemId;
    /// <summary>
    /// Holds 1 when the item's "useable" config is "3", else 0. UseButtonFunc reads it to decide
    /// whether to open the quantity popup.
    /// </summary>
    private uint IS_multiUse;
    /// <summary>
    /// Filled from the bag in the ItemID setter and later overwritten by NotifyItemUpdataFunc.
    /// </summary>
    public int ItemCount;	//物品id对应的 玩家背包里的数量
    /// <summary>
    /// Read only in Start: 1 hides Info, 2 hides Use and Info, 3 hides Use. Any other value leaves
    /// both visible.
    /// </summary>
    public uint m_ItemType=0;
    /// <summary>
    /// Loaded from the "funtype" config. UseButtonFunc skips the quantity popup when it starts with
    /// "change_player_name".
    /// </summary>
    private string itemFunType;
    /// <summary>
    /// 属性 1
    /// </summary>
    public int ItemID
    {
        get { return _itemId; }
        set
        {
            // Assigning the current id returns here, so ItemCount and the config fields are not
            // reloaded. Assign a different id to force a refresh.
            if (_itemId == value)
            {
                return;
            }

            _itemId = value;
            itemFunType = ConfigMgr.Instance.getValue(_itemId, "funtype", "item_bag");
            IS_multiUse = ConfigMgr.Instance.getValue(_itemId, "useable", "item_bag") == "3" ? (uint)(1) : (uint)(0);
            ItemCount = ItemMgr.Instance.GetHaveCountByItemID_Bag( _itemId);
        }
    }

    /// <summary>
    /// 是否有这个物品
    /// </summary>
    public bool HaveItem
    {
        get
        {
            // Checking ItemMgr.Instance for null makes this false instead of throwing when there
            // is no manager. It asks the bag each time rather than trusting the cached ItemCount.
            return null != ItemMgr.Instance && ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemID) > 0;
        }
    }

    public GameObject UseButton;
    public GameObject InfoButton;
    public GameObject BuyButton;

    /// <summary>
    /// Only 0 and 1 are handled when the count reaches zero; any other value just logs an error.
    /// </summary>
    public uint IsCanByInShop = 0;   //1可购买，0不可购买
    /// <summary>
    /// When the count reaches zero, 0 destroys the slot and 1 defers to IsCanByInShop. Other values
    /// log an error.
    /// </summary>
    public uint IsButtonChangeTypeMark = 0;   
    /// <summary>
    /// 0 makes Buy send a plain purchase and 1 a buy-and-use request. It is switched to 1 when a
    /// shop-buyable item runs out.
    /// </summary>
    public uint IsBuyAndUse = 0;

    /// <summary>
    /// JSON text sent with use requests. BuyAndUse parses it and writes "num", so it must stay a
    /// JSON object.
    /// </summary>
    public string param = "{}";
    public UILabel ButtonLableShow;
    public UILabel BuyButtonLableShow;
    public UILabel Num_bg;

    /// <summary>
    /// When not empty, Use and Buy show a confirmation dialog with this text and send nothing until
    /// it is answered.
    /// </summary>
    public string TipInfo = string.Empty;	//购买时 提示的信息

    public UILabel NameLable;
    public UILabel InfoLable;
    public UILabel Num;
    public UILabel pricegold;

    public UISprite Icon;
    public UISprite Side;

    /// <summary>
    /// These hold the built-in handlers set in Awake, so a caller that replaced a click through
    /// ClickUseFunc and the like can put them back.
    /// </summary>
    public Action DefaultClickUseFunc;
    public Action DefaultClickBuyFunc;
    public Action DefaultClickInfoFunc;

    /// <summary>
    /// 进行使用按钮的点击回调。
    /// </summary>
    public Action<UIItem> ClickUseFunc
    {
        // A null value is ignored and the previous handler stays. Awake overwrites onClick, so a
        // value assigned before Awake runs is lost.
        set
        {
            if (value != null)
            {
                // The lambda captures this, so the callback receives the slot that was clicked.
                UIEventListener.Get(this.UseButton.transform).onClick = () =>
                {
                    value(this);
                };
            }
        }
    }

    /// <summary>
    /// 进行购买按钮的点击回调
    /// </summary>
    public Action<UIItem> ClickBuyFunc
    {
        // Same rules as ClickUseFunc, but for the Buy button.
        set
        {
            if (value != null)
            {
                UIEventListener.Get(this.BuyButton.transform).onClick = () =>
                {
                    value(this);
                };
            }
        }
    }

    /// <summary>
    /// 进行查看信息按钮的点击回调
    /// </summary>
    public Action<UIItem> ClickInfoFunc
    {
        // Same rules as ClickUseFunc, but for the Info button.
        set
        {
            if (value != null)
            {
                UIEventListener.Get(this.InfoButton.transform).onClick = () =>
                {
                    value(this);
                };
            }
        }
    }


    protected void Awake()
    {
        EventMgr.Instance.AddEventListener<int>(EventEnum.ConnectLogic, ConnectLogic);
        UIEventListener.Get(this.UseButton.transform).onClick = this.UseButtonFunc;
        this.DefaultClickUseFunc = this.UseButtonFunc;

        UIEventListener.Get(this.InfoButton.transform).onClick = this.InfoButtonFunc;
        this.DefaultClickInfoFunc = this.InfoButtonFunc;

        UIEventListener.Get(this.BuyButton.transform).onClick = this.BuyButtonFunc;
        this.DefaultClickBuyFunc = this.BuyButtonFunc;

        // This subscription is paired with the removal in OnDestroy; without it, a destroyed slot
        // would still receive updates.
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
       
        this.ButtonLableShow.text = I18N.T("item_info_8");
        this.BuyButtonLableShow.text = I18N.T("btn_buyandsue");
        this.Num_bg.text = I18N.T("army_details_9");  
    }

    public void SetBuyLable()
    {
        this.BuyButtonLableShow.text = I18N.T("btn_city_21");  
    }

    public void OnDestroy()
    {
        // The event is raised before unsubscribing, so this slot's own handler is still attached
        // when it fires.
        EventSysteam.RaiseNotifyItemUpdata();
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
        EventMgr.Instance.RemoveEventListener<int>(EventEnum.ConnectLogic, ConnectLogic);
    }
    /// <summary>
    /// 通知当前物品的更新
    /// </summary>
    /// <param name="itemId"></param>
    private void NotifyItemUpdataFunc(int itemId,int addCount)
    {      
            // 判断id
            if (itemId == this.ItemID)
            {
                // addCount is stored as the new total, not added: with 7 in ItemCount and addCount
                // 5, the label shows "5".
                if (addCount != 0)//表示 数量不为0 
                {
                    //若不为零 则显示数量
                    this.ItemCount = addCount;
                    this.Num.text = this.ItemCount.ToString();
                }
                    // 显示的数量被消耗完了 那么这个内容就是被清除了 也就不显示。
                else
                {             
                    //如果是消耗品 则直接在缓存中清除
                    if (this.IsButtonChangeTypeMark == 0)
                    {
                        // The grid is fetched before the slot is destroyed, because this transform
                        // is gone afterwards. Reposition then closes the gap.
                        UIGrid ui = this.gameObject.transform.parent.GetComponent<UIGrid>();
                        UnityEngineExtends.DestroyImmediateObj(this.transform);
                        ui.Reposition();
                       
                    }
               
                    //如果不是直接使用的
                    else if (this.IsButtonChangeTypeMark == 1)
                    {
                        //且该物品 不是商店可以购买的
                        if (this.IsCanByInShop == 0)
                        {
                   
                            UIGrid ui = this.gameObject.transform.parent.GetComponent<UIGrid>();
                            UnityEngineExtends.DestroyImmediateObj(this.transform);
                            ui.Reposition();
                        }
                            //而且物品是商店可以购买的 但是不能马上使用
                        else if (this.IsCanByInShop == 1)
                        {   
                            // This turns the slot into buy-and-use mode: Use is hidden, Buy is
                            // shown, and BuyButtonFunc takes its IsBuyAndUse == 1 path.
                            this.IsBuyAndUse = 1;
                            this.UseButton.gameObject.SetActive(false);
                            this.BuyButton.gameObject.SetActive(true);

                            this.Num.text = "0";
                            this.ItemCount = 0;
                        }
                         
                        else {
                            Debug.LogError("IsCanByInShoe=" + IsCanByInShop);
                        }
                    }
                    //如果是 不是消耗品 也不是可以直接使用的道具
                    else
                    {
                        Debug.LogError("IsButtonChangeTypeMark="+IsButtonChangeTypeMark);
                    }
                }

                // This re-enables the colliders that the Use and Buy handlers disabled while
                // waiting. Unity's truthiness check skips it when UseButton is unassigned or
                // destroyed.
                if (this.UseButton)
                {
                    this.UseButton.gameObject.transform.collider.enabled = true;
                    this.BuyButton.gameObject.transform.collider.enabled = true;
                }
            }          
    }



    private void InfoButtonFunc()
    {
    }

    /// <summary>
    /// Answer from the TipInfo dialog. Only ret 1 goes on, and the level is checked again before
    /// one unit is used with param.
    /// </summary>
    private void UseButtonOnCallback(int ret)
    {
        if (ret == 1)
        {
            if (ItemMgr.Instance.AttainItemLv(this.ItemID))
            {
                ItemMgr.Instance.UseItem_Request(this.ItemID, 1, this.param);
            }
            else
                UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
        }
    }
    /// <summary>
    /// 物品使用
    /// </summary>
    private void UseButtonFunc()
    {
        // Ids 10021 to 10025 are blocked from VIP level 18 up: with id 10023 and VipLv 18, the
        // notice shows and nothing is sent.
        if (this.ItemID >= 10021 && this.ItemID <= 10025)
        {
            if (DataMgr.Instance.UserData.VipLv >= 18)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("vip_max_tips"), false);
                return;
            }
        }
        // A multi-use item with at least 3 in the bag opens the quantity popup and hands the id
        // and count to ItemMgr instead of using it. With ItemCount 2 the code falls through to a
        // single use.
        if (this.IS_multiUse == 1 && this.ItemID != 0 && ItemCount>=3
            && !itemFunType.StartsWith("change_player_name"))
        {
            ItemMgr.Instance.CurrentUesItemID = this.ItemID;
            ItemMgr.Instance.CurrentItemCount = this.ItemCount;
            UIMgr.Instance.Open(EUIPage.UI_Use_Item_Pop);
            return;
        }

        if (this.ItemID != 0)
        {
            if (!ItemMgr.Instance.AttainItemLv(this.ItemID))
            {
                UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
                return;
            }

            // Id 12001 opens renaming through an event and sends no use request.
            if (this.ItemID == 12001)
            {

                EventSysteam.Raise_Open_ReName();
                return;
            }
            if (this.TipInfo == string.Empty)
            {

                if (this.param == "{}")
                {
                     // The collider is disabled before the request so repeated taps cannot send it
                     // again. NotifyItemUpdataFunc or ConnectLogic turns it back on.
                     this.UseButton.gameObject.transform.collider.enabled   = false; 
                     ItemMgr.Instance.UseItem_Request(this.ItemID, 1, "{}");
                }
                else
                {
                    this.UseButton.gameObject.transform.collider.enabled = false; 
                    ItemMgr.Instance.UseItem_Request(this.ItemID, 1, this.param);
                }
            }              
            else
            {
                UIMgr.Instance.PopupDialog(this.UseButtonOnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), this.TipInfo);
            }
        }
        else
        {
            Debug.LogError("ItemID=" + this.ItemID);
        }
    }

    /// <summary>
    /// Answer from the buy confirmation. Only ret 1 proceeds, and the level is checked again before
    /// one unit is bought and used.
    /// </summary>
    private void BuyButtonOnCallback(int ret)
    {
        if (ret == 1)
        {
            if (ItemMgr.Instance.AttainItemLv(this.ItemID))
            {
                ItemMgr.Instance.buyitem_use_Request(1, this.ItemID, 1,this.param);
            }
            else
                UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));

        }

    }


    /// <summary>
    /// 物品购买
    /// </summary>
    private void BuyButtonFunc()
    {
        if (this.ItemID >= 10021 && this.ItemID <= 10025)
        {
            if (DataMgr.Instance.UserData.VipLv >= 18)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("vip_max_tips"), false);
                return;
            }
        }

        if (this.ItemID != 0)
        {
            // These are two separate ifs rather than if/else. Only the plain purchase disables the
            // Buy collider; the buy-and-use path leaves it enabled.
            if (this.IsBuyAndUse == 0)
            {
                ItemMgr.Instance.BuyItem_Request(1, this.ItemID, 1, "{}");
                this.BuyButton.gameObject.transform.collider.enabled = false; 
            }

            if (this.IsBuyAndUse == 1)
            {
                if (this.TipInfo == string.Empty)
                {                                  
                  

                    if (ItemMgr.Instance.AttainItemLv(this.ItemID))
                    { 
                    
                        ItemMgr.Instance.buyitem_use_Request(1, this.ItemID, 1,this.param);
                    }
                    else
                        UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
            
                }
                else
                {                  
                   
                    UIMgr.Instance.PopupDialog(this.BuyButtonOnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), this.TipInfo);
                }
            }

        }
        else
        {
            Debug.LogError("ItemID No assignment");
        }
    }

    /// <summary>
    /// This runs after Awake and only acts while both Use and Info are still active, so buttons
    /// hidden earlier are left alone.
    /// </summary>
    private void Start()
    {
        if(m_ItemType!=0&&this.UseButton.gameObject.activeSelf&&this.InfoButton.gameObject.activeSelf)
        {
            if(m_ItemType==1)
            {
                this.InfoButton.gameObject.SetActive(false);
            }else if(m_ItemType==2)
            {
                this.UseButton.gameObject.SetActive(false);
                this.InfoButton.gameObject.SetActive(false);
            }else if(m_ItemType==3)
            {
                this.UseButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does the same as BuyButtonFunc but for a chosen quantity. The quantity is also written into
    /// param for buy-and-use.
    /// </summary>
    public void BuyAndUse(int count)
    {
        if (this.ItemID >= 10021 && this.ItemID <= 10025)
        {
            if (DataMgr.Instance.UserData.VipLv >= 18)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("vip_max_tips"), false);
                return;
            }
        }
        if (this.ItemID != 0)
        {
            if (this.IsBuyAndUse == 0)
            {
                ItemMgr.Instance.BuyItem_Request(1, this.ItemID, count, "{}");
                this.BuyButton.gameObject.transform.collider.enabled = false; 
            }

            if (this.IsBuyAndUse == 1)
            {
                // Sends count and sets it as "num" in the stored param.
                Action buyAndUse = () =>
                {
                    if (ItemMgr.Instance.AttainItemLv(this.ItemID))
                    {
                        // param is rewritten in place, so "{}" with count 4 becomes {"num":4}, and
                        // that value stays for later requests.
                        var dt = LitJson.JsonMapper.ToObject(this.param);
                        dt["num"] = count;
                        this.param = dt.ToJson();
                        ItemMgr.Instance.buyitem_use_Request(1, this.ItemID, count, this.param);
                    }
                    else
                        UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
                };
                if (this.TipInfo == string.Empty)
                {
                    buyAndUse();
                }
                else
                {
                    // The confirmed callback buys and uses the same way.
                    UIMgr.Instance.PopupDialog((int ret) =>
                    {
                        if (ret == 1)
                            buyAndUse();
                    }, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), this.TipInfo);
                }
            }

        }
        else
        {
            Debug.LogError("ItemID No assignment");
        }
    }

    /// <summary>
    /// After the reconnect event, both colliders are re-enabled so that buttons disabled while
    /// waiting for a reply do not stay locked.
    /// </summary>
    private void ConnectLogic(CoreEvent<int> e)
    {
        this.BuyButton.gameObject.transform.collider.enabled = true;
        this.UseButton.gameObject.transform.collider.enabled = true; 
    }
}
