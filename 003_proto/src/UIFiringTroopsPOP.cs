/*
 * A popup for dismissing troops of one army type. It shows the army's icon, name, description,
 * owned count and five rows of stats. The player picks a count with a slider or by typing a
 * number, then sends the request. fillContent reads the reserveService_Item argument, fills the
 * fixed parts and wires the slider, input, mask and fire button. OnSliderChanged and
 * OnInputChanged keep the slider, the input text and the button's enabled state in step, bounded
 * by Info.normal_count. ClickFire subscribes OnFireArmy to the response event and sends the
 * request; OnFireArmy unsubscribes and closes the popup.
 */
using proto.new_message;
using UnityEngine;

public class UIFiringTroopsPOP : UIBase
{
    /// <summary>
    /// Argument data: Type selects the title, the tip visibility and the button label, while Info
    /// supplies the config id and normal_count.
    /// </summary>
    private reserveService_Item _data;

    private UILabel _lblTitle;

    private UISprite _sprArmyIcon;
    private UILabel _lblArmyName;
    private UILabel _lblArmyDesc;

    private UILabel _lblArmyCount;

    private UISlider _slider;

    private UIInput _input;

    private UIButton _btnFire;

    private UILabel _tip;

    private UISprite _armylv;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", "FiringTroopsPOP");
    }

    public override void ClickReturnBack()
    {
        // The back key closes the popup only when IsMax() is true.
        if (!IsMax())
            return;

        Close();
    }

    protected override void fillContent()
    {
        base.fillContent();


        _data = GetArgData<reserveService_Item>();



        _lblTitle = getElement<UILabel>("Bg/Lbl-title");

        _sprArmyIcon = getElement<UISprite>("Top_info/Icon");
        _lblArmyName = getElement<UILabel>("Top_info/Lbl_name");
        _lblArmyDesc = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        _lblArmyCount = getElement<UILabel>("Top_info/Lbl_num");

        _slider = getElement<UISlider>("NumSlider");

        _input = getElement<UIInput>("NumSlider/spr_Input");

        _btnFire = getElement<UIButton>("Btn_Train");

        _tip = getElement<UILabel>("Top_info/Labeltips");

        // Type 1 uses the army_info_34 title; any other Type uses army_info_35.
        _lblTitle.text = _data.Type == 1 ? I18N.T("army_info_34") : I18N.T("army_info_35");

        army_num_info e_army = _data.Info;
        int _config_id = e_army.config_id;

        _armylv = getElement<UISprite>("Top_info/Icon/Rank/grade");
               
        _sprArmyIcon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(e_army.config_id);

        _armylv.spriteName = FGetTableValue.Get_Arms_Icon(_config_id);

        _lblArmyName.text = reserveServiceMgr.Instance.GetArmyTypeName(e_army.config_id);

        _lblArmyDesc.text = I18N.T(ConfigMgr.Instance.getValue(_config_id, "description_key", "fight_arms"));

        _slider.onChange.Add(new EventDelegate(this, "OnSliderChanged"));

        // Each '|' in the localized tip becomes a line break; the tip is only visible for Type 1.
        _tip.text = string.Format(I18N.T("army_info_8_1").Replace("|", "\n"));
        _tip.transform.SetActive(_data.Type == 1);
        _slider.value = 0;
        RefreshUI();

        _input.onChange.Add(new EventDelegate(this, "OnInputChanged"));

        // The button starts disabled, labelled by Type; the slider and input handlers enable it
        // once the chosen count is above zero.
        SetButtonDisable(_btnFire, (_data.Type == 1 ? I18N.T("army_info_8") : I18N.T("army_info_36")));

        SetButtonClickEvent(_btnFire, this.ClickFire);

        // Clicking the mask closes the popup without sending anything.
        UIEventListener.Get(this.getChild("Mask")).onClick = () =>
        {
            Close();
        };

    }

    /// <summary>
    /// Fills rows Info_group0 to Info_group4, two name/value pairs each, from this army's
    /// fight_arms config line plus castle data.
    /// </summary>
    private void RefreshUI()
    {
        army_num_info e_army = _data.Info;
        int _config_id = e_army.config_id;
        Transform grid = getChild("Grid");
        Transform cell;
        var data = ConfigMgr.Instance.getLine(_config_id, "fight_arms");

        int count = e_army.normal_count;

        _lblArmyCount.text = string.Format("{0}:{1}", I18N.T("army_info_28"), count.ToPermil());


        UserCastleInfo info = DataMgr.CurCastleInfo;


        int _arms_maintenancecosts = info.GetTroopNormalNum(_config_id.ToString());

        for (int i = 0; i < 5; i++)
        {
            cell = getChild(grid, "Info_group" + i);
            UILabel label_name1 = getElement<UILabel>(cell, "Bg1/Label_Name");
            UILabel label_number1 = getElement<UILabel>(cell, "Bg1/Label_Number");
            UILabel label_name2 = getElement<UILabel>(cell, "Bg2/Label_Name");
            UILabel label_number2 = getElement<UILabel>(cell, "Bg2/Label_Number");
            switch (i)
            {
                case 0:
                    label_name1.text = I18N.T("army_details_1");
                    label_number1.text = data["hp"];
                    label_name2.text = I18N.T("army_details_6");
                    label_number2.text = data["weight"];
                    break;
                case 1:
                    label_name1.text = I18N.T("army_details_2");
                    // The attack value appears in only one of rows 1 and 2, chosen by the first
                    // character of atktype: e.g. an atktype starting with "2" gives row 1 "0" and
                    // row 2 the atk value.
                    label_number1.text = data["atktype"].StartsWith("1") ? data["atk"] : "0";
                    label_name2.text = I18N.T("army_details_7");
                    label_number2.text = data["speed"];
                    break;
                case 2:
                    label_name1.text = I18N.T("army_details_3");
                    label_number1.text = data["atktype"].StartsWith("2") ? data["atk"] : "0";
                    label_name2.text = I18N.T("army_details_8");
                    label_number2.text = data["fightvalue"];
                    break;
                case 3:
                    label_name1.text = I18N.T("army_details_4");
                    label_number1.text = data["def1"];
                    label_name2.text = I18N.T("army_details_9");
                    // This value comes from the castle's troop data for this config id, not from
                    // the config table.
                    label_number2.text = _arms_maintenancecosts.ToString("N0");
                    break;
                case 4:
                    label_name1.text = I18N.T("army_details_5");
                    label_number1.text = data["def2"];
                    label_name2.text = I18N.T("army_details_10");
                    label_number2.text = data["Maintenancecosts"];
                    break;
            }
        }
    }

    private void OnSliderChanged()
    {
        // Maps the slider fraction to a whole count, e.g. normal_count 250 at slider 0.5 gives
        // 125.
        _input.value = Mathf.RoundToInt(_data.Info.normal_count * _slider.value).ToString();

        if (int.Parse(_input.value) > 0)
        {
            SetButtonEnable(_btnFire);
        }
        else
        {
            SetButtonDisable(_btnFire);
        }
    }

    private void OnInputChanged()
    {
        // Empty text is treated as 0 so the parse below has a number.
        if (string.IsNullOrEmpty(_input.value))
        {
            _input.value = "0";
        }

        int count = int.Parse(_input.value);

        // A count above what the player owns is clamped to normal_count; otherwise the slider
        // follows the typed count, e.g. 50 of 200 gives 0.25.
        if (count > _data.Info.normal_count)
        {
            _input.value = _data.Info.normal_count.ToString();
        }
        else
        {
            _slider.value = (count * 1f) / _data.Info.normal_count;
        }

        // The fire button is enabled only for a positive count.
        if (int.Parse(_input.value) > 0)
        {
            SetButtonEnable(_btnFire);
        }
        else
        {
            SetButtonDisable(_btnFire);
        }
    }

    private void ClickFire()
    {

        // Removing before adding leaves a single subscription after repeated clicks, so OnFireArmy
        // runs once per response.
        EventSysteam.OnFireArmy -= OnFireArmy;
        EventSysteam.OnFireArmy += OnFireArmy;

        // The count is taken from the input text; the last argument is the fixed value 1.
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(_data.cityID, _data.Info.config_id
            , int.Parse(_input.value), DataMgr.Instance.CSGridInfo.CityLandID, 1);
    }

    private void OnFireArmy(s2c_create_fire_army_trap_response resp)
    {
        // Unsubscribes so the closed popup no longer reacts to later responses.
        EventSysteam.OnFireArmy -= OnFireArmy;
        Close();
    }
}
