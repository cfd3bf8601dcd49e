/*
 * Shows a rename screen built around item 12001 from the item_bag table: the player's avatar, VIP
 * frame, level and name, plus the item's icon, name, description and held count. With the item in
 * stock only the use button shows; with none, only the buy-and-use button shows, priced at a fixed
 * 100 gold that turns red when gold is short. Both buttons check the typed name, send it as JSON
 * with their own request and disable themselves. The rename attribute notification re-enables the
 * use button and closes the screen. A dice button fills the input with a random name from the
 * player_random_name table.
 */
using UnityEngine;
using System.Collections;
using System;
using proto;
using proto.new_message;
using System.Text;
using LitJson;

public class UIUseItemReName : UIBase
{
    private UILabel _playerName;                //玩家名字
    private UIInput _reNameInput;               //重命名输入框
    private UISprite _itemIcon;                 //物品icon
    private UILabel _itemName;                  //物品名字
    private UILabel _itemInfo;                  //物品信息
    private UILabel _itemNum;                   //物品数量
    private UIButton _useButton;                //使用按钮
    private UIButton _buyAndUseButton;          //购买按钮                  
    private UIButton _diceUserName;             //随机生成名字按钮
    private UILabel _lblBuy;
    private Transform _closeButton;             //关闭按钮
    private UISprite _sureSp;                   //确认是否可用的标志物
    private UILabel _renameTitle;               
    private UILabel _nameBg;
    private UILabel _inputLable;
    private UILabel _haveCountBg;
    private UILabel _useButtonLable;
    private UILabel _buyAndUseButtonLable;
    private UISprite _headIcon;

    

