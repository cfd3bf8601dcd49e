/*
 * A purchase popup for the alliance shop that lets the player pick how many of one item to buy and
 * shows whether they can afford it. Show looks up the item's name, icon, rarity frame and resource
 * type in the config tables, caches the player's alliance balances, then calls Getprice and resets
 * the quantity to 1. The slider and the text input each update the other, and the input handler
 * also recomputes the total price and the buy button's state. Buying hides the popup and sends the
 * selected item id and count to AllianceShopMgr.
 */
using UnityEngine;

public class AllianceShopPop : UiComponent
{
    UILabel TopTitle;
    UILabel ItemName;
    UISprite Icon;
    UISprite Icon_Box;
    UILabel Lbl_Need;
    UILabel Lbl_Num;
    Transform BuyButton;
    UISlider m_Slider;
    UIInput m_Input;
    UILabel BuyLable;
    /// <summary>
    /// Quantity that BuyButtonFunc sends; the input handler keeps it between 1 and MaxCount.
    /// </summary>
    int CurSelectCount;
    int MaxCount;
    int CueSelect_Id;
    int curprice_one;

    //资源类型
    int R_type;

    int Alliance_Conri;
    /// <summary>
    /// Snapshot taken in Show, so type 1 affordability checks use the balance from when the popup
    /// opened.
    /// </summary>
    int Alliance_GX;

    int Temp_maxValue;

    public AllianceShopPop(Transform trans)
        : base(trans)
    {
        //大标题
        TopTitle = GetElement<UILabel>("Top_Title");

        //资源信息
        //name
        ItemName = GetElement<UILabel>("Top_info/Lbl_name");

        //icon
        Icon = GetElement<UISprite>("Top_info/Icon");

        //icon_Box
        Icon_Box = GetElement<UISprite>("Top_info/Icon/BOX");

        //需求
        Lbl_Need = GetElement<UILabel>("Bottom_info/Lbl_Need");

        //数量
        Lbl_Num = GetElement<UILabel>("Bottom_info/Lbl_num");

        //购买
        BuyLable = GetElement<UILabel>("Bottom_info/Btn_Employing/Lbl");

        //滑动条
        m_Slider = GetElement<UISlider>("Mid_info/Bar");
        //输入文本
        m_Input = GetElement<UIInput>("Mid_info/Input");

        // The two handlers write into each other's controls, so moving the slider updates the text
        // and typing moves the slider.
        m_Slider.onChange.Add(new EventDelegate(OnSliderChange));
        m_Input.onChange.Add(new EventDelegate(OnInputChange));

        //购买
        BuyButton = GetChild("Bottom_info/Btn_Employing");
        UIEventListener.Get(BuyButton).onClick = BuyButtonFunc;

        //黑幕关闭
        UIEventListener.Get(GetChild("Bg-black")).onClick = ClosePartFunc;

        TopTitle = GetElement<UILabel>("Top_Title");
        TopTitle.text = I18N.T("union_shop_buytitle");

        Lbl_Need.text = I18N.T("union_shop_need");

        BuyLable.text = I18N.T("btn_city_21");

        // The popup starts hidden and appears only through Show(id, count).
        Hide();
    }

    //物品ID 当前要买的数量
    public void Show(int id,int count)
    {
        string key_name = ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["key_name"];

        // 类型
        string res_type = ConfigMgr.Instance.getValue(id, "res_type", "union_shop");
        
        // R_type has to be set before Getprice runs, because Getprice branches on it.
        R_type = int.Parse(res_type);

        // Type 1 uses its own requirement label; every other type uses the default one.
        if (R_type == 1)
        {
            Lbl_Need.text = I18N.T("union_shop_need_2");
        }
        else
        {
            Lbl_Need.text = I18N.T("union_shop_need");
        }

        //贡献
        Alliance_Conri = DataMgr.Instance.UserData.AllianceConri;
        Alliance_GX = DataMgr.Instance.UserData.AllianceExplotit;

        ItemName.text = string.Format(I18N.T(key_name), ConfigMgr.Instance.getValue(id, "rare", "item_bag"));

        Icon.spriteName = ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["icon"];

        Icon_Box.spriteName = Utils.GetQ(ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["rare"]);
        Utils.CreateItemCount(Icon_Box, ConfigMgr.Instance.getTable("item_bag")[id.ToString()], false);


        // Getprice shows the single-unit price first; MaxCount is assigned before the input is set
        // to "1", so any change handler run by that assignment caps the count correctly.
        Getprice(id);
        MaxCount = count;
        CueSelect_Id = id;
        m_Input.value = "1";
        Show();
    }

