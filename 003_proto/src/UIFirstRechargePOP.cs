/*
 * Shows the first-recharge pop-up. It loads the FirstRechargePOP asset, fills the title, price
 * digits and reward icons from row 1 of the first_charge config table, and then asks the server
 * for the offer status. After that, two events drive the button: NOTIFY_FIRST_CHARGE_STATUS sets
 * its label, effects and click target for states 0, 1 and 2, and NOTIFY_FIRST_GIFT closes the
 * request block and rewrites the label. Both handlers store the value in _state, which GetReward
 * and OnClosePanel read later.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 首冲界面
/// </summary>
public class UIFirstRechargePOP : UIBase
{
    private readonly string UIAssetName = "FirstRechargePOP";

    private const int _id = 1;

    /// <summary>
    /// Last status received from either event. Values 0, 1 and 2 select the button mode in
    /// Set_Btn_To_Finished, and 2 also triggers the message-count event on close.
    /// </summary>
    private int _state;

    private UIButton _btnGet;

    private UILabel _lblGet;

    private Transform _fx1;

    private Transform _fx2;

    private Transform _mid;

    /// <summary>
    /// Rewards parsed from the config row, kept so GetReward can send them with the reward request.
    /// </summary>
    private List<Materialitem> _listItem;


    public override void ClickReturnBack()
    {
        // Back is ignored unless IsMax() returns true.
        if (!this.IsMax())
        {
            return;
        }

        OnClosePanel();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        //load res
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { this.UIAssetName } );
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>( EventId.NOTIFY_FIRST_CHARGE_STATUS, Set_Btn_To_Finished);
        EventMgr.Instance.AddEventListener<int>(EventId.NOTIFY_FIRST_GIFT, UpdatePanel);
    }

    protected override void fillContent()
    {
        this.InitFields();

        // The block opened here is closed by UpdatePanel when NOTIFY_FIRST_GIFT arrives.
        UIMgr.Instance.OpenReqBlock();

        NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>( EventId.NOTIFY_FIRST_CHARGE_STATUS, Set_Btn_To_Finished);
        EventMgr.Instance.RemoveEventListener<int>(EventId.NOTIFY_FIRST_GIFT, UpdatePanel);
    }

    private void InitFields()
    {
        getChild("POP_bg/Title").GetComponent<UILabel>().text = I18N.T("first_charge_1");
        getChild("POP_bg/Lbl_info").GetComponent<UILabel>().text = I18N.T("first_charge_2");

        SetButtonClickEvent( this.getChild("Bg_black").GetComponent<UIButton>(), OnClosePanel );

        _mid = this.getChild("POP_bg/Mid");

        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("first_charge");
        Init_Price(table[_id.ToString()]["exhibition_value"]);
        Show_Item(table[_id.ToString()]["charge_reward"]);

        _btnGet = this.getElement<UIButton>("POP_bg/Btn_Charge");
        _lblGet = this.getElement<UILabel>("POP_bg/Btn_Charge/Lbl_name");
        _fx1 = this.getChild("POP_bg/Btn_Charge/Fx_Button");
        _fx2 = this.getChild("POP_bg/Btn_Charge/Fx_Button2");
        this.getChild("POP_bg/FX_long").SetMaterialRenderQueue(4500);
    }

    private void Init_Price(string s_price)
    {
        // Throws if the config value is not an integer. Digits are drawn least significant first:
        // for 12345, Number0 gets jinbi_5 and Number4 gets jinbi_1, leaving nNumber at 5.
        int iNumber = int.Parse(s_price);
        getChild("POP_bg/Mid/Lbl_value").GetComponent<UILabel>().text = I18N.T("first_charge_3");

        UISprite spNumber = null;
        int nNumber = 0;
        int i;
        string sNumber = "Number0";
        int j = 0;

        // Only the lowest seven digits are drawn, and a value of zero or below breaks on the first
        // pass and draws none.
        for (i = 0; i < 7; i++)
        {
            j = iNumber % 10;
            if (iNumber > 0)
            {
                sNumber = string.Format("Number{0}", i);
                spNumber = this.getElement<UISprite>(this._mid, sNumber);
                spNumber.spriteName = string.Format("jinbi_{0}", j);
                spNumber.gameObject.SetActive(true);
                nNumber++;
            }
            else
            {
                break;
            }

            iNumber = iNumber / 10;
        }

        // With 5 digits only Fuhao0 is shown, while Fuhao1 needs all seven.
        if (nNumber > 3)
        {
            this._mid.FindChild("Fuhao0").gameObject.SetActive(true);
        }

        if (nNumber > 6)
        {
            this._mid.FindChild("Fuhao1").gameObject.SetActive(true);
        }
    }

    private void Show_Item(string s_items)
    {
        this._listItem = StringExtend.ParseMaterialitemList(s_items);
        // An empty reward list is logged and leaves the icons untouched.
        if (this._listItem.Count <= 0)
        {
            Log.ETag("charge", "Show_Item s_items error {0}", s_items == null ? string.Empty : s_items );
            return;
        }

        for (int i = 0; i < this._listItem.Count; i++)
        {
            Init_Item(i, this._listItem[i]);

            // Only the first reward gets a name label, read through its key_name column.
            if (i == 0)
            {
                this.getElement<UILabel>( this._mid, "Icon_0/Lbl_info" ).text = I18N.T(
                    ConfigMgr.Instance.getValue(this._listItem[0].Matial_id, "key_name", this._listItem[0].table_name));
            }
        }
    }

    private void Init_Item(int i, Materialitem _info)
    {
        // Slot i maps to the child Icon_i under Mid, so the prefab needs one such child per
        // reward.
        string s_icon_info = string.Format("Icon_{0}", i);
        Transform tfItem = _mid.FindChild(s_icon_info);
        UISprite spSide = this.getElement<UISprite>( tfItem, "Side" );
        Dictionary<string, string> dicInfo = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);
        tfItem.GetComponent<UISprite>().spriteName = dicInfo["icon"];

        // Items with a rare column get a quality frame and a count, and the rest get a blank frame
        // sprite.
        if (dicInfo.ContainsKey("rare"))
        {
            spSide.spriteName = Utils.GetQ(dicInfo["rare"]);
            Utils.CreateItem_NeeSowCount(spSide, dicInfo, _info.count);
        }
        else
        {
            spSide.spriteName = string.Empty;
        }

        string itemName = ItemMgr.Instance.GetItemName( _info.Matial_id, _info.table_name );
        // The handler captures itemName and dicInfo when the slot is built. It runs on both press
        // and release, passes the press flag to ExplainTips, and places the tip at x 0, 55 units
        // above the slot's screen position.
        UIEventListener.Get(tfItem).onPress = delegate(GameObject go, bool state)
        {
            Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = 0;
            tipsPostion.y += 55f;

            string desc = string.Format("{0}\n{1}", itemName, I18N.T(dicInfo["key_description"]));
            UIMgr.Instance.ExplainTips(desc, state, tipsPostion,
                TipDirection.Bottom2Top, true, Vector2.zero, false);
        };
    }

    private void UpdatePanel(CoreEvent<int> arg)
    {
        UIMgr.Instance.CloseReqBlock();
        _state = arg.Data;
        // Status 0 uses the first_charge_4 text, and any other value uses task_19.
        if (_state == 0)
        {
            _lblGet.text = I18N.T("first_charge_4");
        }
        else
        {
            _lblGet.text = I18N.T("task_19");
        }
    }

    private void Set_Btn_To_Finished(CoreEvent<int> e)
    {
        // Uses fields assigned in InitFields, so it relies on fillContent having run. Values other
        // than 0, 1 and 2 only update _state.
        _state = e.Data;
        switch (e.Data)
        {
            //充值
            case 0:
                _btnGet.isEnabled = true;
                _lblGet.text = I18N.T("event_status_01");
                this._fx1.SetActive(false);
                this._fx2.SetActive(false);
                SetButtonClickEvent( this._btnGet, GotoRecharge );
                break;
            //领取
            case 1:
                _btnGet.isEnabled = true;
                _lblGet.text = I18N.T("event_status_02");
                _fx1.gameObject.SetActive( true );
                _fx2.gameObject.SetActive( true );
                SetButtonClickEvent( this._btnGet, GetReward );
                break;
            //结束
            case 2:
                // The button is disabled but keeps whichever click handler was bound before.
                _btnGet.isEnabled = false;
                _lblGet.text = I18N.T("event_status_03");
                this._fx1.SetActive(false);
                this._fx2.SetActive(false);
                break;
            default:
                break;
            
        }

    }

    /// <summary>
    /// 领取首冲奖励
    /// </summary>
    private void GetReward()
    {
        // State 0 sends the player to the charge list instead of requesting the reward.
        if (_state == 0)
        {
            UIMgr.Instance.Open_UI_Charge_Gift_List();
            Close();
        }
        else
        {
            NetMgr.Instance.UIMsgActivity.First_Recharge_Reward_request( 1, this._listItem );
        }
    }

    /// <summary>
    /// 充值
    /// </summary>
    private void GotoRecharge()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
        Close();
    }

    private void OnClosePanel()
    {
        Close();
        // Close runs first, and the message-count event with value 3 is sent only when the last
        // status was 2.
        if (_state == 2 )
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>( EventId.NOTIFY_MESSAGE_NUM, 3 ));
        }
    }
}
