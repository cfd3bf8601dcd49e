/*
 * Runs the alliance recruiting settings panel: an auto-accept switch plus the minimum level and
 * power that a joining player needs. Open loads the "AllianceRequMgrUI" asset, and fillContent
 * binds the widgets and seeds them from DataMgr's UserLeagueInfo. The level slider and the level
 * input update each other on a 1 to 21 scale. The switch reports itself to the server on its own.
 * The level and power thresholds are sent only when the panel is closed with auto-accept on, and
 * the reply stores the server's values and closes the panel.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class UIAllianceRequeMgr : UIBase
{
    private mSwitchButton _switchButton;
    private UISlider _slider;
    private UIInput _inputLevel;
    private UIInput _inputPower;

    public UIAllianceRequeMgr()
    {
        
    }
    
    public override void Open(UIData uidata, object data=null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "AllianceRequMgrUI" });
    }
    
    protected override void fillContent()
    {
        int level=DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedLevel;
        int power=DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedPower;
        UIButton closeBtn = this.getElement<UIButton>("Top/Btn_Return");
        _switchButton = this.getElement<mSwitchButton>("Mid/ConPanel/SwitchBtn");
        _slider = this.getElement<UISlider>("Bottom/Item_1/Slider");
        _inputLevel = this.getElement<UIInput>("Bottom/Item_1/Kuang");
        _inputPower = this.getElement<UIInput>("Bottom/Item_2/Kuang");
        this.getElement<UILabel>("Top/TopBg/lbl_Title").text = I18N.T("union_159");
        this.getElement<UILabel>("Mid/bg/Lbl_top").text = I18N.T("union_zhaomu_01");
        this.getElement<UILabel>("Bottom/bg_title/Lbl_title").text = I18N.T("union_zhaomu_02");
        this.getElement<UILabel>("Bottom/Item_1/Lbl_1").text = I18N.T("union_zhaomu_03");
        this.getElement<UILabel>("Bottom/Item_2/Lbl_2").text = I18N.T("union_zhaomu_04");

        SetButtonClickEvent(closeBtn, BtnEventClose);
        // If assigning value below raises onSwich, ChangeSwitch sees the same value as the stored
        // flag and sends nothing.
        _switchButton.onSwich.Add(new EventDelegate(ChangeSwitch));  

        _switchButton.value = DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept;
        _slider.onChange.Add(new EventDelegate(SliderChange));
        // The listeners are attached before the inputs are seeded, so the seeded level can reach
        // the slider through InputLevelChanged.
        _inputLevel.onChange.Add(new EventDelegate(InputLevelChanged));
        _inputPower.onChange.Add(new EventDelegate(InputPowerChanged));
        _inputLevel.value = level.ToString();
        _inputPower.value = power.ToString();
    }
    
    /// <summary>
    /// Clamps the typed level text into 1..21 and moves the slider, which covers that range in
    /// steps of 1/20. For example "11" gives (11 - 1) / 20 = 0.5, and empty text becomes "1" with
    /// the slider at 0.
    /// </summary>
    private void InputLevelChanged()
    {
        if (string.IsNullOrEmpty(_inputLevel.value))
        {
            _inputLevel.value = "1";
            _slider.value = 0;
        }
        else
        {
            int level = int.Parse(_inputLevel.value);
            if (level > 21)
            {
                _inputLevel.value = "21";
            }
            else if (level < 1)
            {
                _inputLevel.value = "1";
            }
            _slider.value = (level - 1) / 20f;
        }
    }

    /// <summary>
    /// Parses through long so that input beyond int range clamps instead of being rejected. For
    /// example "3000000000" becomes "2147483647", any text starting with "-" becomes "0", and blank
    /// input becomes "0".
    /// </summary>
    private void InputPowerChanged()
    {
        string powerStr = _inputPower.value.Trim();
        if (string.IsNullOrEmpty(powerStr))
        {
            _inputPower.value = "0";
        }
        else
        {
            int power = 0;
            if (!powerStr.StartsWith("-"))
            {
                long powerLong = long.Parse(powerStr);
                if (powerLong > int.MaxValue)
                {
                    power = int.MaxValue;
                }
                else if (powerLong < 0)
                {
                    power = 0;
                }
                else
                {
                    power = (int)powerLong;
                }
            }
            _inputPower.value = power + "";
        }
    }

    /// <summary>
    /// This is the inverse of InputLevelChanged: 0.5 * 20 + 1 = 11, and the rounding snaps the
    /// slider's float value to a whole level.
    /// </summary>
    private void SliderChange()
    {
        int level = Mathf.RoundToInt(_slider.value * 20 + 1);
        _inputLevel.value = level.ToString();
    }

    /// <summary>
    /// Does nothing unless IsMax() holds, and otherwise takes the same path as the close button.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (!IsMax())
        {
            return;
        }
        BtnEventClose();
    }

    /// <summary>
    /// With auto-accept off, the thresholds are discarded. Otherwise the input text is compared
    /// with the stored numbers in string form. If nothing changed the panel closes, and if
    /// something changed the panel stays open until the server reply closes it.
    /// </summary>
    private void BtnEventClose()
    {
        if (!_switchButton.value)
        {
            Close();
            return;
        }

        int level=DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedLevel;
        int power=DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedPower;
        if (_inputLevel.value == level + "" && _inputPower.value == power + "")
        {
            Close();
        }
        else
        {
            ReqJoinAllianceCondition(int.Parse(_inputLevel.value), int.Parse(_inputPower.value));
        }
    }

    /// <summary>
    /// Registers RespJoinAllianceCondition as the reply handler for this request.
    /// </summary>
    private void ReqJoinAllianceCondition(int level, int power)
    {
        proto.new_message.c2s_league_change_auto_recuit_condtion_request msg =
            new proto.new_message.c2s_league_change_auto_recuit_condtion_request
            {
                need_level = level,
                need_power = power
            };
        
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_change_auto_recuit_condtion_request, Serialize.GetProtocolBuffer(msg), RespJoinAllianceCondition);
    }

    private void RespJoinAllianceCondition(byte[] msg)
    {
        proto.new_message.s2c_league_change_auto_recuit_condtion_response resp =
            Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_change_auto_recuit_condtion_response>(msg);
        ProcessAutoRecuitCondition(resp);
    }

    /// <summary>
    /// The panel closes whatever the outcome. An error_id of 0 means success, and the stored
    /// thresholds then take the values echoed back in the response rather than the ones that were
    /// sent.
    /// </summary>
    private void ProcessAutoRecuitCondition(proto.new_message.s2c_league_change_auto_recuit_condtion_response resp)
    {
        Close();
        if (resp.error_id == 0)
        {
            DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedLevel = resp.need_level;
            DataMgr.Instance.LeagueData.UserLeagueInfo.JoinAllianceNeedPower = resp.need_power;
            UIMgr.Instance.AddMainUINotify(I18N.T("union_zhaomu_05"), false);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog((System.Action)null, resp.error_id);
        }
    }

    /// <summary>
    /// Sends the switch state only when it differs from the stored IsAutoAccept. The stored flag is
    /// not changed here.
    /// </summary>
    private void ChangeSwitch()
    {
        UserLeague userLeague = DataMgr.Instance.LeagueData.UserLeagueInfo;
        if (userLeague.IsAutoAccept != _switchButton.value)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_Switch_MemberAllpy_Request(userLeague.LeagueID,
                _switchButton.value ? 1 : 0);
        }
    }
}