    //算当前价格
    public void Getprice(int id)
    {
        // Price of one unit from the union_shop table. Here affordability is checked against one
        // unit only; the input handler later checks price times quantity.
        curprice_one = int.Parse(ConfigMgr.Instance.getTable("union_shop")[id.ToString()]["price"]);

        if (R_type == 0)
        {
            //计算需求够不够
            if (DataMgr.Instance.UserData.AllianceConri >= curprice_one)
            {
                // NGUI colour markup: [RRGGBB]text[-]. The first colour marks an affordable price
                // and the second marks one the player can't pay; "N0" adds digit grouping, so 1200
                // shows as "1,200".
                string money_color = string.Format("[{0}]{1}[-]", "381600", curprice_one.ToString("N0"));

                Lbl_Num.text = money_color;

                BuyButton.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                string money_color = string.Format("[{0}]{1}[-]", "FF2200", curprice_one.ToString("N0"));

                Lbl_Num.text = money_color;
                BuyButton.GetComponent<UIButton>().isEnabled = false;
            }
        }
        else if (R_type == 1)
        {
            //计算需求够不够
            if (Alliance_GX >= curprice_one)
            {
                string money_color = string.Format("[{0}]{1}[-]", "381600", curprice_one.ToString("N0"));

                Lbl_Num.text = money_color;

                BuyButton.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                string money_color = string.Format("[{0}]{1}[-]", "FF2200", curprice_one.ToString("N0"));

                Lbl_Num.text = money_color;
                BuyButton.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    /// <summary>
    /// Turns the slider fraction into a count. For example, a value of 0.5 with MaxCount 10 gives
    /// 5. The result is never below 1.
    /// </summary>
    void OnSliderChange()
    {
        Temp_maxValue = MaxCount;
        CurSelectCount = UIUsefulTool.ConvertFloatToInt(m_Slider.value * Temp_maxValue);
        // The text is overwritten unless the input is empty while the player is focused on it, so
        // clearing the field to type a new number isn't refilled at once.
        if (m_Input.value != string.Empty || !m_Input.isSelected && m_Input.value == string.Empty)
        {
            if (CurSelectCount == 0)
            {
                CurSelectCount = 1;
            }

            m_Input.value = CurSelectCount.ToString();
        }
    }

    /// <summary>
    /// Reads the typed count, clamps it to 1..MaxCount, writes it back, and moves the slider to
    /// count/MaxCount. With MaxCount 10, typing 25 becomes 10 and puts the slider at 1.0. An empty
    /// field changes nothing.
    /// </summary>
    void OnInputChange()
    {
        Temp_maxValue = MaxCount;

        if (m_Input.value != string.Empty)
        {
            CurSelectCount = int.Parse(m_Input.value);
            if (CurSelectCount == 0)
            {
                CurSelectCount = 1;
            }

            if (CurSelectCount > MaxCount)
            {
                CurSelectCount = MaxCount;
            }
            m_Input.value = CurSelectCount.ToString();

            m_Slider.value = (float)CurSelectCount / (float)Temp_maxValue;

            //获取当前价格
            int Tmp_int = curprice_one * CurSelectCount;

            if (R_type == 0)
            {
                //计算需求够不够
                if (DataMgr.Instance.UserData.AllianceConri >= Tmp_int)
                {
                    string money_color = string.Format("[{0}]{1}[-]", "381600", Tmp_int.ToString("N0"));

                    Lbl_Num.text = money_color;

                    BuyButton.GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    string money_color = string.Format("[{0}]{1}[-]", "FF2200", Tmp_int.ToString("N0"));

                    Lbl_Num.text = money_color;
                    BuyButton.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else if (R_type == 1)
            {
                //计算需求够不够
                if (Alliance_GX >= Tmp_int)
                {
                    string money_color = string.Format("[{0}]{1}[-]", "381600", Tmp_int.ToString("N0"));

                    Lbl_Num.text = money_color;

                    BuyButton.GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    string money_color = string.Format("[{0}]{1}[-]", "FF2200", Tmp_int.ToString("N0"));

                    Lbl_Num.text = money_color;
                    BuyButton.GetComponent<UIButton>().isEnabled = false;
                }
            }
        }
    }



    //购买按钮
    void BuyButtonFunc()
    {
        // The popup closes before the request is sent, and the server reply is handled elsewhere.
        Hide();
        AllianceShopMgr.Instance.c2s_league_shop_buy_item_request(CueSelect_Id, CurSelectCount);
    }

    //关闭
    void ClosePartFunc()
    {
        // Clearing the input means the next Show sets it to "1" from an empty field.
        m_Input.value = string.Empty;
        Hide();
    }
}