	private string _sureIsOk = "pro_gou";		//改名检查返回正确状态
	private string _sureIsNo = "pro_cha";		//改名检查返回错误状态
	/// <summary>
	/// _reNameStr holds the input text captured by the last CheckInput call, which both send paths
	/// use; _param holds the JSON sent with the request.
	/// </summary>
	private string _reNameStr = string.Empty;	//改名输入金额框的值
	private string _param = string.Empty;


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "PalyerReNameUI2");
    }
    protected override void addEventListener()
    {
        EventSysteam.AttributeNotify_Rename += AttributeNotify_RenameFunc;
    }
    protected override void fillContent()
    {

        _playerName = getElement<UILabel>("TopInfo/ReNameInfo/HeroName");
        _reNameInput = getElement<UIInput>("TopInfo/ReNameInfo/Input");
        _itemIcon = getElement<UISprite>("BottomInfo/IconGroup/Icon");
        _itemName = getElement<UILabel>("BottomInfo/IconGroup/ItemName");
        _itemInfo = getElement<UILabel>("BottomInfo/IconGroup/ItemInfo");
        _itemNum = getElement<UILabel>("BottomInfo/IconGroup/Havecount");
        _useButton = getElement<UIButton>("UseButton");
        _buyAndUseButton = getElement<UIButton>("BuyButton");
        // Both buttons are re-enabled on each fill, because a send disables them.
        _useButton.isEnabled = true;
        _buyAndUseButton.isEnabled = true;
        _lblBuy = getElement<UILabel>("BuyButton/lbl_GoldNum");

        _closeButton = getElement<Transform>("Bg");
        _sureSp = getElement<UISprite>("TopInfo/ReNameInfo/sure");
        _renameTitle = getElement<UILabel>("temp_BG/PosName");
        _nameBg = getElement<UILabel>("TopInfo/ReNameInfo/Label_bg");
        _inputLable = getElement<UILabel>("TopInfo/ReNameInfo/Input/Label");
        _diceUserName = getElement<UIButton>("TopInfo/ReNameInfo/Input/Dice_btn/Background");
        _haveCountBg = getElement<UILabel>("BottomInfo/IconGroup/Label_bg");
        _useButtonLable = getElement<UILabel>("UseButton/lbl_Name");
        _buyAndUseButtonLable = getElement<UILabel>("BuyButton/lbl_Name");
        _headIcon = getElement<UISprite>("TopInfo/IconGroup/headIcon");
        _headIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");

        UISprite headIconBox = getElement<UISprite>(_headIcon.transform, "player_box");
        if (headIconBox)
        {
            // The avatar frame comes from the vip table row for the player's VIP level. It is set
            // only if the head icon has a player_box child sprite.
            headIconBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }

        _renameTitle.text = I18N.T("item_12001");
        _nameBg.text = I18N.T("change_name_8");
        _inputLable.text = I18N.T("change_name_10");
        _haveCountBg.text = I18N.T("army_details_9");
        _useButtonLable.text = I18N.T("item_info_8");
        _buyAndUseButtonLable.text = I18N.T("btn_buyandsue");



        UIEventListener.Get(_useButton).onClick = UesButtonFunc;
        UIEventListener.Get(_diceUserName).onClick = DiceNameButtonFunc;
        UIEventListener.Get(_buyAndUseButton).onClick = BuyAndUesButtonFunc;
        UIEventListener.Get(_closeButton).onClick = CloseButtonFunc;

        _itemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12001"]["icon"];
        string itemName = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_name"];
        _itemName.text = I18N.T(itemName);
        string itemDec = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_description"];
        _itemInfo.text = I18N.T(itemDec);

        // The held count decides which button shows: 0 shows only buy-and-use, and 1 or more shows
        // only use.
        int haveCount = ItemMgr.Instance.GetHaveCountByItemID_Bag(12001);
        _itemNum.text = StringExtend.ToPermil(haveCount);

        _playerName.text = DataMgr.Instance.UserData.UserName;

        var lv_Label = getElement<UILabel>("TopInfo/IconGroup/lv_Label");
        lv_Label.text = DataMgr.Instance.UserData.Level.ToString();

        UpdateLabelBuy();

        _buyAndUseButton.gameObject.SetActive(haveCount == 0);
        _useButton.gameObject.SetActive(haveCount > 0);

    }


    protected override void removeEventListener()
    {
        EventSysteam.AttributeNotify_Rename -= AttributeNotify_RenameFunc;
    }

    /// <summary>
    /// Only gold changes refresh the screen, recolouring the 100-gold price label.
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);

        switch (context.Att)
        {
            case UserGameDataAtt.Gold:
                UpdateLabelBuy();
                break;
        }
    }

    private void UpdateLabelBuy()
    {
        if (_lblBuy)
        {
            UiLabelText uiText = new UiLabelText();
            // The price is fixed at 100: white when the player has at least 100 gold, red
            // otherwise; for example, 99 gold shows it red.
            if (DataMgr.Instance.UserData.Gold >= 100)
            {
                uiText.AddSegment(100 + "", Color.white);
            }
            else
            {
                uiText.AddSegment(100 + "", Color.red);
            }

            _lblBuy.SetText(uiText);
        }
    }

    public override void ClickReturnBack()
    {
        CloseButtonFunc();
    }


	//改名通知返回
	private void AttributeNotify_RenameFunc(int type, int cityId, string newName)
	{ 
		// Only a player-name change closes the screen; other attribute types are ignored.
		if (type == ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_NAME)
		{
            _useButton.isEnabled = true;
            CloseButtonFunc ();
		}
	}

	/// <summary>
	/// 改名，用玩家物品改名字
	/// </summary>
	private void UesButtonFunc()
	{
        // CheckInput must run first: it copies the input into _reNameStr and rejects empty or
        // mismatching names without any message.
        if (CheckInput())
        {
            //判断保修屏的物品是否解锁
            if (ItemMgr.Instance.AttainItemLv(12001))
            {
                // Length is measured in UTF-8 bytes and must be 3 to 42. "Bob" is exactly 3, and a
                // CJK character takes 3 bytes, so 14 of them reach the 42 limit.
                int nameLenght = Encoding.UTF8.GetBytes(_reNameStr).Length;
                if (nameLenght < 3 || nameLenght > 42)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
                    return;
                }

                Hashtable hashTable = new Hashtable();
                hashTable.Add("name", _reNameStr);
                // The name goes to the server as JSON, for example {"name":"Bob"}, with one unit
                // of item 12001. The button stays disabled until the rename notification arrives
                // or the screen is filled again.
                _param = JsonMapper.ToJson(hashTable);
                ItemMgr.Instance.UseItem_Request(12001, 1, _param);
                _useButton.isEnabled = false;
            }else
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
            }
        }
	}

	private void DiceNameButtonFunc()		
	{
		// The sex value from lord_head_icon for the current head picks the name rows: 1 draws from
		// rows 51 to 99, anything else from 1 to 49, since Random.Range with int arguments
		// excludes the upper bound. Name and family are drawn separately, so they can come from
		// different rows.
		int sex = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.HeadId, "sex", "lord_head_icon"));
		string nameStr = string.Empty;
		string familyStr = string.Empty;

		switch (sex)
		{
		//女性
		case 1:
			nameStr = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(51, 100), "name", "player_random_name");
			familyStr = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(51, 100), "family", "player_random_name");
            break;
        //男性  算了 默认男性
		default:	
			nameStr = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(1, 50), "name", "player_random_name");
			familyStr = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(1, 50), "family", "player_random_name");
			break;
		}

		// The translated name and family are joined with a space.
		nameStr = I18N.T(nameStr) + " " + I18N.T(familyStr);

		int nameLenght = Encoding.UTF8.GetBytes(nameStr).Length;
		// An overlong result loses characters from the front, one at a time, until it fits in 42
		// UTF-8 bytes, the same limit the send buttons check.
		while (nameLenght > 42)
		{
			nameStr = nameStr.Substring(1, nameStr.Length - 1);
			nameLenght = Encoding.UTF8.GetBytes(nameStr).Length;
		}
		_reNameInput.value = nameStr;
	}

	/// <summary>
	/// 购买改名道具
	/// </summary>
	private void BuyAndUesButtonFunc()
	{
        // Same checks and payload as the use button, but sent with buyitem_use_Request, which buys
        // and uses one unit in a single request.
        if (CheckInput())
        {
            if (ItemMgr.Instance.AttainItemLv(12001))
            {
                int nameLenght = Encoding.UTF8.GetBytes(_reNameStr).Length;
                if (nameLenght < 3 || nameLenght > 42)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
                    return;
                }

                Hashtable hashTable = new Hashtable();
                hashTable.Add("name", _reNameStr);
                _param = JsonMapper.ToJson(hashTable);
                ItemMgr.Instance.buyitem_use_Request(1, 12001, 1, _param);
                _buyAndUseButton.isEnabled = false;
            }else
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
            }
        }
	}

	private void CloseButtonFunc()				//关闭界面
	{
        Close ();
	}


	//检查改名输入框
	private bool CheckInput()
	{
		_reNameStr = _reNameInput.value;
        // Returns false for an empty string or one that UIUsefulTool.mismatchingName flags;
        // nothing is shown to the player in that case.
        if (UIUsefulTool.mismatchingName(_reNameStr) || _reNameStr == string.Empty)
		{
			return false;
		}
		return true;
	}
}
