/*
 * Runs the hero rename dialog, which is paid for with item 12003. It shows the hero and the item's
 * icon, name, description and owned count. It offers Use when the item is owned, or Buy with a
 * gold price when item_shop lists it. Both actions read and check the typed name, send the hero id
 * and new name as JSON, store the name locally and close the dialog through an event.
 * SetHeroUIShow must be called first, since it runs Init, which binds the buttons.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using LitJson;

public class HeroReName : MonoBehaviour
{
    public uint HeroID;
    public UISprite HeroIcon;
    public UILabel HeroName;
    public UILabel HeroLv;

    public UISprite ItemIcon;
    public UILabel HaveCount;
    public UILabel ItemName;
    public UILabel ItemInfo;
    public UIInput m_Input;
    public UIButton BuyButton;
    public UIButton UesButton;
    public GameObject CloseButton;
    public UISprite SureSp;
    public UILabel lbl_GoldNum;
    public UILabel Title;
    public UILabel InputLable;
    public UILabel InputLable_in;
    public UILabel haveLable;
    public UILabel buyLable;
    public UILabel UseLable;
    private UIInput input;
    string SureIsOk = "pro_gou";
    string SureIsNo = "pro_cha";
    string reName_str = string.Empty;
    string Param = string.Empty;

    private void SetShow()
    {
        Title.text = I18N.T("hero_name_1");
        InputLable.text = I18N.T("change_name_9");
        haveLable.text = I18N.T("hero_name_3");
        buyLable.text = I18N.T("hero_name_5");
        UseLable.text = I18N.T("hero_name_4");
    }

    private void Init()
    {
        UnityEngineExtends.SetActive(SureSp.transform, false);
        input = (InputLable_in.transform.parent).GetComponent<UIInput>();
        input.defaultText = I18N.T("change_name_10");
        UIEventListener.Get(CloseButton.transform).onClick = CancleButtonFunc;
        UIEventListener.Get(BuyButton).onClick = BuyButtonButtonFunc;
        UIEventListener.Get(UesButton).onClick = UesButtonFunc;

        // Both buttons start hidden; if the item is neither owned nor listed in item_shop, neither
        // appears.
        BuyButton.gameObject.SetActive(false);
        UesButton.gameObject.SetActive(false);
        UesButton.isEnabled = true;
        BuyButton.isEnabled = true;

        //Icon显示及名称
        ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12003"]["icon"];
        string nameKey = ConfigMgr.Instance.getTable("item_bag")["12003"]["key_name"];
        ItemName.text = I18N.T(nameKey);
        string descKey = ConfigMgr.Instance.getTable("item_bag")["12003"]["key_description"];
        ItemInfo.text = I18N.T(descKey);
        //判断拥有数量，显示使用或者显示购买
        HaveCount.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12003).ToString();
        int itemcost;
        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12003) > 0)
        {
            this.UesButton.gameObject.SetActive(true);
        }
        else if (ConfigMgr.Instance.getTable("item_shop").ContainsKey("12003"))
        {
            this.BuyButton.gameObject.SetActive(true);
            itemcost = int.Parse(ConfigMgr.Instance.getTable("item_shop")["12003"]["pricegold"]);
            // N0 gives group separators and no decimals, e.g. 1500 as "1,500" in an English
            // culture.
            lbl_GoldNum.text = itemcost.ToString("N0");
        }
        SetShow();
    }

    private void CancleButtonFunc()
    {
        EventSysteam.RaiseCloseHeroReNameUI();
    }

    private void UesButtonFunc()
    {
        if (!CheckInput()) return;
        if (ItemMgr.Instance.AttainItemLv(12003))
        {
            // Length is counted in UTF-8 bytes, and 3 to 41 bytes are accepted here, so a
            // 7-character CJK name of 21 bytes passes.
            int stre_Count = UTF8Encoding.UTF8.GetBytes(reName_str).Length;
            if (stre_Count < 3 || stre_Count >= 42)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
                return;
            }
            Hashtable paramTable = new Hashtable();
            paramTable.Add("id", HeroMgr.Instance.CurrentHeroID);
            paramTable.Add("name", reName_str);
            Param = JsonMapper.ToJson(paramTable);
            ItemMgr.Instance.UseItem_Request(12003, 1, Param);
            // Saved as soon as the request is sent, before any reply arrives.
            HeroMgr.Instance.LocalSaveName = reName_str;
            CancleButtonFunc();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("error_502")));
        }
    }

    private void BuyButtonButtonFunc()
    {
        if (!CheckInput()) return;
        if (ItemMgr.Instance.AttainItemLv(12003))
        {
            int stre_Count = UTF8Encoding.UTF8.GetBytes(reName_str).Length;
            // This path accepts only 3 to 19 bytes, so the 21-byte name that Use accepts is
            // refused here.
            if (stre_Count < 3 || stre_Count >= 20)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
                return;
            }
            Hashtable paramTable = new Hashtable();
            paramTable.Add("id", HeroMgr.Instance.CurrentHeroID);
            paramTable.Add("name", reName_str);
            Param = JsonMapper.ToJson(paramTable);
            ItemMgr.Instance.buyitem_use_Request(1, 12003, 1, Param);
            HeroMgr.Instance.LocalSaveName = reName_str;
            CancleButtonFunc();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    public void SetHeroUIShow(int m_HeroFaceID, string m_HeroName, string m_HeroLv)
    {
        // Init runs on every call, rebinding the buttons and refreshing the item count.
        Init();
        HeroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(m_HeroFaceID, 2);
        HeroName.text = m_HeroName;
        HeroLv.text = m_HeroLv;
    }

    public void SetItemUIShow(int ItemID)
    {
        // Overwrites the shown count with the given item's and clears the description that Init
        // set.
        HaveCount.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemID).ToString();
        ItemInfo.text = string.Empty;
    }

    private bool CheckInput()
    {
        this.reName_str = m_Input.value;
        // Empty text, or text flagged by UIUsefulTool.mismatching, stops both actions without any
        // message.
        if (UIUsefulTool.mismatching(this.reName_str) || this.reName_str == string.Empty)
            return false;
        else
            return true;
    }
}
