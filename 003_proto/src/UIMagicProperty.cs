/*
 * Shows magic details for the player's castles: a city level, magic stock, output rate and a
 * countdown until the stock is full for the selected castle, plus counts of owned magic cards by
 * type and the player's magic dust. InitFields wires up to three castle toggles according to how
 * many castles exist, then selects the current castle. Selecting a castle calls InitPanel, which
 * records the index in curNum and sends two requests. Their replies arrive as the EID_UpdateCastle
 * and EID_UpdateCastleMagic events. The handlers drop replies for any castle other than
 * CastlesInfo[curNum] and start a one-second countdown driven by InvokeRepeating.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicProperty : UIBase
{
    private const string UIAssetName = "MagicPropertyUI";

    private UILabel m_Level;
    private UILabel m_Magic_count;
    private UILabel m_Out_Put;

    private UILabel m_Time;
    private UILabel m_lbl_DesT;

    private Transform btn_StarsTips;
    /// <summary>
    /// Seconds left until the selected castle's magic stock is full; updateReadyTime counts it down
    /// once per second.
    /// </summary>
    private int _time_out;

    /// <summary>
    /// hasGetCastle and hasGetCastleMagic record which of the two replies for the current castle
    /// has arrived; as soon as both are set, both are cleared again.
    /// </summary>
    private bool hasGetCastle;
    private bool hasGetCastleMagic;

    /// <summary>
    /// Index into DataMgr.Instance.CastlesInfo and m_Tog_City_list of the castle now shown.
    /// </summary>
    private int curNum;

    private List<UIToggle> m_Tog_City_list = new List<UIToggle>();

    public override void ClickReturnBack()
    {
        // Returns without closing unless IsMax() is true.
        if (!this.IsMax())
            return;
        OnClosePanel();
    }

    public override void Open(UIData uidata, System.Object data = null)
    {
        base.Open(uidata, data);
        // Passes onLoadRes as the callback for the loaded "MagicPropertyUI" asset from "ui.ab".
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UpdateCastleMagic, OnRecvCastleMagicInfo);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UpdateCastle, OnRecvCastleInfo);
    }

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UpdateCastleMagic, OnRecvCastleMagicInfo);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UpdateCastle, OnRecvCastleInfo);
    }

    protected override void afterFillContent()
    {
        NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
    }

    #region Private

    private void InitFields()
    {
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_18");
        getChild("CityPanel/City_level/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_23");
        getChild("CityPanel/ShifaJuli/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_24");
        getChild("CityPanel/ShifaJuli/lbl_count").GetComponent<UILabel>().text = I18N.T("magic_name_28");
        getChild("CityPanel/MagicPower/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_25");
        getChild("CityPanel/RecoverSpeed/lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_26");
        getChild("Btn_City1/Label").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_29"));
        getChild("Btn_City2/Label").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_30"));
        m_lbl_DesT = getChild("CityPanel/RecoverSpeed/lbl_Tdes").GetComponent<UILabel>();
        m_lbl_DesT.text = I18N.T("magic_name_27");

        // Stays hidden until InitPanel shows it for a selected castle.
        m_lbl_DesT.gameObject.SetActive(false);

        m_Level = getChild("CityPanel/City_level/lbl_count").GetComponent<UILabel>();
        m_Magic_count = getChild("CityPanel/MagicPower/lbl_count").GetComponent<UILabel>();
        m_Out_Put = getChild("CityPanel/RecoverSpeed/lbl_count").GetComponent<UILabel>();

        m_Time = getChild("CityPanel/RecoverSpeed/lbl_time").GetComponent<UILabel>();

        btn_StarsTips = getChild("CardPanel/card3/Box");
       
        // The tip shows while the card3 box is held, because the press state goes straight to
        // ExplainTips.
        UIEventListener.Get(btn_StarsTips).onPress = (go, state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("magic_name_57"), state, (Vector2)btn_StarsTips.transform.position,
                TipDirection.Bottom2Top, false, new Vector2(0, 25),false);
        };
        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City0"));
        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City1"));
        m_Tog_City_list.Add(this.getElement<UIToggle>("Btn_City2"));

        SetButtonClickEvent(getChild("Top/Btn_Return").GetComponent<UIButton>(),OnClosePanel);

        this.SetToggleValueChangeEvent(m_Tog_City_list[0], TogChangeEvent0, getChild("Btn_City0"));

        // With one castle, Block1 and Block2 are shown and toggles 1 and 2 get no handler; with
        // two, only Block2 is shown. Any other count, zero included, wires all three toggles.
        if (DataMgr.Instance.CastlesInfo.Count == 1)
        {
            UIButton btn_block1 = this.getElement<UIButton>("Btn_Block1");
            UIButton btn_block2 = this.getElement<UIButton>("Btn_Block2");
            btn_block1.gameObject.SetActive(true);
            btn_block2.gameObject.SetActive(true);

            SetButtonClickEvent(btn_block1, Onclick_Blcok1);
            SetButtonClickEvent(btn_block2, Onclick_Blcok2);
        }
        else if (DataMgr.Instance.CastlesInfo.Count == 2)
        {
            this.SetToggleValueChangeEvent(m_Tog_City_list[1], TogChangeEvent1, getChild("Btn_City1"));
            UIButton btn_block2 = this.getElement<UIButton>("Btn_Block2");
            btn_block2.gameObject.SetActive(true);
            SetButtonClickEvent(btn_block2, Onclick_Blcok2);
        }
        else
        {
            this.SetToggleValueChangeEvent(m_Tog_City_list[1], TogChangeEvent1, getChild("Btn_City1"));
            this.SetToggleValueChangeEvent(m_Tog_City_list[2], TogChangeEvent2, getChild("Btn_City2"));
        }

        InitCardCount();

        // Names each castle's toggle and selects the toggle whose GUID matches
        // DataMgr.CCastleGuid, which loads that castle's panel through InitPanel.
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            getChild("Btn_City" + i + "/Label").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
            getChild("Btn_City" + i + "/Btn_Create/Label").GetComponent<UILabel>().text = DataMgr.Instance.CastlesInfo[i].Name;
            if (DataMgr.CCastleGuid == DataMgr.Instance.CastlesInfo[i].GUID)
            {
                m_Tog_City_list[i].Set(true);
                InitPanel(i);
            }
        }
    }

    private void InitCardCount()
    {
        int card1_count = 0;
        int card2_count = 0;
        int card3_count = 0;
        // Counts owned magic skills by their table "type". Types 1–3 go to card0–card2, and any
        // other type is ignored. For example, entries of types 1, 1 and 3 show 2, 0 and 1.
        // int.Parse throws if the table value isn't numeric.
        foreach (KeyValuePair<int, int> kvp in DataMgr.Instance.Dic_MagicSkill_Info)
        {
            int type = int.Parse(FGetTableValue.Get_magic_skill_Str(kvp.Key, "type"));
            switch (type)
            {
                case 1:
                    card1_count++;
                    break;
                case 2:
                    card2_count++;
                    break;
                case 3:
                    card3_count++;
                    break;
            }
        }
        getChild("CardPanel/card0/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_19"), card1_count);
        getChild("CardPanel/card1/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_20"), card2_count);
        getChild("CardPanel/card2/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_21"), card3_count);
        getChild("CardPanel/card3/lbl_count").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_22"), DataMgr.Instance.UserData.MagicDust);
    }

    private void OnRecvCastleInfo(CoreEvent<int> arg)
    {
        // The request block is closed before the GUID check, so a reply for any castle lifts it.
        UIMgr.Instance.CloseReqBlock();
        // Drops replies for a castle that is no longer selected.
        if (arg.Data != DataMgr.Instance.CastlesInfo[curNum].GUID)
            return;
        hasGetCastle = true;
        m_Magic_count.text = string.Format("{0}/{1}", DataMgr.Instance.CastlesInfo[curNum].Res_magic.CurrentNum,
                DataMgr.Instance.CastlesInfo[curNum].Res_magic.StoreNum);
        // OutputNum is stored in hundredths, so 250 is shown as 2.5.
        m_Out_Put.text = string.Format(I18N.T("mass_5"), DataMgr.Instance.CastlesInfo[curNum].Res_magic.OutputNum / 100f);
        _time_out = DataMgr.Instance.CastlesInfo[curNum].Res_magic.ToFullNeedSeconds_Magic();
        m_Time.text = DataMgr.Instance.CastlesInfo[curNum].Res_magic.ToString();
        // Starts the per-second countdown from the full-stock time read just above.
        InvokeRepeating("updateReadyTime", 0f, 1f);
        if (hasGetCastleMagic)
            hasGetCastleMagic = hasGetCastle = false;
    }

    private void OnRecvCastleMagicInfo(CoreEvent<int> arg)
    {
        UIMgr.Instance.CloseReqBlock();
        if (arg.Data != DataMgr.Instance.CastlesInfo[curNum].GUID)
            return;
        hasGetCastleMagic = true;
        // Looks up the level by the event's GUID, which the check above has matched to the current
        // castle.
        m_Level.text = DataMgr.Instance.Dic_City_MagicInfo[arg.Data].magic_level.ToString();
        if (hasGetCastle)
            hasGetCastleMagic = hasGetCastle = false;
    }

    private void InitPanel(int _num)
    {
        // Stops any countdown left from the previously shown castle before the new requests go
        // out.
        CancelInvoke("updateReadyTime");
        m_Time.gameObject.SetActive(true);
        m_lbl_DesT.gameObject.SetActive(true);

        // curNum must be set before the requests, because the reply handlers compare against it.
        curNum = _num;
        UIMgr.Instance.OpenReqBlock();
        int guid = DataMgr.Instance.CastlesInfo[curNum].GUID;
        NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_requestEx(guid);
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleRes_Request(guid);
    }

    private void updateReadyTime()
    {
        // At zero or below, hides the time and its label and stops repeating. Otherwise it passes
        // the remaining seconds and m_Time to Convert_time.
        _time_out--;
        if (_time_out <= 0)
        {
            m_Time.gameObject.SetActive(false);
            m_lbl_DesT.gameObject.SetActive(false);

            CancelInvoke("updateReadyTime");
        }
        else if (_time_out > 0)
        {
            UnityEngineExtends.Convert_time(_time_out, m_Time);
        }
    }

    private void TogChangeEvent0(Transform go)
    {
        // Acts only when the toggle turns on, so only the newly selected castle is loaded.
        if (go.GetComponent<UIToggle>().value)
            InitPanel(0);
    }

    private void TogChangeEvent1(Transform go)
    {
        if (go.GetComponent<UIToggle>().value)
            InitPanel(1);
    }

    private void TogChangeEvent2(Transform go)
    {
        if (go.GetComponent<UIToggle>().value)
            InitPanel(2);
    }

    private void Onclick_Blcok1()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_tips_second"));
    }

    private void Onclick_Blcok10(GameObject go)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_magictower"));
    }

    private void Onclick_Blcok2()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("multi_city_tips_third"));
    }

    private int ToFullNeedSeconds(int CurrentNum, int StoreNum, int OutputNum)
    {
        int seconds = 0;

        if ((CurrentNum < StoreNum))
        {
            seconds = (int)(((StoreNum - CurrentNum) / (((float)OutputNum) / (60 * 60 * 1f))));
        }

        return seconds;
    }

    private void OnClosePanel()
    {
        this.Close();
    }

    #endregion
}
