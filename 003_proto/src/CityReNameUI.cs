/*
 * Shows a panel for renaming a city with item 12002 and sends the rename to the server. Awake
 * fills the texts from I18N and the item_bag table, then shows Use if the bag holds the item, or
 * else Buy with its gold price if item_shop lists it. Use and Buy both check the name, wrap it
 * with cityID as JSON and send a request. The panel then waits for the static rename notify, which
 * Awake subscribes to and OnDestroy removes.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class CityReNameUI : MonoBehaviour {
  /// <summary>
  /// Sent as "id" in the rename payload; nothing here assigns it, so it must be set before Use or
  /// Buy is clicked, or 0 is sent.
  /// </summary>
  public int cityID;
  public UISprite IconSp;
  public UILabel CityName;
  public UIInput ReNameInput;
  public UISprite ItemIcon;
  public UILabel ItemName;
  public UILabel ItemInfo;
  public UILabel ItemNum;
  public UIButton BuyButton;
  public UIButton UseButton;
  public GameObject CloseButton;
  public UISprite SureSp;
  public UILabel lbl_GoldNum;
  
  //TextLanguage
  public UILabel renameTitle;
  public UILabel nameBG;
  public UILabel InputLable;
  public UILabel haveCount_bg;
  public UILabel UseButton_Lable;
  public UILabel BuyAndUseButton_Lable;
  private string SureIsOk = "pro_gou";
  private string SureIsNo = "pro_cha";
  /// <summary>
  /// Filled by ReNameChanged from the input field; Use and Buy read it right after that call.
  /// </summary>
  private string reName_str = string.Empty;
  private string Param = string.Empty;

  void Awake()
  {
    renameTitle.text = I18N.T("item_12002");
    nameBG.text = I18N.T("change_name_7");
    InputLable.text = I18N.T("change_name_10");
    haveCount_bg.text = I18N.T("army_details_9");
    UseButton_Lable.text = I18N.T("item_info_8");
    BuyAndUseButton_Lable.text = I18N.T("btn_buyandsue");

    // Use is on at the start, as the other rename screens' buttons are (nothing here turns it on
    // before the first use; UesButtonFunc refuses an empty name itself).
    UseButton.isEnabled = true;
    // Removed again in OnDestroy; without that, the static event would keep calling into a
    // destroyed panel.
    EventSysteam.AttributeNotify_Rename += AttributeNotify_RenameFunc;
    // Both buttons are hidden first so at most one is shown below, and neither is shown if the bag
    // is empty and the shop lacks the item.
    BuyButton.gameObject.SetActive(false);
    UseButton.gameObject.SetActive(false);
    UIEventListener.Get(BuyButton).onClick = BuyButtonFunc;
    UIEventListener.Get(UseButton).onClick = UesButtonFunc;
    UIEventListener.Get(CloseButton.transform).onClick = CloseButtonFunc;
    
    ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12002"]["icon"];
    string tempName = ConfigMgr.Instance.getTable("item_bag")["12002"]["key_name"];
    ItemName.text = I18N.T(tempName);
    string tempInfo = ConfigMgr.Instance.getTable("item_bag")["12002"]["key_description"];
    ItemInfo.text = I18N.T(tempInfo);
    ItemNum.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12002).ToString();
    if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12002) > 0)
    {
      UseButton.gameObject.SetActive(true);
    }
    else if (ConfigMgr.Instance.getTable("item_shop").ContainsKey("12002") == true)
    {
      BuyButton.gameObject.SetActive(true);
      // int.Parse throws if pricegold is not a whole number; N0 adds group separators, so 1500
      // shows as 1,500 in an English culture.
      int Nums = int.Parse(ConfigMgr.Instance.getTable("item_shop")["12002"]["pricegold"]);
      lbl_GoldNum.text = Nums.ToString("N0");
    }
  }

  bool ReNameChanged()
  {
    reName_str = ReNameInput.value;
    // An empty field fails with no message, and so does any name that UIUsefulTool.mismatching
    // flags.
    if (reName_str == string.Empty || UIUsefulTool.mismatching(reName_str) == true)
    {
      return false;
    }
    else
    {
      return true;
    }
  }

  public void OnDestroy()
  {
    EventSysteam.AttributeNotify_Rename -= AttributeNotify_RenameFunc;
  }
  void AttributeNotify_RenameFunc(int type, int CityID, string NewName)
  {
    if (type == 102)
    {
      // Re-enables Use, which UesButtonFunc turned off while it waited; notifies of any other type
      // leave the panel unchanged.
      UseButton.isEnabled = true;
      CloseButtonFunc();
      // After this panel is hidden, CityView and TownHall are closed and CityView is opened again,
      // so the city view is shown anew.
      UIMgr.Instance.Close(EUIPage.UI_CityView);
      UIMgr.Instance.Close(EUIPage.UI_TownHall);
      UIMgr.Instance.Open(EUIPage.UI_CityView);
    }
  }

  void UesButtonFunc()
  {
    if (ReNameChanged() == false)
    {
      return;
    }
    if (ItemMgr.Instance.AttainItemLv(12002) == true)
    {
      // Length is counted in UTF-8 bytes, not characters, and 3 to 20 pass: six ASCII letters (6
      // bytes) pass, while seven Chinese characters (21 bytes) fail.
      int strlength = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;;
      if (strlength < 3 || strlength> 20)
      {
        UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"),false);
        return;
      }

      Hashtable hashtable = new Hashtable();
      hashtable.Add("id", cityID);
      hashtable.Add("name", reName_str);
      Param = JsonMapper.ToJson(hashtable);
      ItemMgr.Instance.UseItem_Request(12002, 1, Param);
      // Stays off until a type-102 rename notify arrives, which blocks repeat requests while the
      // first one is pending.
      UseButton.isEnabled = false;
    }
    else
    {
      UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
    }
  }

  void BuyButtonFunc()
  {
    if (ReNameChanged() == false)
    {
      return;
    }
    if (ItemMgr.Instance.AttainItemLv(12002) == true)
    {
      int strlength = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;;
      // Accepts 3 to 19 UTF-8 bytes here; a 20-byte name is refused with the same notice.
      if (strlength < 3 || strlength >= 20)
      {
        UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"),false);
        return;
      }
      Hashtable hashtable = new Hashtable();
      hashtable.Add("id", cityID);
      hashtable.Add("name", reName_str);
      Param = JsonMapper.ToJson(hashtable);
      // Buying and using go out in one request; the Use button is not disabled on this path.
      ItemMgr.Instance.buyitem_use_Request(1, 12002, 1, Param);
    }
    else
    {
      UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
    }
  }

  void CloseButtonFunc()
  {
    // Only hides the panel, so OnDestroy does not run and the subscription stays active; a later
    // notify still reaches this object.
    this.gameObject.SetActive(false);
  }
}
