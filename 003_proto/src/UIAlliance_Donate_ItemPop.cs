/*
 * Shows a popup for donating one resource and sends the donation as a march request. fillContent
 * copies the id, march time, target grid and march type from the passed Alliance_Donate_Res_Info.
 * InitFields then fills the header from the item_bag table, Init_Page picks the owned amount and
 * rates by id, Init_Num sizes the slider, and InitSlider hooks the callbacks. The slider and the
 * text input keep m_Ipt_Count in step, capped at m_Total_Res. The donate button packs that count
 * into a marchinfo, sends it and closes.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Mathf = UnityEngine.Mathf;
public class UIAlliance_Donate_ItemPop : UIBase
{
    private Alliance_Donate_Res_Info m_Donate_info;
    private int m_Id;
    private int m_time;
    private long m_Total_Res;
    /// <summary>
    /// Single resource entry reused for the request. Init_Page sets its type, and the donate button
    /// sets its count.
    /// </summary>
    private Collect_Res res = new Collect_Res();
    /// <summary>
    /// Per-unit rates: Update_Show_Num multiplies m_Donate_Price into the expend label and
    /// m_Reward_Price into the income label. Contract and draft never set m_Reward_Price, so it
    /// stays 0 for them.
    /// </summary>
    private float m_Donate_Price;
    private float m_Reward_Price;
    /// <summary>
    /// Amount chosen by the slider or the input. It starts at 0, so donating without touching
    /// either sends nothing.
    /// </summary>
    private long m_Ipt_Count;
    private int m_Slider_NUmStep;
    private UnityEngine.Transform m_TopInfo;
    private UISlider m_slider;
    private UnityEngine.Transform m_Info;
    private UnityEngine.Transform m_PriceInfo;
    private UILabel m_lbl_Tax;
    private UILabel m_Tax_rate_Num;
    private UILabel m_lbl_expend;
    private UILabel m_expend_Num;
    private UILabel m_lbl_cost;
    private UILabel m_cost_Num;
    private UILabel m_lbl_Income;
    private UILabel m_Income_Num;
    private UnityEngine.Transform m_BottomInfo;
    private UIButton m_Btn_Donate;
    private Vctor2 m_Tar_Grid;
    private march_Type marchType;
    /// <summary>
    /// Set from input.isSelected in both change callbacks, so a slider change raised while the user
    /// is typing does not overwrite the typed value.
    /// </summary>
    private bool isInputChanged;
    private UIInput m_input0;
    private UILabel m_lbl_Show;   
    private readonly string UIAssetName = "Alliance_Donatepopup";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
     
    }

    protected override void fillContent()
    {
        m_Donate_info = GetArgData<Alliance_Donate_Res_Info>();

        m_Id = m_Donate_info._id;
        m_time = m_Donate_info.march_time;
        // Init_Page replaces this with the owned amount for ids 14001, 14002, 14003 and 6; for any
        // other id, the passed res_max stays.
        m_Total_Res = m_Donate_info.res_max;
        m_Tar_Grid  = m_Donate_info.target_grid;
        marchType = (march_Type)(int)m_Donate_info.march_type;

        InitFields();
    }

    protected override void handleLanguage()
    {
    
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
        
    }

    public override void Dispose()
    {
        m_Donate_info = null;
        base.Dispose();
    }

    private void InitFields()
    {
        m_TopInfo = getChild("Donate_Pop/TopInfo");
        m_slider = m_TopInfo.FindChild("Slider").GetComponent<UISlider>();

        // The title is the union_14 text followed directly by the item's localised name from
        // item_bag row m_Id.
        getChild("Donate_Pop/lbl_Title").GetComponent<UILabel>().text = string.Format("{0}{1}", I18N.T("union_14"), I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name")));
        getChild("Donate_Pop/TopInfo/Icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_item_bag_Str(m_Id, "icon");
        getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>().spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(m_Id, "rare"));
        Utils.CreateItemCount(getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[m_Id.ToString()]);
        getChild("Donate_Pop/TopInfo/Lbl_name").GetComponent<UILabel>().text = I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name"));

        m_Info = getChild("Donate_Pop/Info");
        m_PriceInfo = m_Info.FindChild("Price_Info");

        m_lbl_Tax = m_Info.FindChild("Lbl_tax_rate").GetComponent<UILabel>();
        m_Tax_rate_Num = m_Info.FindChild("Lbl_tax_rate_num").GetComponent<UILabel>();
        m_lbl_expend = m_Info.FindChild("Lbl_expend").GetComponent<UILabel>();
        m_expend_Num = m_Info.FindChild("Lbl_expend_num").GetComponent<UILabel>();
        m_lbl_cost = m_Info.FindChild("Price_Info/Lbl_cost").GetComponent<UILabel>();
        m_cost_Num = m_Info.FindChild("Price_Info/Lbl_cost_num").GetComponent<UILabel>();
        m_lbl_Income = m_Info.FindChild("Price_Info/Lbl_income").GetComponent<UILabel>();
        m_Income_Num = m_Info.FindChild("Price_Info/Lbl_income_num").GetComponent<UILabel>();

        m_BottomInfo = getChild("Donate_Pop/BottomInfo");
        getChild("Donate_Pop/BottomInfo/Lbl_hint").GetComponent<UILabel>().text = I18N.T("union_55");

        m_Btn_Donate = getChild("Donate_Pop/BottomInfo/Btn_Donate").GetComponent<UIButton>();
        m_Btn_Donate.transform.FindChild("Lbl_Des").GetComponent<UILabel>().text = I18N.T("union_20");
        UnityEngineExtends.Convert_time(m_time, m_Btn_Donate.transform.FindChild("Lbl_time").GetComponent<UILabel>());

        SetButtonClickEvent(getElement<UIButton>("Bg_black"), Btn_ClosePanel);
        SetButtonClickEvent(m_Btn_Donate, Btn_Send_Donate_Request);

        // Order matters: Init_Page sets m_Total_Res and the rates, then Init_Num reads m_Total_Res
        // to size the slider.
        Init_Page();
        Init_Num();
        InitSlider();
    }

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    private void Init_Page()
    {
        // Maps the id to an owned amount, a resource type and rate labels: 14001 is contract,
        // 14002 draft, 14003 spice, and 6 is gold from UserData.Gold. Any other id leaves
        // res.Rtype and the labels untouched.
        switch (m_Id)
        {
            case 14001:
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag(14001);
                res.Rtype = Res_Type.A_contract;
                Init_Contract();
                break;
            case 14002:
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag(14002);
                res.Rtype = Res_Type.A_draft;
                Init_Draft();
                break;
            case 14003:
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag(14003);
                res.Rtype = Res_Type.A_spice;
                Init_Spice();
                break;
            case 6:          
                m_Total_Res = DataMgr.Instance.UserData.Gold;
                res.Rtype = Res_Type.gold;
                Init_Gold();
                break;
            default:
                break;
        }
    }

    private void Init_Gold()
    {
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Ctri;
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Mony;

        m_lbl_cost.text = I18N.T("union_56");
        m_cost_Num.text = string.Format("{0}{1}", m_Reward_Price, I18N.T("union_101"));
        m_lbl_Income.text = I18N.T("union_57");

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    /// <summary>
    /// Contract has no cost or income rows. Price_Info is hidden, and the info and bottom blocks
    /// are moved to a fixed offset to close the gap.
    /// </summary>
    private void Init_Contract()
    {
        m_PriceInfo.gameObject.SetActive(false);
        m_Info.localPosition = new UnityEngine.Vector3(0, 95, 0);
        m_BottomInfo.localPosition = new UnityEngine.Vector3(0, 95, 0);
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Indenture_Ctri;
      
        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    private void Init_Draft()
    {
        m_PriceInfo.gameObject.SetActive(false);
        m_Info.localPosition = new UnityEngine.Vector3(0, 95, 0);
        m_BottomInfo.localPosition = new UnityEngine.Vector3(0, 95, 0);

        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Manuscript_Ctri;

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    private void Init_Spice()
    {
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_Ctri;
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_UBoom;

        m_lbl_cost.text = I18N.T("union_51");
        m_cost_Num.text = string.Format("{0}{1}", m_Reward_Price, I18N.T("union_194"));
        m_lbl_Income.text = I18N.T("union_52");

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");

    }

    /// <summary>
    /// With up to 100 owned, the slider gets one step per unit plus one for zero; for example, 7
    /// owned gives 8 steps covering 0 to 7. Above 100, the step count is left as the asset set it.
    /// </summary>
    private void Init_Num()
    {
        if (m_Total_Res <= 100)
        {
            m_Slider_NUmStep = (int)m_Total_Res;
            m_slider.numberOfSteps = m_Slider_NUmStep + 1;
        }
    }

    private void InitSlider()
    {
        m_input0 = m_TopInfo.FindChild("Input_Num").GetComponent<UIInput>();
        m_lbl_Show = m_input0.transform.FindChild("Lbl_num").GetComponent<UILabel>();

        // NGUI invokes these delegates on slider change, input change and input submit. All three
        // read and write the shared m_Ipt_Count.
        m_slider.onChange.Add(new EventDelegate(OnSliderChange));
        m_input0.onChange.Add(new EventDelegate(OnInputChange));
        m_input0.onSubmit.Add(new EventDelegate(OnInputSubmit));
    }

    /// <summary>
    /// Converts the slider position to an amount by truncation; for example, value 0.5 with 7 owned
    /// gives 3. While the input has focus, the change came from typing, so nothing is written back.
    /// </summary>
    public void OnSliderChange()
    {
        UISlider slider = m_slider;
        UIInput input = m_input0;
        UILabel label = m_lbl_Show;

        if (input.isSelected)
        {
            isInputChanged = true;
        }
        else
        {
            isInputChanged = false;
        }

        if (!isInputChanged)
        {
            m_Ipt_Count = (long)(slider.value * m_Total_Res);
            input.value = m_Ipt_Count.ToString("N0");
            label.text = m_Ipt_Count.ToString("N0");
        }
    }

    public void OnInputChange()
    {
        UISlider slider = m_slider;
        UIInput input = m_input0;
        UILabel label = m_lbl_Show; 

        // An empty field moves the slider to 0 but leaves m_Ipt_Count unchanged.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }
        long parsed;
        // Accepts the current culture's group separators, so the N0 text this method writes back
        // parses again. Text that does not parse is ignored and keeps the previous count.
        if (!long.TryParse(input.value, NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out parsed))
        {
            return;
        }
        m_Ipt_Count = parsed;
        // Caps at the owned amount; for example, typing 500 with 120 owned gives 120.
        if (m_Ipt_Count > m_Total_Res)
        {
            m_Ipt_Count = m_Total_Res;
        }
        input.value = m_Ipt_Count.ToString("N0");
        label.text = m_Ipt_Count.ToString("N0");

        Update_Show_Num();

        // Moves the slider only while the user is typing. isInputChanged then stops OnSliderChange
        // from rewriting the field.
        if (input.isSelected)
        {
            isInputChanged = true;
            slider.value = (float)m_Ipt_Count / (float)m_Total_Res;
        }
        else
        {
            isInputChanged = false;
        }     
    }

    public void OnInputSubmit()
    {
        UIInput input = m_input0;
        UILabel label = m_lbl_Show;

        // On submit, replaces whatever is in the field with the last accepted, capped and
        // formatted count.
        input.value = m_Ipt_Count.ToString("N0");
        label.text = m_Ipt_Count.ToString("N0");

    }

    private void Update_Show_Num()
    {
        // The rates are float, so each product is float before N0 rounds it; for example, 10 units
        // at rate 1.5 shows 15.
        m_Income_Num.text = (m_Ipt_Count * m_Reward_Price).ToString("N0");
        m_expend_Num.text = (m_Ipt_Count * m_Donate_Price).ToString("N0"); 
    }

    public void Btn_Send_Donate_Request()
    {
        // A count of 0 sends nothing, but the popup still closes below.
        if (m_Ipt_Count > 0)
        {
            // A fresh marchinfo carries the one resource entry, plus the march type and target
            // copied in fillContent. The march time goes as a separate argument.
            marchinfo info = new marchinfo();
            res.RCount = m_Ipt_Count;
            if (info.Rlist == null)
            {
                info.Rlist = new List<Collect_Res>();
            }
            info.Rlist.Add(res);
            info.MType = marchType;
            info.Target = m_Tar_Grid;
            if (info.Rlist != null && info.Rlist.Count > 0)
            {
                NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(info, m_time, 0);
            }
        }
        Close();
    }

    public void Btn_ClosePanel()
    {
        Close();
    }
}
