/*
 * Shows a player profile panel built on NGUI. The panel fills from local data when the opened id
 * is the local user, and otherwise waits for the GET_CACHE_PLAYER_INFO event. The middle column
 * stacks optional regime, city and buff sections. Each section records its height while it is
 * hidden or shown, and later sections and the bottom block are placed by subtracting those
 * heights, so the setters must run in order. The bottom block is built from a filtered player-info
 * table, after which an attribute request goes out for the listed ids. Buff rows run their own
 * countdown timers, which ClearItems stops on refresh and on Dispose.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIPlayerInfo : UIBase
{
    /// <summary>
    /// Buff rows now on screen; each owns a countdown timer, so ClearItems disposes every row
    /// before the list is emptied.
    /// </summary>
    private readonly List<BuffItem> _items = new List<BuffItem>();

    private UILabel _lblMainTitle;
    private UIButton _btnClose;

    private Transform _topPart;
    private Transform _regimePart;
    private Transform _cityPart;
    private Transform _itemPart;
    private Transform _bottomPart;
    private Transform _infoItem;
    private Transform _tabItem;
    private UIInput _iptSign;
    private Transform _sign;
    private Transform _headHuan;

    /// <summary>
    /// True when the opened id equals the local user's id; set once in fillContent and read by most
    /// later methods to choose between the self and other-player branches.
    /// </summary>
    private bool _isSelfData;
    /// <summary>
    /// Player id passed as the open argument; used for the self check, the remote player request
    /// and the bottom-info creator.
    /// </summary>
    private int _useid;
    /// <summary>
    /// Player being shown: the local UserData on the self path, the event payload on the other
    /// path; null until one of those sets it, and several button handlers read it without a null
    /// check.
    /// </summary>
    private UserGameData _curSelUserData;

    /// <summary>
    /// Heights of the optional middle sections, left at zero while a section stays hidden; e.g.
    /// regime 143 plus cities 295 put the bottom block at 233 - 143 - 295 = -205 before any buff
    /// height.
    /// </summary>
    private float _regimePartHeight;
    private float _cityPartHeight;
    private float _itemPartHeight;

    //顶部内容---------------
    private UISprite _sprHead;
    private UILabel _lblName;
    private UILabel _lblKingdom;
    private UILabel _lblPower;
    private UILabel _lblKill;
    private UIButton _btnEditName;

    /// <summary>
    /// Holds the creator that SetBottomInfo builds for the bottom tabs.
    /// </summary>
    private PlayerInfoCreateBase _createtor;

    public UIPlayerInfo()
    {
    }

    public override void ClickReturnBack()
    {
        // Back only closes the panel when IsMax() returns true.
        if (!IsMax()) return;
        BtnEvent_Close();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the PlayerInfoUI prefab from the ui.ab bundle, with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "PlayerInfoUI");
    }

    protected override void fillContent()
    {
        // The open argument is the id of the player to show.
        _useid = GetArgData<int>();

        var titleNode = getChild("Top");

        // The VIP node under Top is always hidden on this panel.
        getChild(titleNode, "VIP").SetActive(false);
        _lblName = this.getElement<UILabel>("Top/lbl_Name");
        _lblKingdom = this.getElement<UILabel>("Top/lbl_King");
        _lblPower = this.getElement<UILabel>("Top/lbl_Power");
        _lblKill = this.getElement<UILabel>("Top/lbl_Kill");

        _btnEditName = this.getElement<UIButton>("Top/btn_ChangeName");
        SetButtonClickEvent(_btnEditName, EditPlayerName);
        // Starts hidden; only the self branch of SetPlayerInfo turns it on.
        _btnEditName.gameObject.SetActive(false);

        // Must run before the code below, which uses the section transforms it looks up.
        InitFields();

        _isSelfData = _useid == DataMgr.Instance.UserData.UserId;

        // The three optional sections start hidden; each setter shows its own section only when it
        // has content.
        _regimePart.SetActive(false);
        _cityPart.SetActive(false);
        _itemPart.SetActive(false);

        // Order matters: SetRegimePart sets _regimePartHeight before SetCityInfo shifts the city
        // section by it, and the buff reply later subtracts both heights.
        if (_isSelfData) //戴套头像   
        {
            SetRegimePart();
            UIEventListener.Get(_sprHead).onClick = ShowHeadIcoPop;
            // The local castle list; SetCityInfo shows the section only for two or more castles.
            SetCityInfo(DataMgr.Instance.CastlesInfo);
            SetPlayerInfo();

            // The reply arrives as ITEM_BUFF_INFO and is handled by OnSetItemBuffInfo.
            NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
        }
        else
        {
            // Other-player path: the head ring is hidden and nothing is filled yet;
            // OnSetPlayerInfo fills the panel when the requested data arrives.
            _headHuan.gameObject.SetActive(false);
            NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(_useid);
            Log.E($"_useid{_useid}");
        }
    }

    private void EditPlayerName()
    {
        UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName);
    }

    private void InitFields()
    {
        _lblMainTitle = this.getElement<UILabel>("Title/lbl_Title");
        _btnClose = this.getElement<UIButton>("Title/btn_Close");
        _topPart = getChild("Top");

        _iptSign = this.getElement<UIInput>(_topPart, "SignView/SignInput");
        _iptSign.defaultText = I18N.T("player_info_declaration");
        _sign = getChild(_topPart, "SignView/lbl_Sign");

        _sprHead = this.getElement<UISprite>(_topPart, "spr_Head");

        _regimePart = getChild("Mid/ScrollView/RegimeInfo");
        _cityPart = getChild("Mid/ScrollView/CityInfo");

        _itemPart = getChild("Mid/ScrollView/ItemInfo");
        // Keeps the design-time Y of the item section so OnSetItemBuffInfo places it from this
        // base rather than from an already shifted position.
        _orgItemY = _itemPart.localPosition.y;

        _bottomPart = getChild("Mid/ScrollView/BottomInfo");
        _infoItem = getChild("infoItem");
        _tabItem = getChild("tabItem");
        _headHuan = getChild("Top/Icon_huan");

        _lblMainTitle.text = I18N.T("player_info_33"); //君王详情

        SetButtonClickEvent(_btnClose, BtnEvent_Close);

        // Hides every action button; the self and other branches later switch on only the ones
        // they configure.
        var btns = _topPart.Find("Btns");
        for (int i = 0, imax = btns.childCount; i < imax; i++)
        {
            btns.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only a user-name change rebuilds the name label; other attribute changes go to the base
    /// class alone.
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);

        UserGameDataAtt att = context.Att;
        if (att != UserGameDataAtt.UserName)
        {
            return;
        }
        Role_Rename();
    }

    /// <summary>
    /// Each subscription here has a matching removal in removeEventListener with the same handler;
    /// adding one without the other leaves a handler attached after the panel closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventSysteam.PlayerHeadIcoMsg += UpPlayerHeadIco;
        EventMgr.Instance.AddEventListener<UserGameData>(UIEvent.GET_CACHE_PLAYER_INFO, OnSetPlayerInfo);
        EventSysteam.UpdateHeroEXP += UpdateHeroExpFunc;
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(UIEvent.PLAYER_CASTLES_INFO, OnGetPlayerCastleInfo);
        EventMgr.Instance.AddEventListener<int>(UIEvent.ITEM_BUFF_INFO, OnSetItemBuffInfo);
        EventMgr.Instance.AddEventListener<int>(EventEnum.VIP_REFRESH, OnRefreshVipInfo);

    }

    protected override void removeEventListener()
    {
        EventSysteam.PlayerHeadIcoMsg -= UpPlayerHeadIco;
        EventMgr.Instance.RemoveEventListener<UserGameData>(UIEvent.GET_CACHE_PLAYER_INFO, OnSetPlayerInfo);
        EventSysteam.UpdateHeroEXP -= UpdateHeroExpFunc;
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(UIEvent.PLAYER_CASTLES_INFO, OnGetPlayerCastleInfo);
        EventMgr.Instance.RemoveEventListener<int>(UIEvent.ITEM_BUFF_INFO, OnSetItemBuffInfo);
        EventMgr.Instance.RemoveEventListener<int>(EventEnum.VIP_REFRESH, OnRefreshVipInfo);
    }

    /// <summary>
    /// The hero id is not used; the button grid is shown and repositioned once after 0.1 seconds,
    /// the callback returning false as BuffItem's timer does when it finishes.
    /// </summary>
    private void UpdateHeroExpFunc(int heroId)
    {
        UIGrid btnGird = this.getElement<UIGrid>(_topPart.transform, "Btns");
        btnGird.gameObject.SetActive(true);
        TimerMgr.Instance.AddTimer(() =>
       {
           btnGird.Reposition();
           return false;
       }, 0.1f);
    }

    private void ShowHeadIcoPop()
    {
        UIMgr.Instance.Open(EUIPage.UI_Player_Head_Pop);
    }

    /// <summary>
    /// Refreshes the own avatar from the local head id, and the frame from the VIP-level config
    /// when a player_box child exists.
    /// </summary>
    private void UpPlayerHeadIco()
    {
        string iconHead = UnityEngine.FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
        _sprHead.spriteName = iconHead;
        var head_box = this.getElement<UISprite>(_sprHead.transform, "player_box");
        if (head_box)
        {
            head_box.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
    }

    private void BtnEvent_Close()
    {
        Close();
    }

    private void OnRefreshVipInfo(CoreEvent<int> e)
    {
        int vipType = e.Data;
        if (vipType != (int)VipEventType.VipLevel)
        {
            return;
        }
    }

    /// <summary>
    /// Fills the panel from a GET_CACHE_PLAYER_INFO payload: race icons on every call, labels and
    /// buttons only for another player, then the bottom block.
    /// </summary>
    private void OnSetPlayerInfo(CoreEvent<UserGameData> e)
    {
        _curSelUserData = e.Data;
        // The transform check uses Unity's bool conversion, so it also stops when the top node is
        // missing or destroyed.
        if (_curSelUserData == null || !_topPart)
            return;

        // Slot raceN takes list index N-1; e.g. RaceList [3, 5] sets race1 to Spr_ZhongZu_03 and
        // race2 to Spr_ZhongZu_05.
        for (int i = 0, imax = _curSelUserData.RaceList.Count; i < imax; i++)
        {
            this.getElement<UISprite>(_topPart, string.Format("raceList/race{0}", i + 1)).spriteName =
                string.Format("Spr_ZhongZu_0{0}", _curSelUserData.RaceList[i]);
            getChild(_topPart, string.Format("raceList/race{0}", i + 1)).gameObject.SetActive(true);
        }

        var btnGird = this.getElement<UIGrid>(_topPart.transform, "Btns");

        // On the self path only a log line runs here; the self labels and buttons come from
        // SetPlayerInfo.
        if (_isSelfData)
        {

            Log.E($"IsSelfData{_isSelfData}");
        }
        else
        {
            this.getElement<UISprite>(_topPart, "spr_Head").spriteName =
        UnityEngine.FGetTableValue.Get_Player_Avatar_Info(_curSelUserData.HeadId, "icon");

            UnityEngine.FGetTableValue.SetPlayerHeadIconGroup(this.getElement<Transform>(_topPart, "spr_Head"), "icon",
                _curSelUserData.HeadId, _curSelUserData.VipLv);

            this.getElement<UILabel>(_topPart, "Level/lbl_Num").text = _curSelUserData.Level.ToString();
            Role_Rename();
            UIUsefulTool.DisposeLabelClamp(_lblName);

            // The kingdom label carries the player's UID.
            _lblKingdom.text = $"UID:{ _curSelUserData.UID}";
            UIUsefulTool.DisposeLabelClamp(_lblKingdom);

            // N0 adds group separators of the current culture, e.g. 1234567 shows as 1,234,567 in
            // the player_info_2 template.
            _lblPower.text = string.Format(I18N.T("player_info_2"), string.Format("{0:N0}", _curSelUserData.Power));
            UIUsefulTool.DisposeLabelClamp(_lblPower);

            _lblKill.text = string.Format(I18N.T("player_info_3"), _curSelUserData.KillNum.ToString("N0"));
            UIUsefulTool.DisposeLabelClamp(_lblKill);

            // The signature is passed through the sensitive-word filter before it is displayed.
            _iptSign.value = UIUsefulTool.FilterSensitiveWord(_curSelUserData.Sign);
            _btnEditName.gameObject.SetActive(false);

            UIButton btn = this.getElement<UIButton>(_topPart, "Btns/btn_Alli");
            // Same alliance as the viewer: the button is disabled with its own caption; otherwise
            // it is enabled only when the target belongs to an alliance.
            if (_curSelUserData.LeagueId == DataMgr.Instance.LeagueData.SelfLeagueID)
            {
                SetButtonDisable(btn, I18N.T("player_info_20"));
            }
            else
            {
                SetButtonClickEvent(btn, BtnEvent_Alliance);
                if (_curSelUserData.LeagueId == 0)
                {
                    SetButtonDisable(btn, I18N.T("player_info_4"));
                }
                else
                {
                    SetButtonEnable(btn, I18N.T("player_info_4"));
                }
            }
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Gain");
            SetButtonClickEvent(btn, BtnEvent_SendEmail);
            SetButtonEnable(btn, I18N.T("player_info_21"));
            btn.gameObject.SetActive(true);

            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Hero");
            SetButtonClickEvent(btn, BtnEvent_HeroInfo);
            SetButtonDisable(btn, I18N.T("player_info_6"));
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Grave");
            SetButtonDisable(btn, I18N.T("player_info_7"));
            btn.gameObject.SetActive(true);

            // Starts as a friend request; switches to private chat when the target is already a
            // private friend or shares a nonzero alliance id with the viewer, so two players
            // without an alliance never match on 0.
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_ApplyFriend");
            SetButtonEnable(btn, I18N.T("player_info_43"));
            if (DataMgr.Instance.UserData.Temp_AllprivateFriendsData.ContainsKey(_curSelUserData.UserId) ||
            (_curSelUserData.LeagueId != 0 && _curSelUserData.LeagueId == DataMgr.Instance.UserData.LeagueId))
            {
                SetButtonEnable(btn, I18N.T("EnterPrivateChat"));
                SetButtonClickEvent(btn, DoEnterPrivateChatSystem);
            }
            else
            {
                SetButtonClickEvent(btn, BtnEvent_SendApplyForFriend);
            }

            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Mgr");
            SetButtonDisable(btn, I18N.T("player_info_22"));
            // 100 here against 140 in the self layout, which switches on four buttons instead of
            // these five.
            btnGird.cellWidth = 100;
        }
        // SetBottomInfo is called only from here, so the bottom block appears only after a
        // GET_CACHE_PLAYER_INFO event, on either path.
        SetBottomInfo();
    }

    /// <summary>
    /// Converts the shown player to chat data, closes the friend list and this panel, then opens
    /// the chat page with that data.
    /// </summary>
    private void DoEnterPrivateChatSystem()
    {
        privateFriendData data = new privateFriendData();
        data.Parse(_curSelUserData);
        UIMgr.Instance.Close(EUIPage.UI_PrivateFriendList);
        Close();
        UIMgr.Instance.OpenWithObj(EUIPage.UI_PrivateChatSystem, data);
    }

    /// <summary>
    /// Fills the panel for the local user; it sets the same labels as OnSetPlayerInfo and adds the
    /// self buttons and signature editing.
    /// </summary>
    private void SetPlayerInfo()
    {
        _curSelUserData = DataMgr.Instance.UserData;
        if (_curSelUserData == null || !_topPart)
            return;

        this.getElement<UISprite>(_topPart, "spr_Head").spriteName =
           UnityEngine.FGetTableValue.Get_Player_Avatar_Info(_curSelUserData.HeadId, "icon");

        var head_box = this.getElement<UISprite>(_topPart, "spr_Head/player_box");
        if (head_box)
        {
            head_box.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
        this.getElement<UILabel>(_topPart, "Level/lbl_Num").text = _curSelUserData.Level.ToString();
        Role_Rename();
        UIUsefulTool.DisposeLabelClamp(_lblName);

        _lblKingdom.text = $"UID:{ _curSelUserData.UID}";
        UIUsefulTool.DisposeLabelClamp(_lblKingdom);

        _lblPower.text = string.Format(I18N.T("player_info_2"), string.Format("{0:N0}", _curSelUserData.Power));
        UIUsefulTool.DisposeLabelClamp(_lblPower);

        _lblKill.text = string.Format(I18N.T("player_info_3"), _curSelUserData.KillNum.ToString("N0"));
        UIUsefulTool.DisposeLabelClamp(_lblKill);

        _iptSign.value = UIUsefulTool.FilterSensitiveWord(_curSelUserData.Sign);

        // Without a race list, player info is requested with id 0; its reply comes back through
        // OnSetPlayerInfo.
        if (_curSelUserData.RaceList == null)
        {
            Log.E("_curSelUserData.RaceList==null");
            NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(0);
        }
        else
        {
            for (int i = 0, imax = _curSelUserData.RaceList.Count; i < imax; i++)
            {
                this.getElement<UISprite>(_topPart, string.Format("raceList/race{0}", i + 1)).spriteName =
                    string.Format("Spr_ZhongZu_0{0}", _curSelUserData.RaceList[i]);
                getChild(_topPart, string.Format("raceList/race{0}", i + 1)).gameObject.SetActive(true);
            }
        }
        var btnGird = this.getElement<UIGrid>(_topPart.transform, "Btns");

        if (_isSelfData)
        {
            _btnEditName.gameObject.SetActive(true);

            UIButton btn = this.getElement<UIButton>(_topPart, "Btns/btn_Alli");
            SetButtonClickEvent(btn, BtnEvent_Alliance);
            if (_curSelUserData.LeagueId == 0)
            {
                SetButtonDisable(btn, I18N.T("player_info_4"));
            }
            else
            {
                SetButtonEnable(btn, I18N.T("player_info_4"));
            }
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Gain");
            SetButtonClickEvent(btn, BtnEvent_GainInfo);
            SetButtonEnable(btn, I18N.T("player_info_5"));
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Hero");
            SetButtonClickEvent(btn, BtnEvent_HeroInfo);
            SetButtonEnable(btn, I18N.T("player_info_6"));
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Grave");
            SetButtonDisable(btn, I18N.T("player_info_7"));
            btn.gameObject.SetActive(true);
            btn = this.getElement<UIButton>(_topPart, "Btns/btn_Mgr");
            btn.gameObject.SetActive(false);
            // Wider cells than the other-player layout, which shows one more button.
            btnGird.cellWidth = 140;

            // Pressing the field stops the label tween; submit reaches InputEvent_Confirm by
            // method name through EventDelegate, so renaming that method breaks the binding.
            SetButtonClickEvent(_iptSign.GetComponent<UIButton>(), InputEvent_Pressed);
            EventDelegate evtDele = new EventDelegate(this, "InputEvent_Confirm");
            _iptSign.onSubmit.Add(evtDele);
            _iptSign.gameObject.SetActive(true);

            // Empty signature: a prompt text and no tween; otherwise the tween runs.
            if (String.IsNullOrEmpty(_curSelUserData.Sign))
            {
                _iptSign.defaultText = I18N.T("city_interior_30");
                _sign.GetComponent<TweenPosition>().enabled = false;
            }
            else
            {
                _sign.GetComponent<TweenPosition>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Builds "Name#KingId", prefixed by "(Tag)" for alliance members; e.g. tag ABC, name Foo, king
    /// 12 gives (ABC)Foo#12. The self branch checks membership through LeagueData, the other branch
    /// through the shown player's LeagueId.
    /// </summary>
    private void Role_Rename()
    {
        if (_isSelfData)
        {
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID == 0)
            {
                _lblName.text = string.Format("{0}#{1}",
                DataMgr.Instance.UserData.UserName, DataMgr.Instance.UserData.KingId);
            }
            else
            {
                _lblName.text = string.Format("({0}){1}#{2}",
                DataMgr.Instance.UserData.LeagueTag, DataMgr.Instance.UserData.UserName, DataMgr.Instance.UserData.KingId);
            }
        }
        else
        {
            if (_curSelUserData.LeagueId == 0)
            {
                _lblName.text = string.Format("{0}#{1}",
                _curSelUserData.UserName, _curSelUserData.KingId);
            }
            else
            {
                _lblName.text = string.Format("({0}){1}#{2}",
                _curSelUserData.LeagueTag, _curSelUserData.UserName, _curSelUserData.KingId);
            }
        }
    }

    private void InputEvent_Pressed()
    {
        _sign.GetComponent<TweenPosition>().enabled = false;
    }

    /// <summary>
    /// Writes the filtered text back into the field, then sends it as a signature change with the
    /// own user id and current castle guid.
    /// </summary>
    private void InputEvent_Confirm()
    {
        _iptSign.value = UIUsefulTool.FilterSensitiveWord(_iptSign.value);
        NetMgr.Instance.UINetCastleMsg.Send_Change_Name_Request(Change_Name_Type.Change_Name_Player_Sign,
            DataMgr.Instance.UserData.UserId, DataMgr.CCastleGuid, _iptSign.value);
        _sign.GetComponent<TweenPosition>().enabled = true;
    }

    /// <summary>
    /// Acts only for a target in an alliance; it closes any open alliance page and this panel, then
    /// reopens the alliance page with the target's id.
    /// </summary>
    private void BtnEvent_Alliance()
    {
        if (_curSelUserData != null && _curSelUserData.LeagueId != 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            Close();
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, _curSelUserData.LeagueId);
        }
    }

    private void BtnEvent_GainInfo()
    {
        UIMgr.Instance.Open(EUIPage.UI_CityAddition);
    }

    /// <summary>
    /// Self only: opens the hero list, sets the flag on HeroMgr and hides this page instead of
    /// closing it.
    /// </summary>
    private void BtnEvent_HeroInfo()
    {
        if (_isSelfData)
        {
            UIMgr.Instance.Open(EUIPage.UI_HeroList);
            HeroMgr.Instance.IsPlayerInfoIn = true;
            UIMgr.Instance.Hide(EUIPage.UI_PlayerInfo);
        }
    }

    /// <summary>
    /// Other player only: the alliance page and this panel close before the friend request is sent.
    /// </summary>
    private void BtnEvent_SendApplyForFriend()
    {
        if (_curSelUserData != null)
        {
            if (!_isSelfData)
            {
                UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
                Close();
                /// AddFriend
                Log.E($"发送请求添加好友Id{_curSelUserData.UserId}");
                NetMgr.Instance.UINetCastleMsg.C2S_Add_Friend_Request(0, _curSelUserData.UserId);
            }
        }

    }

    /// <summary>
    /// Opens an email draft addressed to the shown player; it reads _curSelUserData directly, which
    /// the other-player fill sets before wiring this button.
    /// </summary>
    private void BtnEvent_SendEmail()
    {
        Email_User_info userInfo = new Email_User_info(_curSelUserData.UserId, _curSelUserData.UserName, string.Empty, 2);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, userInfo);
    }
    /// <summary>
    /// Shows the regime section only on the own view when the school building is not locked, and
    /// records its height of 143; it always ends by repositioning the bottom block.
    /// </summary>
    private void SetRegimePart()
    {
        if (_isSelfData && !DataMgr.CurCastleInfo.BuildData.HasBuildLocked(BuildingType.btype_school))
        {
            _regimePartHeight = 143f;
            var title = this.getElement<UILabel>(_regimePart, "Title_Regime/Label");
            if (title)
            {
                title.text = I18N.T("player_info_8");  //add for locale
            }
            UIButton btnIn = getChild(_regimePart, "btn_RegIn").GetComponent<UIButton>();
            UIButton btnWar = getChild(_regimePart, "btn_RegWar").GetComponent<UIButton>();
            SetButtonClickEvent(btnIn, BtnClickRegimeInside);
            SetButtonClickEvent(btnWar, BtnClickRegimeWar);

            // Both buttons start with the same default policy text until an active entry is found.
            string curReginIn = I18N.T("player_guide_10");
            string curReginWar = I18N.T("player_guide_10");
            string limitTypeReign = I18N.T("player_info_9");
            string limitTypeWar = I18N.T("player_info_10");
            if (SystemDataMgr.Instance.systemData != null)
            {
                if (SystemDataMgr.Instance.systemData.interiorDatas != null)
                {
                    // Takes the entry with system_active equal to 1; an id above 0 replaces the
                    // default with the localized policy name.
                    SystemData systemDataIn = SystemDataMgr.Instance.systemData.interiorDatas.Find(x => x.system_active == 1);
                    if (systemDataIn.system_id > 0)
                    { //add for locale
                        curReginIn = I18N.T(ConfigMgr.Instance.getValue(systemDataIn.system_id, "key_1", "policies"));
                    }
                }
                if (SystemDataMgr.Instance.systemData.militaryDatas != null)
                {
                    SystemData systemDataWar = SystemDataMgr.Instance.systemData.militaryDatas.Find(x => x.system_active == 1);
                    if (systemDataWar.system_id > 0)
                    { //add for locale
                        curReginWar = I18N.T(ConfigMgr.Instance.getValue(systemDataWar.system_id, "key_1", "policies"));
                    }
                }
            }
            //add for locale
            SetButtonEnable(btnIn, String.Format(limitTypeReign, curReginIn));
            SetButtonEnable(btnWar, String.Format(limitTypeWar, curReginWar));

            _regimePart.SetActive(true);
        }
        RefreshBottomPartPos();
    }

    /// <summary>
    /// Both regime buttons send the same system info request.
    /// </summary>
    private void BtnClickRegimeInside()
    {
        SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
    }

    private void BtnClickRegimeWar()
    {
        SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
    }

    /// <summary>
    /// Fills slots CityView_1..N, one per castle; with fewer than two castles the section stays
    /// hidden with zero height and only the bottom block is repositioned.
    /// </summary>
    private void SetCityInfo(List<UserCastleInfo> citys)
    {
        Log.I("player", "begin SetCityInfo");
        int cnt = citys.Count;
        if (cnt < 2)
        {
            RefreshBottomPartPos();
            Log.I("player", "end SetCityInfo");
            return;
        }
        _cityPartHeight = 295f;


        for (int i = 0, len = citys.Count; i < len; i++)
        {
            Transform c = getChild(_cityPart, string.Format("CityView_{0}", i + 1));
            this.getElement<UILabel>(c, "Name/Label").text = citys[i].Name;
            this.getElement<UILabel>(c, "Level/Label").text = citys[i].Level.ToString();
            UILabel label = this.getElement<UILabel>(c, "lbl_Pos");
            UISprite spr = this.getElement<UISprite>(c, "spr_City");
            citys[i].SetCastleFace(spr);
            switch (citys[i].State)
            {

                // Position text and city switching appear only on the own view; the colour uses
                // NGUI's [rrggbb]...[-] markup, and ChangeCity is bound by name with the castle as
                // its parameter.
                case CastleState.Normal:
                    label.text = string.Empty;
                    if (_isSelfData)
                    {
                        label.text = string.Format("[{0}]{1}[-]", "4485ff", UIUsefulTool.FormatKXYPos(citys[i].KingID, citys[i].Pos));
                        EventDelegate evtDele = new EventDelegate(this, "ChangeCity");
                        evtDele.parameters[0] = new EventDelegate.Parameter(citys[i]);
                        this.getElement<UIButton>(c, "spr_City").onClick.Add(evtDele);
                    }
                    break;
                // Dead castle: the city button is disabled; on the own view the cityDead button
                // posts a notice, checking the captured castle's state at click time.
                case CastleState.Dead:
                    UiExtend.SetText(label, new UiLabelText(I18N.T("player_info_23"), Color.red)); //已死亡
                    this.getElement<UIButton>(c, "spr_City").isEnabled = false;
                    if (_isSelfData)
                    {
                        UserCastleInfo city = citys[i];
                        this.getElement<UIButton>(c, "cityDead").onClick.Add(new EventDelegate(() =>
                        {
                            if (city.State == CastleState.Dead)
                                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), city.Name));
                        }));
                    }
                    break;
                // Moved castle: red label and disabled button.
                case CastleState.Move:
                    UiExtend.SetText(label, new UiLabelText(I18N.T("player_info_24"), Color.red)); //已迁走
                    this.getElement<UIButton>(c, "spr_City").isEnabled = false;
                    break;
            }
            c.gameObject.SetActive(true);
        }
        // Moves the section down by the regime height from its current Y.
        _cityPart.localPosition = new Vector3(0, _cityPart.localPosition.y - _regimePartHeight, 0);
        var citytitle = this.getElement<UILabel>(_cityPart, "Title_City/Label");
        if (citytitle)
        {
            citytitle.text = I18N.T("player_info_11");
        }
        _cityPart.gameObject.SetActive(true);
        // With exactly two castles, the third slot shows a red locked text and hides its name and
        // level.
        if (citys.Count == 2)
        {
            this.getElement<UIButton>(_cityPart, "CityView_3/spr_City").isEnabled = false;
            this.getElement<UILabel>(_cityPart, "CityView_3/lbl_Pos").text = string.Format("[{0}]{1}[-]", "FF2200", I18N.T("player_info_25"));
            _cityPart.FindChild("CityView_3/Name").gameObject.SetActive(false);
            _cityPart.FindChild("CityView_3/Level").gameObject.SetActive(false);
        }
        RefreshBottomPartPos();
        Log.I("player", "end SetCityInfo");
    }

    private void OnGetPlayerCastleInfo(CoreEvent<List<UserCastleInfo>> e)
    {
        SetCityInfo(e.Data);
    }

    /// <summary>
    /// Clicking the current castle does nothing; any other castle sends a switch request.
    /// </summary>
    private void ChangeCity(UserCastleInfo city)
    {
        if (city.GUID == DataMgr.CCastleGuid)
        {
            return;
        }
        NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(city.GUID, true, false);
    }

    /// <summary>
    /// Stops each row's timer through Dispose, then empties the list.
    /// </summary>
    private void ClearItems()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].Dispose();
        }
        _items.Clear();
    }

    /// <summary>
    /// Buff timers are stopped before the base class disposes the panel.
    /// </summary>
    public override void Dispose()
    {
        ClearItems();
        base.Dispose();
    }

    /// <summary>
    /// Rebuilds the buff list from the current castle's buff data and ignores the event value. Old
    /// rows and grid children are removed first so the child count below counts only new rows.
    /// </summary>
    private void OnSetItemBuffInfo(CoreEvent<int> e)
    {
        ClearItems();
        UIGrid grid = this.getElement<UIGrid>(_itemPart, "Grid");
        grid.transform.RemoveAllChildImmediate();

        var buffInfos = DataMgr.CurCastleInfo.Buffinfos;
        if (buffInfos.Count > 0)
        {
            foreach (Buffinfo buff in buffInfos.Values)
            {
                // A row that fails to instantiate is logged and skipped.
                var trans = _infoItem.InstantiateObj();
                if (trans == null)
                {
                    Log.ETag("ui", "_infoItem ins fail");
                    continue;
                }
                UIUsefulTool.SetGridChild(trans, grid.transform, true);
                var info = new BuffItem(trans);
                info.Init(buff);
                _items.Add(info);
            }
            grid.Reposition();
            // 40 per row plus 60; e.g. 3 rows give a background 180 high.
            int h = grid.transform.childCount * 40 + 60;
            this.getElement<UIWidget>(_itemPart, "Bg").height = h;
            this.getElement<UILabel>(_itemPart, "Title_Item/Label").text = I18N.T("player_info_12");
            // Placed from the stored original Y, below the regime and city sections.
            _itemPart.localPosition = new Vector3(0, _orgItemY - _regimePartHeight - _cityPartHeight, 0);
            _itemPart.gameObject.SetActive(true);
            // Height taken from the buff count and used by RefreshBottomPartPos.
            _itemPartHeight = buffInfos.Count * 40f + 60f;
        }
        RefreshBottomPartPos();
    }

    /// <summary>
    /// Bottom Y is 233 minus the three section heights; e.g. regime 143, no cities and buffs 180
    /// give -90.
    /// </summary>
    private void RefreshBottomPartPos()
    {
        _bottomPart.localPosition = new Vector3(0, 233f - _regimePartHeight - _cityPartHeight - _itemPartHeight, 0);
    }

    /// <summary>
    /// Only "1", "2" and "3" can return true; any other value, null included, returns false.
    /// </summary>
    private bool CanSee(string target)
    {
        //// 1.全部玩家 “target”：“1”, 
        //// 2.同盟 “target”：“2”, 
        //// 3.本人 “target”：“3”
        bool canSee;
        if (target == "1")
        {
            return true;
        }
        else if (target == "2")
        {
            if (DataMgr.Instance.UserData.UserId == _curSelUserData.UserId)
            {
                // 自己
                canSee = true;
            }
            else if (_curSelUserData.LeagueId > 0 && DataMgr.Instance.UserData.LeagueId == _curSelUserData.LeagueId)
            {
                // 盟友
                canSee = true;
            }
            else
            {
                //非友好盟玩家, 可见性视为 false
                canSee = false;
            }
        }
        else if (target == "3")
        {
            // 3.本人 “target”：“3”
            if (DataMgr.Instance.UserData.UserId == _curSelUserData.UserId)
            {
                // 自己
                canSee = true;
            }
            else
            {
                canSee = false;
            }
        }
        else
        {
            canSee = false;
        }

        return canSee;
    }

    /// <summary>
    /// Row filter for GetPlayerInfo: rows of type "4", rows whose position is not "1" and rows
    /// CanSee rejects are hidden. Each row must have type, position and name keys, and target for
    /// rows that reach the visibility check, or the indexer throws.
    /// </summary>
    private bool PlayerInfoFilter(Dictionary<string, string> plLine)
    {
        bool bShow = false;
        if (plLine["type"] == "4") //4.用户属性分类
        {
            Log.I("build", "{0} the type is 4 not show", plLine["name"]);
        }
        else if (plLine["position"] != "1")//1.玩家个人信息弹出板块展示
        {
            Log.I("build", "{0} the position isnot 1 not show", plLine["name"]);
        }
        else
        {
            string target = plLine["target"];
            if (CanSee(target) == false)
            {
                //可见性限制
                Log.I("build", "{0} the position cannot see for the user target {1} userid {2} leagueid {3} selfLeagueId {4} selfUserid {5}"
                    , plLine["name"], target, _curSelUserData.UserId, _curSelUserData.LeagueId, DataMgr.Instance.UserData.LeagueId, DataMgr.Instance.UserData.UserId);
            }
            else
            {
                bShow = true;
            }
        }
        return bShow;
    }

    /// <summary>
    /// Positions and shows the bottom block, has the creator build one tab per group through
    /// SetTabObj, then requests attribute values for every listed __id.
    /// </summary>
    private void SetBottomInfo()
    {
        Log.I("player", "begin SetBottomInfo");
        RefreshBottomPartPos();
        _bottomPart.gameObject.SetActive(true);
        int botY = 0;
        List<int> idList = new List<int>();
        Dictionary<int, List<Dictionary<string, string>>> playerInfo = DataMgr.Instance.UserData.GetPlayerInfo(PlayerInfoFilter);
        _createtor = new PlayerInfoCreate(playerInfo, _useid);
        // botY starts at 0 and is passed by ref so that each tab is placed below the one before
        // it.
        _createtor.Create(_tabItem, _infoItem, SetTabObj, ref botY);
        foreach (int emix_id in playerInfo.Keys)
        {
            List<Dictionary<string, string>> childValueInfr = playerInfo[emix_id];
            for (int i = 0, imax = childValueInfr.Count; i < imax; i++)
            {
                Dictionary<string, string> item = childValueInfr[i];
                // Each row's __id must parse as an integer, or int.Parse throws.
                idList.Add(int.Parse(item["__id"]));  //服务器设定的ID
            }
        }

        // No visible rows means no attribute request is sent.
        if (idList.Count > 0)
        {
            NetMgr.Instance.SendAttrRequest(0, _curSelUserData.UserId, 0, idList.ToArray());
        }
        Log.I("player", "end SetBottomInfo");
    }

    /// <summary>
    /// Sizes a tab to 40 per row plus 65, places it at botY under the bottom block and returns botY
    /// lowered by that height; e.g. tabs of 3 and 2 rows sit at 0 and -185, and the final value is
    /// -330.
    /// </summary>
    private int SetTabObj(Transform tab,int botY)
    {

        UIGrid _grid = this.getElement<UIGrid>(tab.transform, "Grid");
        int _width = _grid.transform.childCount * 40 + 65;
        this.getElement<UIWidget>(tab.transform, "Bg").height = _width;
        _grid.Reposition();
       UIUsefulTool.SetGridChild(tab, _bottomPart, 1, new Vector3(0, botY, 0), true);
        botY -= _width;
        return botY;
    }

    /// <summary>
    /// One buff row: binds the name and time labels and runs a countdown timer over the buff's
    /// left_time.
    /// </summary>
    private class BuffItem
    {
        private readonly UILabel _lblName;
        private readonly UILabel _lblTime;

        /// <summary>
        /// Zero means no timer is registered.
        /// </summary>
        private int _timerId;

        public BuffItem(Transform trans)
        {
            GameObjectFinder finder = new GameObjectFinder(trans);
            _lblName = finder.GetElement<UILabel>("lbl_Name");
            _lblTime = finder.GetElement<UILabel>("lbl_Num");
        }

        private void ClearTimer()
        {
            if (_timerId > 0)
            {
                TimerMgr.Instance.RemoveTimer(_timerId);
                _timerId = 0;
            }
        }

        private void SetName(string txt)
        {
            if (_lblName) _lblName.text = txt;
            else Log.ETag("ui", "_lblName is null");
        }

        private void SetTime(string txt)
        {
            if (_lblTime) _lblTime.text = txt;
            else Log.ETag("ui", "_lblTime is null");
        }

        /// <summary>
        /// Clears any earlier timer so calling Init again does not stack timers. Each tick shows
        /// left_time, then lowers it by one, and returns false once it is below zero; e.g. a
        /// left_time of 2 shows 2, 1 and 0, then stops.
        /// </summary>
        public void Init(Buffinfo buff)
        {
            ClearTimer();

            // The name comes from the buff effect table's key_name, localized and followed by a
            // full-width colon.
            SetName(string.Format("{0}：", I18N.T(FGetTableValue.Get_Buff_Effect_Str(buff.buff_id, "key_name"))));
            _timerId = TimerMgr.Instance.AddTimer(() =>
            {
                if (buff.left_time < 0)
                {
                    return false;
                }
                SetTime(UIUsefulTool.FormatTimeStr(buff.left_time));
                buff.left_time--;
                return true;
            }, 0, 1);
        }

        public void Dispose()
        {
            ClearTimer();
        }
    }

    /// <summary>
    /// Design-time Y of the item section, stored in InitFields.
    /// </summary>
    private float _orgItemY;
}
