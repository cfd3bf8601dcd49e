/*
 * Shows one of two popups from the same prefab, chosen by the integer argument passed to the page:
 * 1 shows another player's castle with buttons for player info, mail, prisoners and relics, and 2
 * shows a form for naming and founding a new city. Both modes read the selected map point from
 * DataMgr.Instance.CSPointInfo. fillContent resolves the two container transforms first, then
 * fills only the chosen one. In the city form, submitting a name sends a repeat-name check;
 * CheckCreatCityName sets a tick or cross sprite from an event, and the confirm button reads that
 * sprite before it sends the create request.
 */
using proto.new_message;
using UnityEngine;

public class UIKingdomPop : UIBase
{
    private Transform _cityInfoPop;
    private Transform _cityCreatPop;

    private UISprite _crpRaceFlag;
    private UIInput _crpCNameInput;
    private UILabel _crpRaceName;
    private UILabel _crpCityPos;
    private UILabel _crpGainExp;
    private UISprite _crpCheckName;
    private UIButton _crpBtnConfirm;
    private UIButton _crpBtnCancel;

    //---------------------------系统函数---------------------------

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The page content is built from the KingdomPopUI prefab in ui.ab, which the asset loader
        // delivers to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "KingdomPopUI");
    }
    protected override void addEventListener()
    {
        // The handlers write to _crpCheckName and _cityInfoPop, which are assigned in fillContent.
        // removeEventListener detaches the same two delegates.
        EventMgr.Instance.AddEventListener<bool>(ClientEventType.CreatePlayerCheckName, CheckCreatCityName);    
        EventMgr.Instance.AddEventListener<UserGameData>(ClientEventType.UpdatePlayerIcon, UpdatePlayerIcon);
    }
    protected override void fillContent()
    {
        InitMainFields();     //初始化主要字段
        // Any value other than 1 or 2 leaves both containers as they are. ClickReturnBack reads
        // the same argument to pick its close action.
        int tPopType = GetArgData<int>();
        switch (tPopType)
        {
            case 1:  //玩家城堡信息
                SetCityInfoPop();
                _cityInfoPop.SetActive(true);
                break;
            case 2:  //生成城市
                // The field lookup must run before SetCreatCityPopInfo, which writes into those
                // fields.
                InitCreatCityFields(); 
                SetCreatCityPopInfo();
                // Create mode turns the extended UI camera off and resets it. BtnEventCreatCancel
                // turns it back on, but BtnEventCreatCity closes without doing so.
                Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, false, false);
                Director.Instance.ResetCam(CameraType.ExtendUiCamera);
                _cityCreatPop.SetActive(true);    
                break;
        }
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ClientEventType.CreatePlayerCheckName, CheckCreatCityName);
        EventMgr.Instance.RemoveEventListener<UserGameData>(ClientEventType.UpdatePlayerIcon, UpdatePlayerIcon);
    }
    public override void ClickReturnBack()
    {
        int tPopType = GetArgData<int>();
        if (tPopType == 1)
            BtnEventCloseCInfoPop();
        else if (tPopType == 2)
            BtnEventCreatCancel();
    }
    /* *************************************【主初始化字段函数】************************************** */
    private void InitMainFields()
    {
        _cityInfoPop         = getChild("CityPop/CityInfo");
        _cityCreatPop        = getChild("CityPop/CreatCity");   
    }
    /* *************************************【城市信息界面】************************************** */
    private void SetCityInfoPop()
    {
        SetButtonClickEvent(this.getElement<UIButton>(_cityInfoPop.transform, "btn_Close"), BtnEventCloseCInfoPop);
        // Everything below needs a selected point. If it is null, only the close button is wired
        // and the labels keep their prefab text.
        PointInfo tPoint = DataMgr.Instance.CSPointInfo;
        if (tPoint != null)
        {
            // 请求玩家信息
            NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(tPoint.userID);

            //名称
            this.getElement<UILabel>(_cityInfoPop.transform, "lbl_Title").text = tPoint.grid_name;

            //等级
            this.getElement<UILabel>(_cityInfoPop.transform, "PlayerInfo/lbl_Level").text = string.Format("Lv.{0}", tPoint.Level);

            //玩家同盟         
            Transform tPInfo1 = getChild(_cityInfoPop.transform, "PlayerInfo/PlayerInfo");
            UILabel tUserAllName = this.getElement<UILabel>(tPInfo1, "lbl_AllName");
            // With an alliance, the label shows the tag in brackets and then the name, so tag ABC
            // and name Lions give "(ABC)Lions". Without an alliance the label is hidden and the
            // row moves to a different fixed offset.
            if (tPoint.league_id != 0)
            {
                tPInfo1.localPosition = new Vector3(35, 265, 0);
                tUserAllName.text = string.Format("({0}){1}", tPoint.league_tag, tPoint.League_name);
            }
            else
            {
                tPInfo1.localPosition = new Vector3(-58, 265, 0);
                tUserAllName.gameObject.SetActive(false);
            }
            this.getElement<UILabel>(tPInfo1, "lbl_UserName").text  = tPoint.userName;
            // The power value is inserted into a localized format string.
            this.getElement<UILabel>(tPInfo1, "lbl_Power").text     = string.Format(I18N.T("player_info_34"), tPoint.power);
            

            //城堡信息
            Transform tcInfo = getChild(_cityInfoPop.transform, "CityInfo");
            UISprite tSprHead = this.getElement<UISprite>(tcInfo, "spr_CityHead");
            // The point itself applies the castle appearance to the head sprite.
            tPoint.SetCastleFace(tSprHead);
            this.getElement<UILabel>(tcInfo, "lbl_Level").text              = string.Format("Lv.{0}", tPoint.Level);
            this.getElement<UILabel>(tcInfo, "lbl_CityName").text           = string.Format(I18N.T("player_info_1"), tPoint.kingid);
            this.getElement<UILabel>(tcInfo, "lbl_Pos").text                = string.Format(I18N.T("player_info_36"), tPoint.FormatKxyPos());
            this.getElement<UILabel>(tcInfo, "lbl_Gain").text               = tPoint.GetNodeName("player_info_37");
            
            //按钮
            Transform tBtn = getChild(_cityInfoPop.transform, "Btns");
            // The user ID is bound as a string and parsed back to an int in BtnEvent_PlayerInfo.
            SetButtonClickEvent<string>(this.getElement<UIButton>(tBtn, "btn_PlayerInfo"), BtnEvent_PlayerInfo, tPoint.userID.ToString());     //玩家信息
            SetButtonClickEvent<string>(this .getElement<UIButton>(tBtn, "btn_Email"), BtnEvent_SendEmail, tPoint.userName);     //发送邮件
            this.getElement<UILabel>(tBtn, "btn_PlayerInfo/Label").text = I18N.T("player_info_33");
            this.getElement<UILabel>(tBtn, "btn_Email/Label").text = I18N.T("player_info_39");
            this.getElement<UILabel>(tBtn, "btn_Email/Label").text = I18N.T("player_info_39");
            // Mail is disabled when the point belongs to the current user.
            if(tPoint.userID == DataMgr.Instance.UserData.UserId)
            {
                this.getElement<UIButton>(tBtn, "btn_Email").isEnabled = false;
            }

            UIButton tBtnSlave = this.getElement<UIButton>(tBtn, "btn_SeeSlave");
            this.getElement<UILabel>(tBtn, "btn_SeeSlave/Label").text = I18N.T("player_info_40");
            // The prisoner button is always wired. BtnSlave reads the castle from CSPointInfo when
            // clicked; it does not capture tPoint.
            SetButtonClickEvent(tBtnSlave, BtnSlave);
            UIButton tBtnHoly = this.getElement<UIButton>(tBtn, "btn_SeeHoly");
            this.getElement<UILabel>(tBtn, "btn_SeeHoly/Label").text = I18N.T("player_info_41");
            // A relic count of zero or less disables the button. Otherwise the button carries the
            // castle ID to BtnEvent_OpenRelic.
            if (tPoint.relic_total_num <= 0)
            {
                tBtnHoly.isEnabled = false;
            }
            else
            {
                SetButtonClickEvent(tBtnHoly, BtnEvent_OpenRelic , tPoint.CastleId);
            }
        }
    }
    //刷新玩家头像
    private void UpdatePlayerIcon(CoreEvent<UserGameData> e)
    {
        UserGameData userData = e.Data;
        Transform tHead = this.getElement<Transform>(_cityInfoPop.transform, "PlayerInfo/spr_PlayerHead");
        // The head sprite is rebuilt from the HeadId and VipLv in the event payload, which is used
        // as given without comparing it to tPoint.userID.
        tHead.SetPlayerHeadIconGroup("icon", userData.HeadId, userData.VipLv);
    }

    private void BtnSlave()
    {
        c2s_prison_hero_info_request req = new c2s_prison_hero_info_request();
        // The castle ID is narrowed to uint for the request. RespPrisonList compares the reply
        // against the same ID widened to ulong.
        req.castle_id = (uint)DataMgr.Instance.CSPointInfo.CastleId;
        byte[] msgName = Serialize.GetProtocolBuffer(req);
        // RespPrisonList is passed as the reply callback for this request.
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_prison_hero_info_request, msgName, RespPrisonList);
    }
    private void RespPrisonList(byte[] msg)
    {
        s2c_prison_hero_info_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_prison_hero_info_response>(msg);
        // A reply for a castle other than the currently selected point is ignored, so a reply that
        // arrives after the selection changes does nothing.
        if (resp.castle_id == (ulong)DataMgr.Instance.CSPointInfo.CastleId)
        {
            // A null or empty hero list shows a notification instead of opening the prison page.
            if ((resp.hero_list == null) || (resp.hero_list.Count == 0))
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prison_19"));
            }
            else
            {
                UIMgr.Instance.OpenWithList(EUIPage.UI_Prison_Pop, resp.hero_list);
            }
        }

    }
   
    private void BtnEventCloseCInfoPop()
    {
        Close();
    }
    private void BtnEvent_PlayerInfo(string playerId)
    {
        // This page closes before the player-info page opens. The string bound in SetCityInfoPop
        // is parsed here.
        Close();
        int confirmInt = int.Parse(playerId);
        UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo,confirmInt); 
    }
    /// <summary>
    /// 发送邮件
    /// </summary>
    /// <param name="plaryName"></param>
    private void BtnEvent_SendEmail(string plaryName)
    {
        // The mail form is pre-filled with the point's user ID and the name bound to the button.
        Email_User_info emialInfo = new Email_User_info(DataMgr.Instance.CSPointInfo.userID, plaryName, string.Empty, 2, string.Empty);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, emialInfo);
    }
    private void BtnEvent_OpenRelic(int cityid)
    {
        // The castle ID comes from the value bound when the button was wired in SetCityInfoPop.
        RelicsDataMgr.Instance.GetCityRelicsData(cityid); 
    }

    /* *************************************【生成城市界面】************************************** */
    private void InitCreatCityFields()
    {
        Transform tTransform     = _cityCreatPop.transform;
        // All paths are relative to the CreatCity container, so renaming a prefab node breaks the
        // matching lookup.
        _crpRaceFlag             = tTransform.FindChild("Info/RaceFlag").GetComponent<UISprite>();
        _crpCNameInput           = tTransform.FindChild("Info/NameInput").GetComponent<UIInput>();
        _crpRaceName             = tTransform.FindChild("Info/Explain/lbl_Race").GetComponent<UILabel>();
        _crpCityPos              = tTransform.FindChild("Info/Explain/lbl_Pos").GetComponent<UILabel>();
        _crpGainExp              = tTransform.FindChild("Info/Explain/lbl_Gain").GetComponent<UILabel>();    
        _crpBtnConfirm           = tTransform.FindChild("Info/btn_Confirm").GetComponent<UIButton>();   
        _crpBtnCancel            = tTransform.FindChild("Info/btn_Cancel").GetComponent<UIButton>();
        _crpCheckName            = tTransform.FindChild("Info/NameInput/spr_Comfirm").GetComponent<UISprite>();
        // The name-check icon starts hidden. It appears only after a submit or a check reply.
        _crpCheckName.gameObject.SetActive(false); 

        this.getElement<UILabel>(tTransform, "lbl_title").text                  = I18N.T("city_info_19");
        this.getElement<UILabel>(tTransform, "Info/CityName").text              = I18N.T("city_info_18");
        this.getElement<UILabel>(_crpBtnConfirm.transform, "Label").text        = I18N.T("research_16");
        this.getElement<UILabel>(_crpBtnCancel.transform, "Label").text         = I18N.T("research_17");  
    }
    private void SetCreatCityPopInfo()
    {
        //城市旗帜，种族名称
        _crpRaceFlag.spriteName = ConfigMgr.Instance.getValue((int)DataMgr.Instance.CSCreatCityRace, "flagIcon", "city_race");
        // The race key is built from the numeric race value, so race 3 looks up race_name_3. It is
        // shown after the localized label and a full-width colon.
        _crpRaceName.text = string.Format("{0}：{1}", I18N.T("btn_city_management_6"), I18N.T(string.Format("race_name_{0}", (int)DataMgr.Instance.CSCreatCityRace)));
        //种族位置，加成情况

        PointInfo tPoint = DataMgr.Instance.CSPointInfo;
        if (tPoint != null)
        {
            // The position text combines the point's kingdom ID and grid position.
            UiExtend.SetText(_crpCityPos, string.Format(I18N.T("player_info_36"), UIUsefulTool.FormatKXYPos(tPoint.kingid, tPoint.GridPos)));
            UiExtend.SetText(_crpGainExp, tPoint.GetNodeName("player_info_37"));
        }
        else
        {
            _crpCityPos.text = string.Empty;
            _crpGainExp.text = string.Empty;
        }

        //名称输入，按钮事件
        _crpCNameInput.onSubmit.Add(new EventDelegate(InsureCityName));
        SetButtonClickEvent(_crpBtnConfirm, BtnEventCreatCity);
        SetButtonClickEvent(_crpBtnCancel, BtnEventCreatCancel);
    }
    private void InsureCityName()
    {
        // An empty name, or one that UIUsefulTool.mismatching rejects, gets the cross icon at once
        // and sends no request.
        if(string.IsNullOrEmpty(_crpCNameInput.value) || UIUsefulTool.mismatching(_crpCNameInput.value))
        {
            _crpCheckName.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon", true);
            _crpCheckName.gameObject.SetActive(true);
            return;
        }
        // Only a non-empty name that passes the local check is sent for the repeat-name check.
        NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request(3, _crpCNameInput.value);
    }
    private void CheckCreatCityName(CoreEvent<bool> e)
    {
        _crpCheckName.gameObject.SetActive(true);
        // A false payload shows YesIcon and a true payload shows NoIcon. The icon is made visible
        // in both cases.
        if (e.Data == false)
            _crpCheckName.spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon", true);
        else
            _crpCheckName.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon", true);
    }
    private void BtnEventCreatCity()
    {
        // An empty name opens a dialog. A name that was never checked is not blocked, because only
        // the NoIcon sprite stops the request.
        if (_crpCNameInput.value == string.Empty)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_73"));
            return;
        }
        // Creation is blocked only while the check icon's sprite name equals the configured NoIcon
        // value.
        if(_crpCheckName.spriteName == ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon", true))
            return;
        //请求生成城市
        NetMgr.Instance.UINetCastleMsg.Send_Creat_City_Request(DataMgr.Instance.CSCreatCityRace, _crpCNameInput.value, KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
        
        // The request uses the camera drag position lx/ly as coordinates. The race-select page and
        // this page close straight away, without waiting for a server reply.
        UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
        Close();
    }
    private void BtnEventCreatCancel()
    {
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, true, true);
        Close();
    }
}
