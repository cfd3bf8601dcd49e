/*
 * Shows the castle-move dialog and sends the request that moves a castle to the map cell the
 * kingdom camera is centred on. fillContent reads a Vctor2 argument whose x sets the mode and y
 * the item variant. InitFields then shows either a two-button choice panel (mode 2) or the item
 * panel, and the choice panel's item button leads into the same InitProp path. The item panel can
 * list the player's castles as toggles, and the selected GUID is kept in m_curcastel_id. The move
 * button is bound to a use, buy or top-up handler; use and buy first send a check request and send
 * the item request only when the reply's error_id is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using proto.new_message;

public class UIMoveCastel : UIBase
{
    int m_State;//=1迁城
    int m_Type;//0默认大  1小
    GameObject m_ChoicePanel;
    GameObject m_PropPanel;

    Transform m_Info;
    Transform m_Citys;
    UIButton m_Btn_move;
    UILabel m_lbl_Move;
    GameObject m_lbl_count;

    /// <summary>
    /// GUID of the castle to move; starts as the current castle in Init_City, is changed by the
    /// toggles through choice, and is sent as "id" in the item payload.
    /// </summary>
    int m_curcastel_id;
    /// <summary>
    /// Item id used for the bag count, the item_bag config row, the shop price and the use or buy
    /// request; fillContent and InitFields may replace it before any of those reads.
    /// </summary>
    int m_prop_id = 13002;
    int m_prop_id_mass = 13003;

    List<Transform> m_city_list = new List<Transform>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "MoveCastelUI");
    }

    protected override void fillContent()
    {
        // x goes to m_State and y to m_Type; for example (2, 0) opens the choice panel with the
        // default item, and (1, 1) first picks the m_prop_id_mass item but InitFields then
        // replaces it.
        Vctor2 drag = GetArgData<Vctor2>();
        m_State = drag.x;
        m_Type = drag.y;
        if (m_Type == 1)
            m_prop_id = m_prop_id_mass;
        InitFields();
    }

    void InitFields()
    {

        // Mode 1 overrides the item chosen from m_Type, so this must run after fillContent's
        // assignment.
        if (m_State == 1)
            m_prop_id = 13101;
        SetButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), OnClosePanel);
        //get sub ui items
        m_ChoicePanel = getChild("ChoicePanel").gameObject;
        m_PropPanel = getChild("PropPanel").gameObject;

        // Only mode 2 shows the choice panel; every other mode goes straight to the item panel.
        if (m_State == 2)
        {
            InitChoice();
        }
        else
        {
            InitProp();
        }
    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    void InitChoice()
    {
        // The choice panel uses a shorter background than the item panel, which sets 620 or 500 in
        // Init_City.
        getChild("bg0/BG").GetComponent<UISprite>().height = 319;
        m_ChoicePanel.SetActive(true);
        m_PropPanel.SetActive(false);
        m_ChoicePanel.transform.FindChild("Btn_Prop/Label").GetComponent<UILabel>().text = I18N.T("item_info_1");
        m_ChoicePanel.transform.FindChild("Btn_Magic/Label").GetComponent<UILabel>().text = I18N.T("btn_city_10");
        m_ChoicePanel.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("move_10");
        m_ChoicePanel.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("move_9");
        // The item button calls InitProp, which swaps the visible panel and builds the item view
        // in place.
        SetButtonClickEvent(m_ChoicePanel.transform.FindChild("Btn_Prop").GetComponent<UIButton>(), Open_PropPanel);
        SetButtonClickEvent(m_ChoicePanel.transform.FindChild("Btn_Magic").GetComponent<UIButton>(), Magic_Move);
    }

    void InitProp()
    {
        m_ChoicePanel.SetActive(false);
        m_PropPanel.SetActive(true);

        m_Info = m_PropPanel.transform.FindChild("Info");
        m_Citys = m_PropPanel.transform.FindChild("Citys");
        // Three fixed slots exist, and castle i in CastlesInfo is drawn in slot i; all start
        // hidden and only Init_City shows the used ones.
        m_city_list.Add(m_Citys.FindChild("City0"));
        m_city_list.Add(m_Citys.FindChild("City1"));
        m_city_list.Add(m_Citys.FindChild("City2"));
        m_city_list[0].SetActive(false);
        m_city_list[1].SetActive(false);
        m_city_list[2].SetActive(false);
        m_Btn_move = m_Info.FindChild("Btn_move").GetComponent<UIButton>();
        m_lbl_count = m_Btn_move.transform.FindChild("lbl_count").gameObject;
        m_lbl_Move = m_Btn_move.transform.FindChild("Label").GetComponent<UILabel>();
        Init_Titel();
    }
    void Init_Titel()
    {
        m_PropPanel.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("move_1"), DataMgr.Instance.UserData.KingName);
        Init_City();
    }
    void Init_City()
    {
        // Preselects the current castle so a move without touching a toggle targets it.
        m_curcastel_id = DataMgr.CurCastleInfo.GUID;
        // Castle toggles appear only outside mode 1 and only when the player has at least two
        // castles; otherwise the info block is moved up and the background shortened.
        if (m_State != 1 && DataMgr.Instance.CastlesInfo.Count > 1)
        {
            if (DataMgr.Instance.CastlesInfo.Count == 2)
            {
                // With two castles the slots are placed symmetrically at x = -72 and x = 72; with
                // three the prefab positions are kept.
                m_city_list[0].localPosition = new Vector3(-72, 86, 0);
                m_city_list[1].localPosition = new Vector3(72, 86, 0);
            }
            for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
            {
                m_city_list[i].gameObject.SetActive(true);
                SetToggleValueChangeEvent(m_city_list[i].GetComponent<UIToggle>(), choice, m_city_list[i]);
                if (DataMgr.Instance.CastlesInfo[i].GUID == m_curcastel_id)
                {
                    // startsActive sets only the initial toggle state, so the current castle shows
                    // as selected when the panel opens.
                    m_city_list[i].GetComponent<UIToggle>().startsActive = true;
                }
                // Castles that are not in the Normal state are shown greyed out and cannot be toggled,
                // so they can never become the move target.
                if (DataMgr.Instance.CastlesInfo[i].State != CastleState.Normal)
                {
                    m_city_list[i].GetComponent<UIToggle>().enabled = false;
                    m_city_list[i].GetComponent<UIToggle>().activeSprite.gameObject.SetActive(false);
                    m_city_list[i].FindChild("spr_CityPic").GetComponent<UISprite>().color = Color.black;
                }
                m_city_list[i].FindChild("lbl_CityLv").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Level.ToString();
                DataMgr.Instance.CastlesInfo[i].SetCastleFace(m_city_list[i].FindChild("spr_CityPic").GetComponent<UISprite>());
                m_city_list[i].FindChild("lbl_CityName").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
                // The slot is renamed to the castle GUID so that choice can recover the id with
                // int.Parse(go.name).
                m_city_list[i].name = DataMgr.Instance.CastlesInfo[i].GUID.ToString();
            }
            getChild("bg0/BG").GetComponent<UISprite>().height = 620;
        }
        else
        {
            m_Info.localPosition = new Vector3(0, 127, 0);
            getChild("bg0/BG").GetComponent<UISprite>().height = 500;
        }
        Init_info();
    }
    void Init_info()
    {
        // The target position is the camera's current grid cell in the current kingdom;
        // RespConditionUse and RespConditionBuy read the same lx and ly again when the check reply
        // arrives.
        string pos = string.Format("K:{0}  X:{1}  Y:{2}", DataMgr.CKingID, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        m_Info.FindChild("PosBg/lbl_Pos1").GetComponent<UILabel>().text = I18N.T("move_3");
        m_Info.FindChild("PosBg/lbl_Pos").GetComponent<UILabel>().text = pos;
        // A throwaway PointInfo is built only so GetNodeName can label the target cell.
        PointInfo p_info = new PointInfo();
        p_info.GridPos = new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        p_info.kingid = DataMgr.CKingID;
        m_Info.FindChild("PosBg/lbl_Gain").GetComponent<UILabel>().text = p_info.GetNodeName("move_4");
        m_Info.FindChild("PosBg/lbl_time").gameObject.SetActive(false);
        m_Info.FindChild("ItemPic/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("move_6"), ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id));

        Dictionary<string, string> tableValues = new Dictionary<string, string>();
        // The item_bag row supplies key_name, icon, rare and key_description for the display
        // below; the line above allocates a dictionary that this assignment replaces.
        tableValues = ConfigMgr.Instance.getLine(m_prop_id, "item_bag");

        m_PropPanel.transform.FindChild("lbl_Content").GetComponent<UILabel>().text = string.Format(I18N.T("move_2"), I18N.T(tableValues["key_name"]));
        

        // 获取Icon图标
        getElement<UISprite>(m_Info, "ItemPic").spriteName = tableValues["icon"];

        // ITEM框品质图片
        getElement<UISprite>(m_Info, "ItemPic/ItemPic_box").spriteName = Utils.GetQ(tableValues["rare"]);

        // 物品数量
        Utils.CreateItemCount(getElement<UISprite>(m_Info, "ItemPic/ItemPic_box"), tableValues, false);

        // 道具简介
        m_Info.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T(tableValues["key_description"]);

        
        // With the item in the bag, the button uses it; without it, the button becomes a
        // buy-and-use button priced from the shop table.
        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(m_prop_id) > 0)
        {
            //使用按钮
            m_lbl_Move.transform.localPosition = Vector3.zero;
            m_lbl_Move.text = I18N.T("move_8");
            m_lbl_count.SetActive(false);
            SetButtonClickEvent(m_Btn_move, OnMoveCity);
        }
        else
        {
            //充值按钮
            m_Btn_move.transform.GetComponent<UISprite>().spriteName = "Btn_Yellow_3";
            m_lbl_Move.transform.localPosition = new Vector3(0, 9.7f, 0);
            m_lbl_Move.text = I18N.T("btn_buyandsue");
            UILabel lbl_money = m_Btn_move.transform.FindChild("lbl_count").GetComponent<UILabel>();
            lbl_money.gameObject.SetActive(true);
            // Price text uses N0 grouping, so for example 12000 shows as 12,000 under a
            // comma-grouping culture.
            int price = int.Parse(FGetTableValue.Get_item_shop_Str(m_prop_id, "pricegold"));
            // Gold at or above the price enables the buy path; a shortfall shows the price in NGUI
            // colour markup and sends the click to the top-up popup instead.
            if (DataMgr.Instance.UserData.Gold >= price)
            {
                lbl_money.text = string.Format("{0:N0}", price);
                SetButtonClickEvent(m_Btn_move, BuyButtonOnCallback);
            }
            else
            {
                lbl_money.text = string.Format("[FF6640]{0:N0}[-]", price);
                SetButtonClickEvent(m_Btn_move, NotEnoughGold);
            }
        }
    }

    /// <summary>
    /// Fires on every toggle change; only the toggle turning on updates the target, so the toggle
    /// turning off in the same group is ignored.
    /// </summary>
    void choice(Transform go)
    {
        UIToggle t = go.GetComponent<UIToggle>();
        if (t.value)
        {
            m_curcastel_id = int.Parse(go.name);
        }
    }

    void Open_PropPanel()
    {
        InitProp();
    }

	/// <summary>
	/// Blocked when any entry in AidArmyList still has troops; otherwise the panel closes and skill
	/// 10029 is requested for DataMgr.CCastleGuid at the camera cell, not for the toggle selection.
	/// </summary>
	void Magic_Move()
	{
		int i = 0;
		for(int m=0,l = DataMgr.Instance.AidArmyList.Count;m<l;m++)
		{
			if(DataMgr.Instance.AidArmyList[m].Total_Num>0)
			{
				i = 1;
				break;
			}
		}
		if (i == 1)
		{
			UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),  string.Format(I18N.T("move_error_1")));
			return;
		}
		Close();
		NetMgr.Instance.UINetMagicMsg.Skill_release_Request(10029, DataMgr.CCastleGuid, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
	}

    /// <summary>
    /// Three outcomes: aid troops present shows move_error_1, a passing AttainItemLv check sends
    /// the move check and closes, anything else shows the item level error.
    /// </summary>
    void OnMoveCity()
    {
        int i = 0;
        for (int m=0,l = DataMgr.Instance.AidArmyList.Count;m<l;m++)
        {
            if (DataMgr.Instance.AidArmyList[m].Total_Num > 0)
            {
                i = 1;
                break;
            }
        }
        if (i == 1)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),  string.Format(I18N.T("move_error_1")));
        }
        else if(ItemMgr.Instance.AttainItemLv(m_prop_id))
        {
            ReqConditionUse();
            Close();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }
	/// <summary>
	/// The check carries the current castle GUID, and the request block stays open until
	/// RespConditionUse closes it.
	/// </summary>
	void ReqConditionUse()
	{
		c2s_check_move_city_request dataMsg=new c2s_check_move_city_request()
		{
			city_id = (uint)DataMgr.CCastleGuid,
		};
        UIMgr.Instance.OpenReqBlock();
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_check_move_city_request,Serialize.GetProtocolBuffer<c2s_check_move_city_request>(dataMsg),RespConditionUse);
	}
    // S 2761
    void RespConditionUse(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_check_move_city_response msgBody = Serialize.Gamelogic_Deserialize<s2c_check_move_city_response>(msg);
        // Only error_id 0 proceeds; the payload serialises to JSON with keys k, x, y and id, for
        // example {"k":5,"x":120,"y":340,"id":7}, and one unit of the item is used.
        if (msgBody.error_id == 0)
        {
            Hashtable ht = new Hashtable();
            ht.Add("k", DataMgr.Instance.CSPointInfo.kingid);
            ht.Add("x", KindomSceneMgr.Instance.m_CameraDrag.lx);
            ht.Add("y", KindomSceneMgr.Instance.m_CameraDrag.ly);
            ht.Add("id", m_curcastel_id);
            string value = JsonMapper.ToJson(ht);
            // The king id comes from DataMgr.Instance.CSPointInfo rather than DataMgr.CKingID,
            // which Init_info shows.
            ItemMgr.Instance.UseItem_Request(m_prop_id, 1, value);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, msgBody.error_id);
        }

    }
    /// <summary>
    /// 购买时 2761
    /// </summary>
    void ReqConditionBuy()
    {
        c2s_check_move_city_request dataMsg = new c2s_check_move_city_request()
        {
            city_id = (uint)DataMgr.CCastleGuid,
        };
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_check_move_city_request, Serialize.GetProtocolBuffer<c2s_check_move_city_request>(dataMsg), RespConditionBuy);
    }

    // S 2761
    void RespConditionBuy(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_check_move_city_response msgBody = Serialize.Gamelogic_Deserialize<s2c_check_move_city_response>(msg);
        if (msgBody.error_id == 0)
        {
            Hashtable ht = new Hashtable();
            ht.Add("k", DataMgr.Instance.CSPointInfo.kingid);
            ht.Add("x", KindomSceneMgr.Instance.m_CameraDrag.lx);
            ht.Add("y", KindomSceneMgr.Instance.m_CameraDrag.ly);
            ht.Add("id", m_curcastel_id);
            string value = JsonMapper.ToJson(ht);
            // Same payload as the use path, but sent through buyitem_use_Request, which takes an
            // extra leading argument of 1 before the item id and count.
            ItemMgr.Instance.buyitem_use_Request(1, m_prop_id, 1, value);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, msgBody.error_id);
        }

    }
    /// <summary>
    /// Applies the same aid-troop and item-level checks as OnMoveCity before starting the buy path.
    /// </summary>
    void BuyButtonOnCallback()
    {
        int i = 0;
        for (int m=0,l = DataMgr.Instance.AidArmyList.Count;m<l;m++)
        {
            if (DataMgr.Instance.AidArmyList[m].Total_Num > 0)
            {
                i = 1;
                break;
            }
        }
        if (i == 1)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("move_error_1")));
            return;
        }
        if (ItemMgr.Instance.AttainItemLv(m_prop_id))
        {
            ReqConditionBuy();
            Close();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),  string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }
    void NotEnoughGold()
    {
        UIMgr.Instance.Open_UI_first_chargepacks_pop();

    }
    /// <summary>
    /// Closes the panel for any ret; ret 1 only adds a log line first.
    /// </summary>
    void Kick_OnCallback(int ret)
    {
        if (ret == 1)
        {
            Log.E("前往充值");
        }
        Close();
    }

    void OnClosePanel()
    {
        Close();
    }
    /// <summary>
    /// 释放魔法成功消息
    /// </summary>
    /// <param name="e"></param>
    void Release_10029_Success(CoreEvent<bool> e)
    {
        // The effect is turned off, moved to the item panel's position and turned on again, so an
        // effect that was already active is re-enabled at the new spot.
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].transform.position = m_PropPanel.transform.position;
        KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(true);
        Close();
    }
}
