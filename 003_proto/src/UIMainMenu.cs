/*
 * Drives the main game HUD: the top bar (resources, power, VIP, gold, head icons, buffs, alarms,
 * world boss), the five bottom navigation buttons, the chat preview, task and chapter hints, the
 * activity fold-outs and the cloud loading mask. Awake sets the static Instance and the cloud-mask
 * listeners, Open loads the MainMenuUI asset, fillContent binds children through InitFields and
 * builds the fold-outs, and afterFillContent marks the page opened and schedules Enter_Show_Fun.
 * Most later updates arrive as EventMgr events or EventSysteam delegates, added in
 * addEventListener and removed in removeEventListener, while Update polls the population bar, task
 * layout and world boss countdown every frame. The bottom buttons share _curShowBtn, one pressed
 * flag each and _btnRecord, and BtnMoveDown raises or lowers them. Startup popups are ordered
 * through UiShower by the _hasRecvoffLine, _hasRecvBulltinData and _hasRecvClientAction flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using proto;
using proto.new_message;
using UnityEngine;
using Color = UnityEngine.Color;
using FGetTableValue = UnityEngine.FGetTableValue;
using Object = UnityEngine.Object;
using Screen = UnityEngine.Screen;
using Time = UnityEngine.Time;

public class UIMainMenu : UIBase
{
    public const float NotifyViewTime = 2f;
    /// <summary>
    /// Distance in local units that BtnMoveDown shifts a bottom button up when pressed and back
    /// down when released.
    /// </summary>
    private const int BottomBtnMove = 5;

    /// <summary>
    /// Values kept in _curShowBtn to say which bottom panel is open; ResetBottomBtns switches on
    /// them to close that panel, and 0 means none is open.
    /// </summary>
    private const int BttomBtnNull = 0;
    private const int BttomBtnAlliance = 1;
    private const int BttomBtnMenu = 2;
    private const int BttomBtnMail = 3;
    private const int BttomBtnBag = 4;

    /// <summary>
    /// Codes carried by the PressBottomBtn and MoveDownBottomBtn events. They are numbered apart
    /// from the Bttom values: here map is 1 and alliance 2, while there alliance is 1 and map has
    /// no value.
    /// </summary>
    private const int TTMap = 1;
    private const int TTLM = 2;
    private const int TTMore = 3;
    private const int TTMail = 4;
    private const int TTBag = 5;

    /// <summary>
    /// EnableBuffVewNum(int) hides the hero button for any value below this and shows it clickable
    /// for this value or above.
    /// </summary>
    private const int NewBiHeroState = 1;

    /// <summary>
    /// Popup queue used for startup windows (report, bulletins, share pop); created in fillContent,
    /// ticked in Update and disabled while the cloud mask is up.
    /// </summary>
    private UiShower _shower;

    /// <summary>
    /// Last VIP time seen by OnVipTimeChanged: -1 before the first call, 0 once VIP has run out,
    /// otherwise the stored positive time.
    /// </summary>
    long _time = -1;
    private GameObject _top;

    private GameObject _bottom;
    private UIPanel _bottomPanel;
    /// <summary>
    /// Top items that only belong to the city view; ToMapUiHideItem shows them in the city scene
    /// and hides them in every other scene.
    /// </summary>
    private GameObject _hidePartail;

    private UISprite _uiTopBg;

    //警告按钮父物体
    private UISprite _mAlarmSpr;
    /// <summary>
    /// First alarm button, set up by OnSetAlert and OnSetAlert2; the second one shows the league
    /// war count from UserLeagueDataChanged.
    /// </summary>
    private Transform _mAlarmGo;
    private Transform _mAlarmGo2;
    /// <summary>
    /// World boss button and label, kept hidden until Update sees a boss state of 1 or 2 while in
    /// the kingdom scene.
    /// </summary>
    private Transform _mBtnWorldBoss;
    private UILabel _lblWorldBoss;
    private Transform _buffGrid;

    private GameObject _mAlarmBg;
    //联盟按钮
    private UIButton _btnLeagueHelp;
    /// <summary>
    /// The two online-box buttons swap: _btnOnLine shows the countdown from OnlineTick, BtnOnLine2
    /// shows once OnLineOver finds zero time left.
    /// </summary>
    private UIButton _btnOnLine;
    internal UIButton BtnOnLine2;
    private UIButton _btnActivities;
    private UIButton _btnBenefits;
    private UIButton _btnFbs;
    /// <summary>
    /// Join-alliance hint; ShowBtnAddAlliance shows it only while the user has not joined an
    /// alliance.
    /// </summary>
    private Transform _btnAddAlliance;
    private UILabel _lblAddAlliance;
    private UILabel _onLineTime;
    private UILabel _onLineTime2;
    private UIButton _btnToMapUi;
    private UIButton _btnAlliance;
    private UIButton _btnMail;
    private UIButton _btnMore;
    /// <summary>
    /// Bottom button that marks the current scene (map button in the kingdom, alliance button in
    /// the alliance scene), or null in the city; the panel buttons raise it again when they close.
    /// </summary>
    private UIButton _btnRecord;
    /// <summary>
    /// Wired to Btn_ShopPanel in InitFields and carries the bag red dot, so pressing it opens the
    /// item page.
    /// </summary>
    internal UIButton BtnMission;
    private UILabel _btnMapLable;
    private UILabel _btnAllianceLable;
    private UILabel _btnMoreLable;
    private UILabel _btnMailLable;
    private UILabel _btnMissionLable;
    /// <summary>
    /// Each red dot counter is built in InitFields only when its child object is found, so every
    /// use checks it for null.
    /// </summary>
    private RedPotCount _redPotMore;
    private RedPotCount _redPotTask;
    private RedPotCount _redPotMail;
    private RedPotCount _redPotAlliance;
    private RedPotCount _redPotBag;
    /// <summary>
    /// State child of the alliance button, holding its red dots and war effect; hidden while the
    /// alliance button is pressed.
    /// </summary>
    private Transform _mAllianceBtnState;
    private Transform _redPot;
    private Transform _fxUiAlliance;
    private GameObject _headBaseUser;
    private GameObject _headBaseCity;
    private UISprite _racePic;
    private UILabel _resWood;
    private UILabel _resStone;
    private UILabel _resIron;
    private UILabel _resFood;
    private UILabel _resSliver;
    private Transform _buffView;
    private UILabel _lblCityBuffNum;
    private UILabel _lblMagicBuffNum;
    private Transform _mTaskGo;
    private Transform _mLevelUpBtnGo;
    private UISprite _sprLevelUp;
    private UISprite _sprBox;
    private UILabel _lblLevelUp;
    private UISprite _headLevelUp;
    private Transform _mTaskContGo;
    private UIButton _mTaskBtn;
    private UILabel _mTaskCont;
    /// <summary>
    /// Two guide hands, one on the task panel and one on the chapter section button;
    /// Show_Task_Guide shows at most one at a time.
    /// </summary>
    private GameObject _mTaskGuideHand;
    private GameObject _mSectionGuideHand;
    /// <summary>
    /// True while one of the two guide hands is on screen; Show_Task_Guide will not pick a new hand
    /// until this is cleared.
    /// </summary>
    private bool _guideHandShow;
    /// <summary>
    /// True when the task panel shows a finished task, so a click claims its reward instead of
    /// starting the task guide.
    /// </summary>
    private bool _mRewardType;
    private GameObject _mTaskIcon1;
    private GameObject _mTaskIcon2;
    private ChatLabel _chartCont01;
    private ChatLabel _chartCont02;
    private ChatLabel _chartCont03;
    private ChatLabel _chartCont04;
    private UILabel _onlineNum;
    private UILabel _UreadNum;
    private Transform _face;

    /// <summary>
    /// Id of the one-second repeating timer set in RefreshAccountView; it is cleared before each
    /// reset and in OnDestroy so only one runs.
    /// </summary>
    private int _timeidHp = -1;
    /// <summary>
    /// Picks which guide hand Show_Task_Guide offers next; it flips each time a hand is chosen.
    /// </summary>
    private bool _showTask = true;
    // Set when the task list was asked for want of a task; an answer with none asks no more.
    private bool _mTaskAsked;
    /// <summary>
    /// Page list handed to the base class through the Pages property, whose setter ignores any
    /// assignment.
    /// </summary>
    private readonly EUIPage[] _pages = new EUIPage[]
        {
            EUIPage.UI_Notify, EUIPage.UI_NotifyEx, EUIPage.UI_System_Margin, EUIPage.UI_System_OnLine,
            EUIPage.UI_JoinAlliance_pop, EUIPage.UI_TouchPanel
        };

    public UIMainMenu()
    {
    }

    /// <summary>
    /// Left empty so the back action does nothing on the main menu.
    /// </summary>
    public override void ClickReturnBack()
    {
    }

    /// <summary>
    /// These listeners are added here rather than in addEventListener; the two mask listeners are
    /// removed in removeEventListener, and the city-load listener is removed by
    /// Check_RebuildBarPanel after its first run.
    /// </summary>
    protected void Awake()
    {
        // Static handle used by other code to reach the menu; OnDestroy sets it back to null.
        Instance = this;

        // Finds the Mask object under the UI root and also sends the friend list and league help
        // requests.
        InitCloudMask();
        EventMgr.Instance.AddEventListener<bool>(EventConstant.OpenCloudMaskEvt, OpenCloudMask);
        EventMgr.Instance.AddEventListener<bool>(EventType.CloseMask, CorEvent_CloseMask);
        EventMgr.Instance.AddEventListener<int>(EventType.CityLoadDone, OnCityLoadDone);
    }

    /// <summary>
    /// Tears down what this page owns outside the event lists: the bottom-left helper's own
    /// listeners, the repeating hero point timer and the static Instance.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_btnsBottomLeft != null)
        {
            _btnsBottomLeft.Dispose();
        }

        TimerUtil.ClearTimer(_timeidHp);
        // Pauses DOTween tweens whose target is this component.
        DOTween.Pause(this);
        Instance = null;
    }

    /// <summary>
    /// Asks for the MainMenuUI asset in ui.ab; onLoadRes receives the result.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] {"MainMenuUI"});

    }

    /// <summary>
    /// The parameter means hide. With no population time bar for the current castle the button is
    /// always hidden. It is only switched when its state differs from the wanted one: hide false,
    /// bar present and button inactive (activeSelf false equals hide false) turns it on.
    /// </summary>
    private void ShowLevelUpBtn(bool hide)
    {
        bool at = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population) != null;
        if (!at)
        {
            hide = true;
        }
        if (_mLevelUpBtnGo && _mLevelUpBtnGo.gameObject.activeSelf == hide)
        {
            _mLevelUpBtnGo.SetActive(!hide);
        }
    }

    /// <summary>
    /// Every listener added here must have its matching removal in removeEventListener, or the
    /// handler keeps this page alive after it closes.
    /// </summary>
    protected override void addEventListener()
    {
        base.addEventListener();

        EventMgr.Instance.AddEventListener<GameActSubType>(EventType.OnUpdateGameActStatus, OnUpdateGameActStatus);
        EventMgr.Instance.AddEventListener<string>(EventType.OnCloseWeb, OnCloseWeb);
        EventMgr.Instance.AddEventListener<List<GameActType>>(EventType.OnActivityListChanged, OnActivityListChanged);
        EventMgr.Instance.AddEventListener<int>(EventType.UserLevelChanged, OnUserLevelChanged);
        EventMgr.Instance.AddEventListener<int>(EventConstant.Notify_OtherMarchInfoAdd, OnOtherMarchInfoAdd);

        EventMgr.Instance.AddEventListener<proto.new_message.LeagueFailedHelp>(EventConstant.LeagueFailedHelpResponse, LeagueFailedHelpResponse);
        // The online box info event drives the level-up button through
        // OnAfterOverViewToggleComplete.
        EventMgr.Instance.AddEventListener<bool>(EventConstant.Server_Response_OnLine_Box_Info_Changed, OnAfterOverViewToggleComplete);
        EventMgr.Instance.AddEventListener<bool>(EventType.Refresh_RedPot, OnRefresh_RedPot);
        EventMgr.Instance.AddEventListener<int>(EventType.Refresh_MainMenu, OnRefresh_MainMenu);

        EventMgr.Instance.AddEventListener<CastleFace>(EventConstant.OnCurrentCastleFaceIdChanged,
            OnCurrentCastleFaceIdChanged);

        EventMgr.Instance.AddEventListener<int>(EventConstant.Event_TimeBarMgr_UpdateMagic_View, OnUpdateMagicView);

        // Finished time bars are handled in the TimeBarFinished coroutine, one frame later.
        EventMgr.Instance.AddEventListener<BaseBar>(EventType.TimeBarFinish, OnTimeBarFinished);

        // SetAlert chooses the alarm sprite and border; SetAlert2 only turns the same first alarm
        // button on or off.
        EventMgr.Instance.AddEventListener<int>(EventType.SetAlert, OnSetAlert);
        EventMgr.Instance.AddEventListener<int>(EventType.SetAlert2, OnSetAlert2);

        EventMgr.Instance.AddEventListener<int>(EventConstant.UpdateAlArmNum, UpdateAlarmNum);

        // Map link event jumps to a kingdom position through ChangeScence.
        EventMgr.Instance.AddEventListener<Vctor3>(EventType.ChangeMap_Link, OnChangeMap_Link);

        // Lets other pages ask for one bottom button's red dot to be recounted.
        EventMgr.Instance.AddEventListener<EButton>(EventConstant.Set_Main_Btn_Num_State_Event, Set_Main_Btn_Num_State);

        EventMgr.Instance.AddEventListener<int>(EventConstant.UpAllianceCount, OnUpdateAllianceCount);
        EventMgr.Instance.AddEventListener<int>(EventConstant.RefreshProBarForLeague, OnRefreProBarForLeague);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.Close_Email_Info_UI, OnReflash_MailPanel);

        // Buff counts arrive as a type/value pair; see SetBuffViewNum for the types.
        EventMgr.Instance.AddEventListener<KeyValuePair<int, int>>(EventConstant.SetBuffViewNum, OnSetBuffViewNum);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.EnableBuffVewNum, OnEnableBuffVewNum);

        EventMgr.Instance.AddEventListener<List<UIFxInfo>>(EventConstant.Show_MainUI_FX, OnShowMainUIFX);
        EventMgr.Instance.AddEventListener<List<UIFxInfo>>(EventConstant.Show_MainUI_FX_Res, OnShowMainUIFXRes);

        EventMgr.Instance.AddEventListener<bool>(EventConstant.Open_CloudMask, OnOpenCloudMask);

        // Bottom button presses can come from other pages as TT codes instead of clicks.
        EventMgr.Instance.AddEventListener<int>(EventConstant.PressBottomBtn, OnPressBottomBtn);

        EventMgr.Instance.AddEventListener<bool>(EventConstant.ChangeButtomDepth, ChangButtomDepth);

        EventMgr.Instance.AddEventListener<int>(EventConstant.Update_Task_Id, Update_Task_Id);
        EventMgr.Instance.AddEventListener<bool>(EventType.ChangeMap_Event, ChangMap_Event);

        // New chat messages feed the four-line preview animation in OnUpChatInfo.
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(EventType.OnUpChatInformation, OnUpChatInfo);

        EventMgr.Instance.AddEventListener<ChatMessageType>(EventConstant.Event_Switch_chat_Type, SwitchChatType);

        EventMgr.Instance.AddEventListener<bool>(EventConstant.Change_Top_State, Change_Top_State);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.Task_Guid_MainMenu, Update_Task_Guide_MianMenu);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.Set_Magic_Debuff_Effect, OnSet_Magic_Debuff_Effect);
        EventMgr.Instance.AddEventListener<int>(EventConstant.OpenFaceBookSetupEvt, OpenFaceBookBtns);
        EventMgr.Instance.AddEventListener<int>(EventConstant.MoveDownBottomBtn, MoveDownBottomBtn);
        EventMgr.Instance.AddEventListener<PlayerAttributeData>(EventType.SetBottomPartInfo, SetBottomPartInfo);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.City_Change_Check_Event, City_Change_Check_Event);
        EventMgr.Instance.AddEventListener<TimeQueueType>(EventConstant.Bar_Guide_MianMenu, Bar_Guide_MianMenu);
        EventMgr.Instance.AddEventListener<int>(EventConstant.ReConnect_TaskEvent, ReConnect_TaskEvent);
        EventMgr.Instance.AddEventListener<int>(EventConstant.Send_First_Recharge_Info_Response, Set_btn_PayActiv_State);

        EventMgr.Instance.AddEventListener<int>(EventConstant.UpdateLimitActivitScoreState, UpActivitScoreState);
        EventMgr.Instance.AddEventListener<bool>(EventConstant.EnterLandEnableState, OnCityLandStateChanged);
        EventMgr.Instance.AddEventListener<UILiveNessMeditor>(EventConstant.LiveNessChanged, OnLiveNessChanged);


        EventMgr.Instance.AddEventListener<s2c_mshop_info_ntf>
            (EventType.MysticalResponse, UpdateMysticalResponse);


        EventMgr.Instance.AddEventListener<s2c_After_Battle_notify>
                    (EventType.JieSuanBattle, JIeSuanBattle);

        // Online friend count and unread private message count fill the two chat corner labels.
        EventMgr.Instance.AddEventListener<int>(EventConstant.OnLineNtfEvt, OnLineNumChange);
        EventMgr.Instance.AddEventListener<int>(EventConstant.OnUnReadNumEvt, UnReadNumChange);

        // TickMgr raises these every tick of the online box and when it runs out.
        TickMgr.Instance.OnLineTick += OnlineTick;
        TickMgr.Instance.OnLineOver += OnLineOver;
        // Static EventSysteam delegates keep this instance referenced until the matching removals
        // run.
        EventSysteam.upHeroState += EnableBuffVewNum;
        EventSysteam.OnEnableMainBtn += UpdateMainBtn;
        EventSysteam.OnServerResp += OnServerResp;
        EventSysteam.PlayerHeadIcoMsg += UpPlayerHeadIco;
        EventSysteam.OnClickMap += Btn_ChangeMap;
        EventSysteam.OnClickAlliance += Btn_AlliPanel;
        // The four red-pot delegates all end in Upadte_Task_Count.
        AddRedPotListener();
        // Codes on this event turn single activity and benefit buttons on or off; see
        // NtfActBtnStatusChanged.
        EventMgr.Instance.AddEventListener<int>(EventConstant.NtfActBtnStatusChanged, NtfActBtnStatusChanged);

        EventMgr.Instance.AddEventListener<int>(EventConstant.UpCityBuffNumEvt, UpCityBuffNum);
    }

    /// <summary>
    /// Writes the online friend count into the friends label of the chat area.
    /// </summary>
    private void OnLineNumChange(CoreEvent<int> e)
    {
        int num = e.Data;
        _onlineNum.text = num.ToString();
    }

    /// <summary>
    /// Writes the unread private message count into the chat area and logs it.
    /// </summary>
    private void UnReadNumChange(CoreEvent<int> e)
    {
        int num = e.Data;
        _UreadNum.text = num.ToString();
        Log.E("--{0}人给你发来私信",e.Data);
    }
    /// <summary>
    /// Shows the Tips2 bubble with the current castle's name, only in the city scene, and hides it
    /// again after 3 seconds through a timer; any other call hides it at once.
    /// </summary>
    void OnShowMainMenuTip(bool show)
    {
        if (show && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            UILabel des = getElement<UILabel>(_tips2, "lbl_Info");

            des.text = string.Format(I18N.T("player_guide_131"), DataMgr.CurCastleInfo.Name);

            _tips2.SetActive(true);

            TimerMgr.Instance.AddTimer(() =>
            {
                _tips2.SetActive(false);
                return false;
            }, 3);
        }
        else
        {
            _tips2.SetActive(false);
        }
    }

    /// <summary>
    /// Forwards the event value to SetCityBuffNum.
    /// </summary>
    private void UpCityBuffNum(CoreEvent<int> arg)
    {
        SetCityBuffNum(arg.Data);
    }


    /// <summary>
    /// Codes 1 to 8 address the four activity slots: slot is (code - 1) % 4 and the flag is true
    /// only for 1 to 4, so each slot has a pair of codes four apart (2 sets slot 1 with true, 6
    /// sets it with false). Codes 9 to 14 do the same for three benefit slots (9 and 12 both
    /// address slot 0). Any other code is ignored.
    /// </summary>
    private void NtfActBtnStatusChanged(CoreEvent<int> arg)
    {
        switch (arg.Data)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                _foldActivity.ShowBtn(ActType.Act, (arg.Data - 1) % 4, (arg.Data - 1) / 4 == 0);
                break;
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                _foldBenefits.ShowBtn(ActType.Benefit, (arg.Data - 9) % 3, (arg.Data - 9) / 3 == 0);
                break;
        }
    }

    /// <summary>
    /// The four delegates added here all recount the task red dots.
    /// </summary>
    private void AddRedPotListener()
    {
        EventSysteam.OnFinishedTaskCountChanged += OnFinishedTaskCountChanged;
        EventSysteam.OnBriefDataChanged += OnBriefDataChanged;
        EventSysteam.OnVipTimeChanged += OnVipTimeChanged;
        EventSysteam.OnLeaveOrJoinAlliance += OnLeaveOrJoinAlliance;
    }

    /// <summary>
    /// Removes exactly the delegates added in AddRedPotListener.
    /// </summary>
    private void RemoveRedPotListener()
    {
        EventSysteam.OnFinishedTaskCountChanged -= OnFinishedTaskCountChanged;
        EventSysteam.OnBriefDataChanged -= OnBriefDataChanged;
        EventSysteam.OnVipTimeChanged -= OnVipTimeChanged;
        EventSysteam.OnLeaveOrJoinAlliance -= OnLeaveOrJoinAlliance;
    }

    /// <summary>
    /// Refreshes the alliance red dot only when the error code is zero; any other code leaves it
    /// unchanged.
    /// </summary>
    private void OnLeagueShopRespEvt(int errorCode)
    {
        if (errorCode == 0)
        {
            Upadte_AllianceTips_Count();
        }
    }

    /// <summary>
    /// Disposes the popup queue before the base page is disposed.
    /// </summary>
    public override void Dispose()
    {
        if (_shower != null)
            _shower.Dispose();
        base.Dispose();

    }

    /// <summary>
    /// Builds the page after the asset has loaded. Each step that reads data sits in its own try so
    /// one failing part only logs and the rest still fills. InitFields must come first because
    /// every later helper reads the fields it sets, and the fold-outs must exist before ShowFbBtn
    /// and RefreshRedPoint use them.
    /// </summary>
    protected override void fillContent()
    {
        // Created before InitFields so the popup queue exists even when the field lookups throw.
        _shower = new UiShower();
        Log.I("ui", "begin UIMainMenu fillContent()");
        try
        {
            InitFields();
        }
        catch
        {
            Log.ETag("ui", "UIMainMenu.InitFields fail");
        }

        // Head icon and account labels are filled right after the fields so the top bar is never
        // left with default text.
        UpPlayerHeadIco();
        RefreshAccountView();

        try
        {
            // A box with time left shows the countdown; a box with zero time or no box at all goes
            // to OnLineOver, which swaps buttons only when a box exists with zero time.
            if (TickMgr.Instance.onLineBox != null)
            {
                if (TickMgr.Instance.onLineBox.left_time > 0)
                {
                    OnlineTick();
                }
                else
                {
                    OnLineOver();
                }
            }
            else
            {
                this.OnLineOver();
            }
        }
        catch
        {
            Log.ETag("ui", "OnLineOver or OnlineTick excep");
        }

        //红点
        try
        {
            // Each red dot count is wrapped on its own so a missing data source only skips that
            // dot.
            Upadte_AllianceTips_Count();
        }
        catch
        {
            Log.ETag("ui", "Upadte_AllianceTips_Count excep");
        }

        try
        {
            Upadte_Email_Count();
        }
        catch
        {
            Log.ETag("ui", "Upadte_AllianceTips_Count excep");
        }

        try
        {
            Upadte_Task_Count();
        }
        catch
        {
            Log.ETag("ui", "Upadte_AllianceTips_Count excep");
        }

        try
        {
            Upadte_Bag_Count();
        }
        catch
        {
            Log.ETag("ui", "Upadte_AllianceTips_Count excep");
        }

        Log.I("ui", "end UIMainMenu fillContent()");


        // The Top/tips_Activity, tips_Benefits and tips_Fb nodes are the roots the three fold-outs
        // are built on.
        var actTip1 = getChild("Top/tips_Activity");
        var actTip2 = getChild("Top/tips_Benefits");

        var btnFbAct = getChild("Top/tips_Fb");
        var labDesFb = getElement<UILabel>("Top/tips_Fb/btnPanel/btn_Fb/Label");

        var labDesShare = getElement<UILabel>("Top/tips_Fb/btnPanel/bg/btn1/Label");
        var labBtnAsk = getElement<UILabel>("Top/tips_Fb/btnPanel/bg/btn2/Label");

        labDesFb.text = I18N.T("facebook_07");
        labDesShare.text = I18N.T("facebook_09");
        labBtnAsk.text = I18N.T("facebook_08");

        // Activity and benefit fold-outs start with every button hidden; NtfActBtnStatusChanged
        // codes later reveal single slots. The Fb fold-out is not cleared here, and ShowFbBtn
        // decides its visibility from DKLS.
        _foldActivity = new UiFoldOut(actTip1, ActType.Act, 0.15f);
        _foldActivity.HideAllBtns();

        _foldBenefits = new UiFoldOut(actTip2, ActType.Benefit, 0.15f);
        _foldBenefits.HideAllBtns();

        _foldFbs = new UiFoldOut(btnFbAct, ActType.Fb, 0.15f);

        // These two read _foldFbs and _shower, so they must run after both have been created.
        ShowFbBtn();
        ShowSharePop();

        RefreshRedPoint();

        // If the offline notice has not been handled yet, it is processed now: DataChanged sets
        // _hasRecvoffLine and starts any bulletins already waiting.
        if (!_hasRecvoffLine)
        {
            DataChanged(DataPropertyType.OfflineNtfType);
        }
    }

    /// <summary>
    /// Turns level, growth fund and activity list data into NtfActBtnStatusChanged codes. Level 5
    /// or above sends 2 and 9 (activity slot 1 and benefit slot 0 with true); below 5 sends their
    /// paired codes 6 and 12. With a list, each listed activity type sends one more code, picked in
    /// the loop below.
    /// </summary>
    private void RefreshActBtns(int level, List<GameActType> types = null)
    {
        if (level >= 5)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 2));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 9));
        } else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 6));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 12));
        }

        // At or below the growth fund level limit, code 10 marks benefit slot 1; above it, the
        // fund info is requested from the server instead.
        if (level <= DataMgr.Instance.BuyGrowthFundLimit)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 10));
        } else
        {
            NetMgr.Instance.UIActivityManager.ReqFundInfo();
        }

        // Without a type list only the level-based codes above are sent.
        if (types == null || types.Count == 0)
        {
            return;
        }
        // NewServer, WonderFul and GiftShop each start from their false code (8, 7, 14) and switch
        // to the true code of the same slot (4, 3, 11) when Acts holds a non-empty list for that
        // type. Example: GiftShop with two entries sends 11, benefit slot 2 with true. Other types
        // leave x at 0 and send nothing.
        for (int i = 0, n = types.Count; i < n; i++)
        {
            int x = 0;
            switch (types[i])
            {
                case GameActType.NewServer:
                    x = 8;
                    if (DataMgr.Instance.Acts.ContainsKey(GameActType.NewServer))
                    {
                        int count = DataMgr.Instance.Acts[GameActType.NewServer].Count;
                        if (count > 0)
                            x = 4;
                    }
                    break;
                case GameActType.WonderFul:
                    x = 7;
                    if (DataMgr.Instance.Acts.ContainsKey(GameActType.WonderFul))
                    {
                        int count = DataMgr.Instance.Acts[GameActType.WonderFul].Count;
                        if (count > 0)
                            x = 3;
                    }
                    break;
                case GameActType.GiftShop:
                    x = 14;
                    if (DataMgr.Instance.Acts.ContainsKey(GameActType.GiftShop))
                    {
                        int count = DataMgr.Instance.Acts[GameActType.GiftShop].Count;
                        if (count > 0)
                            x = 11;
                    }
                    break;
            }
            if (x > 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, x));
            }
        }
    }

    /// <summary>
    /// The bool from the online box event is passed to ShowLevelUpBtn as its hide flag.
    /// </summary>
    private void OnAfterOverViewToggleComplete(CoreEvent<bool> arg)
    {
        bool show = arg.Data;
        ShowLevelUpBtn(show);
    }

    /// <summary>
    /// Reacts when an in-app web page closes; only the host "ask" is handled and every other host
    /// is ignored.
    /// </summary>
    private void OnCloseWeb(CoreEvent<string> arg)
    {
        var host = arg.Data;
        switch (host)
        {
            case "ask":
                {
                    var user = GalveniaSDK.SdkUser.Instance;
                    // Reports client action 2002 with a Base64-decoded format string filled with
                    // six values: the SDK user id, token and timestamp, the current language key
                    // without its first character, the kingdom id and the game user id.
                    C2S.c2s_client_action_request(2002,
                        String.Format(Base64.DecodeBase64("aHR0cDovL2Fza3MuZXhhbXBsZS9ldmVudC9xdWVzdGlvbi8/dWlkPXswfSZzaWduPXsxfSZ0aW1lc3RhbXA9ezJ9Jmxhbmd1YWdlPXszfSZzZXZlcmNvZGU9ezR9JnJvbGVpZD17NX0="),
                            user.UserId, user.Token, user.TimeStamp, ConfigMgr.CurLangKey.Substring(1), DataMgr.CKingID,
                            DataMgr.Instance.UserData.UserId));
                }
                break;
        }
    }

    /// <summary>
    /// Maps the activity subtype to its GameActType and re-sends it as ActDataChanged.
    /// </summary>
    private void OnUpdateGameActStatus(CoreEvent<GameActSubType> arg)
    {
        var type = ActivityManager.ToGameActType(arg.Data);
        EventMgr.Instance.DispatchEvent(new CoreEvent<GameActType>(EventConstant.ActDataChanged, type));
    }

    /// <summary>
    /// Mirrors addEventListener; it also drops the two mask listeners added in Awake. CityLoadDone
    /// is not removed here but by Check_RebuildBarPanel.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<GameActSubType>(EventType.OnUpdateGameActStatus, OnUpdateGameActStatus);
        EventMgr.Instance.RemoveEventListener<string>(EventType.OnCloseWeb, OnCloseWeb);
        EventMgr.Instance.RemoveEventListener<List<GameActType>>(EventType.OnActivityListChanged, OnActivityListChanged);
        EventMgr.Instance.RemoveEventListener<int>(EventType.UserLevelChanged, OnUserLevelChanged);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.Notify_OtherMarchInfoAdd, OnOtherMarchInfoAdd);

        EventMgr.Instance.RemoveEventListener<proto.new_message.LeagueFailedHelp>(EventConstant.LeagueFailedHelpResponse, LeagueFailedHelpResponse);
        EventMgr.Instance.RemoveEventListener<bool>(EventType.Refresh_RedPot, OnRefresh_RedPot);
        EventMgr.Instance.RemoveEventListener<int>(EventType.Refresh_MainMenu, OnRefresh_MainMenu);

        EventMgr.Instance.RemoveEventListener<CastleFace>(EventConstant.OnCurrentCastleFaceIdChanged,
            OnCurrentCastleFaceIdChanged);

        EventMgr.Instance.RemoveEventListener<BaseBar>(EventType.TimeBarFinish, OnTimeBarFinished);

        EventMgr.Instance.RemoveEventListener<int>(EventType.SetAlert, OnSetAlert);
        EventMgr.Instance.RemoveEventListener<int>(EventType.SetAlert2, OnSetAlert2);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.UpdateAlArmNum, UpdateAlarmNum);

        EventMgr.Instance.RemoveEventListener<Vctor3>(EventType.ChangeMap_Link, OnChangeMap_Link);

        EventMgr.Instance.RemoveEventListener<EButton>(EventConstant.Set_Main_Btn_Num_State_Event,
            Set_Main_Btn_Num_State);

        EventMgr.Instance.RemoveEventListener<int>(EventConstant.UpAllianceCount, OnUpdateAllianceCount);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.RefreshProBarForLeague, OnRefreProBarForLeague);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Close_Email_Info_UI, OnReflash_MailPanel);

        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Server_Response_OnLine_Box_Info_Changed, OnAfterOverViewToggleComplete);

        EventMgr.Instance.RemoveEventListener<int>(EventConstant.Event_TimeBarMgr_UpdateMagic_View, OnUpdateMagicView);

        EventMgr.Instance.RemoveEventListener<KeyValuePair<int, int>>(EventConstant.SetBuffViewNum, OnSetBuffViewNum);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.EnableBuffVewNum, OnEnableBuffVewNum);

        EventMgr.Instance.RemoveEventListener<List<UIFxInfo>>(EventConstant.Show_MainUI_FX, OnShowMainUIFX);
        EventMgr.Instance.RemoveEventListener<List<UIFxInfo>>(EventConstant.Show_MainUI_FX_Res, OnShowMainUIFXRes);

        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Open_CloudMask, OnOpenCloudMask);

        EventMgr.Instance.RemoveEventListener<int>(EventConstant.PressBottomBtn, OnPressBottomBtn);

        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.ChangeButtomDepth, ChangButtomDepth);

        EventMgr.Instance.RemoveEventListener<int>(EventConstant.Update_Task_Id, Update_Task_Id);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.OpenCloudMaskEvt, OpenCloudMask);
        EventMgr.Instance.RemoveEventListener<bool>(EventType.ChangeMap_Event, ChangMap_Event);

        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(
            EventType.OnUpChatInformation, OnUpChatInfo);
        EventMgr.Instance.RemoveEventListener<ChatMessageType>(EventConstant.Event_Switch_chat_Type, SwitchChatType);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Change_Top_State, Change_Top_State);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_MyMesg,
            OnUpChatInfo);

        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Task_Guid_MainMenu, Update_Task_Guide_MianMenu);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Set_Magic_Debuff_Effect, OnSet_Magic_Debuff_Effect);
        EventMgr.Instance.RemoveEventListener<bool>(EventType.CloseMask, CorEvent_CloseMask);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.MoveDownBottomBtn, MoveDownBottomBtn);
        EventMgr.Instance.RemoveEventListener<PlayerAttributeData>(EventType.SetBottomPartInfo, SetBottomPartInfo);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.City_Change_Check_Event, City_Change_Check_Event);
        EventMgr.Instance.RemoveEventListener<TimeQueueType>(EventConstant.Bar_Guide_MianMenu, Bar_Guide_MianMenu);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.ReConnect_TaskEvent, ReConnect_TaskEvent);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.Send_First_Recharge_Info_Response,
            Set_btn_PayActiv_State);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.UpdateLimitActivitScoreState, UpActivitScoreState);
        EventMgr.Instance.RemoveEventListener<bool>(EventConstant.EnterLandEnableState, OnCityLandStateChanged);

        EventMgr.Instance.RemoveEventListener<UILiveNessMeditor>(EventConstant.LiveNessChanged, OnLiveNessChanged);

        EventMgr.Instance.RemoveEventListener<s2c_mshop_info_ntf>
      (EventType.MysticalResponse, UpdateMysticalResponse);

        EventMgr.Instance.RemoveEventListener<s2c_After_Battle_notify>
               (EventType.JieSuanBattle, JIeSuanBattle);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.OpenFaceBookSetupEvt, OpenFaceBookBtns);


        EventMgr.Instance.RemoveEventListener<int>(EventConstant.OnLineNtfEvt, OnLineNumChange);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.OnUnReadNumEvt, UnReadNumChange);

        // TickMgr is tested with Unity's bool check so a destroyed manager is skipped instead of
        // dereferenced.
        if (TickMgr.Instance)
        {
            TickMgr.Instance.OnLineTick -= OnlineTick;
            TickMgr.Instance.OnLineOver -= OnLineOver;
        }

        // The static delegates must be removed here or the closed page stays referenced and keeps
        // getting calls.
        EventSysteam.upHeroState -= EnableBuffVewNum;
        EventSysteam.OnEnableMainBtn -= UpdateMainBtn;
        EventSysteam.OnServerResp -= OnServerResp;
        EventSysteam.OnClickMap -= Btn_ChangeMap;
        EventSysteam.OnClickAlliance -= Btn_AlliPanel;
        EventSysteam.PlayerHeadIcoMsg -= UpPlayerHeadIco;
        RemoveRedPotListener();
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.NtfActBtnStatusChanged,
            NtfActBtnStatusChanged);
        EventMgr.Instance.RemoveEventListener<int>(EventConstant.UpCityBuffNumEvt, UpCityBuffNum);
    }

    /// <summary>
    /// Runs after fillContent. Setting _mPageOpened releases Check_RebuildBarPanel, which waits for
    /// it before building the city view.
    /// </summary>
    protected override void afterFillContent()
    {
        Log.I("ui", "begin UIMainMenu.afterFillContent");
        _mPageOpened = true;

        // Passes null since Enter_Game_Show does not read its event.
        Enter_Game_Show(null);
        Log.I("ui", "UIMainMenu.afterFillContent part1");

        // Code 2 turns on the activity red tip whenever any limited activity data is held.
        if (LimitActivitiesData.Instance.LimitActivitiesDatas.Count > 0)
        {
            var state = new CoreEvent<int>(EventConstant.UpdateLimitActivitScoreState, 2);
            UpActivitScoreState(state);
        }

        Log.I("ui", "UIMainMenu.afterFillContent part2");

        // CityBuffType and CityMagicType are type/value pairs read by SetBuffViewNum (type 1 city,
        // type 2 magic).
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        SetBuffViewNum(cInfo.CityBuffType);
        Log.I("ui", "UIMainMenu.afterFillContent part3");

        SetBuffViewNum(cInfo.CityMagicType);
        Log.I("ui", "UIMainMenu.afterFillContent part4");

        // The castle's new-hero value selects the int overload, which toggles the hero button in
        // the bottom-left grid.
        EnableBuffVewNum(cInfo.HasNewHero);
        Log.I("ui", "UIMainMenu.afterFillContent part5");
        Log.I("ui", "end UIMainMenu.afterFillContent");
    }
    public static UIMainMenu Instance;
    //顶部界面
    private Dictionary<UILabel, Vector3> _chartDict;
    /// <summary>
    /// Kingdom and alliance channel flags mapped to their starting positions; SwitchChatType swaps
    /// or restores them from these values.
    /// </summary>
    private Dictionary<Transform, Vector3> _chartType;

    //主UI的飘字界面
    private Transform _uifxPower;
    /// <summary>
    /// Floating effect objects placed at a building's screen position by ShowMainUIFX_AddPowerPopu
    /// and ShowMainUIFX_AddRes.
    /// </summary>
    private Transform _uifxPopu;
    private Transform _uifxRes;
    /// <summary>
    /// Scale tween on the Strength item, replayed when the power effect finishes.
    /// </summary>
    private TweenScale _uifxPowerText;
    //攻城魔法的程度条
    private Transform _mMagicbarSpr;
    /// <summary>
    /// Top edge widget of the magic bar; UpdateMagicView sets its width to the filled part of the
    /// bar.
    /// </summary>
    private Transform _mMagicbraTop;
    private Transform _npcTalk;
    //魔法条比例
    private float _propotion = 0f;
    /// <summary>
    /// Fill ratio from the previous UpdateMagicView; a ratio below 1 lets it notice the moment
    /// magic becomes full.
    /// </summary>
    private UISprite _mSprBtnPayActiv;
    private UILabel _mLblPayActiv;
    /// <summary>
    /// One of the Bttom values; set when a bottom panel opens and reset to BttomBtnNull when it
    /// closes.
    /// </summary>
    private int _curShowBtn;
    /// <summary>
    /// One pressed flag per bottom button; each handler flips its own flag to toggle open and
    /// closed.
    /// </summary>
    private bool _btnMapPressed;
    private bool _btnMorePressed;
    private bool _btnAlliPressed;
    private bool _btnMailPressed;
    private bool _btnMisoPressed;
    /// <summary>
    /// Cloud mask parts found in InitCloudMask under the UI root's Mask object.
    /// </summary>
    private Transform _maskTransform;
    private Transform _mCloud1;
    /// <summary>
    /// Keys of the loadingkey table; InitTip picks one at random for the mask tip.
    /// </summary>
    private List<string> _tipKeys;
    private Transform _mCloud2;
    private UILabel _mLblCoundTip;
    /// <summary>
    /// True while the mask is up, so a second open is ignored and a close only acts once.
    /// </summary>
    private bool _isMasking;
    /// <summary>
    /// Kingdom coordinate passed to Change_Scene; set from the castle position in Btn_ChangeMap or
    /// from the y and z of a map link.
    /// </summary>
    public Vctor2 VecTiaozhuan;
    private UISprite _sprHead;
    /// <summary>
    /// Kept so the magic debuff effect is only switched when the value actually changes.
    /// </summary>
    private bool _isShowMagicDebuff;
    /// <summary>
    /// Set in afterFillContent; Check_RebuildBarPanel polls it.
    /// </summary>
    private bool _mPageOpened;
    private Transform _warTip;
    /// <summary>
    /// Tween that slides the battle result tip in; its completion starts WaitSec.
    /// </summary>
    private Tweener _tweener;
    private UiFoldOut _foldActivity;
    private UiFoldOut _foldBenefits;
    private UiFoldOut _foldFbs;
    /// <summary>
    /// Path of the cloud background chosen on the last open; Bg holds the object found there.
    /// </summary>
    private string _cloudBg;
    private Transform Bg;
    /// <summary>
    /// Pay activity button state: 1 and 2 show it, 0 and 3 hide it, and only 1 and 2 make a click
    /// open the first recharge popup.
    /// </summary>
    public int BtnPayActivState;
    /// <summary>
    /// Seconds gathered from deltaTime; every time it passes one second the world boss countdown
    /// drops by one.
    /// </summary>
    private float _durBoss;
    /// <summary>
    /// Startup flags: offline notice handled, bulletin data handled, and how many bulletins still
    /// wait for a start once the offline notice arrives.
    /// </summary>
    private bool _hasRecvoffLine;
    private bool _hasRecvBulltinData;
    private int _bulltinCount;
    private UILabel _title;
    private UILabel _des;
    /// <summary>
    /// Battle tip x positions from SetStartPos: _startX is off the right edge, _endX is one widget
    /// width further left so the tip is fully in view.
    /// </summary>
    private float _startX;
    private float _endX;
    private Vector3 _pos;
    private UIWidget _widget;

    /// <summary>
    /// Looks up every child the menu uses by path, binds click handlers and sets fixed texts.
    /// fillContent wraps this in a try, so a missing path stops the rest of the setup but not the
    /// page.
    /// </summary>
    private void InitFields()
    {
        Log.I("ui", "before UIMainMenu.InitFields");
        //聊天组件
        _chartDict = new Dictionary<UILabel, Vector3>();
        // The top area is moved away and back by Change_Top_State.
        _top = getChild("Top").gameObject;
        // UI 底部 显示资源的区域 
        _bottom = getChild("Bottom").gameObject;

        // Its depth is raised to the current panel depth by ChangButtomDepth.
        _bottomPanel = _bottom.GetComponent<UIPanel>();

        _hidePartail = getChild("Top/HidePartail").gameObject;

        _uiTopBg = getElement<UISprite>("Top/TopBg");
        // Tips2 stays hidden until OnShowMainMenuTip shows it.
        _tips2 = getChild("Tips2");
        _tips2.SetActive(false);
        _btnToMapUi = getElement<UIButton>("Bottom/Btns/btn_Map");
        _btnAlliance = getElement<UIButton>("Bottom/Btns/btn_Alliance");
        _btnMore = getElement<UIButton>("Bottom/Btns/btn_More");
        _btnMail = getElement<UIButton>("Bottom/Btns/btn_Email");
        BtnMission = getElement<UIButton>("Bottom/Btns/btn_Task");

        _btnOnLine = getElement<UIButton>("Top/Treasure_Line2");

        BtnOnLine2 = getElement<UIButton>("Top/Treasure_Line");
        // The red tip under the activity button is cleared here; UpActivitScoreState turns it on
        // later.
        _btnActivities = getElement<UIButton>("Top/tips_Activity/btnPanel/btn_limitActivit");
        var spRedAct1 = getChild("Top/tips_Activity/btnPanel/btn_limitActivit/redTips");
        spRedAct1.SetActive(false);
        var labelAct = getElement<UILabel>("Top/tips_Activity/btnPanel/btn_limitActivit/Label");
        labelAct.text = I18N.T("huodong_01");
        _btnActivities.gameObject.SetActive(true);
        // Clicks are ignored during a guide step listed in GuideConstants.Skips. Otherwise the
        // first open fold-out found, in the order activity, benefits, Fb, is closed, and the
        // activity fold-out is started with 250.
        _btnActivities.onClick.Add(new EventDelegate(delegate
        {
            if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
            {
                return;
            }
            if (_foldActivity != null)
            {
                if (_foldActivity.HasOpen)
                {
                    _foldActivity.Close();
                }
                else if (_foldBenefits.HasOpen)
                {
                    _foldBenefits.Close();
                }
                else if (_foldFbs.HasOpen)
                {
                    _foldFbs.Close();
                }

                _foldActivity.Start(250f);
            }
        }));

        _btnBenefits = getElement<UIButton>("Top/tips_Benefits/btnPanel/btn_benefits/");
        var spRedAct2 = getChild("Top/tips_Benefits/btnPanel/btn_benefits/redTips");
        spRedAct2.SetActive(false);
        var labelAct2 = getElement<UILabel>("Top/tips_Benefits/btnPanel/btn_benefits/Label");
        labelAct2.text = I18N.T("huodong_02");
        _btnBenefits.gameObject.SetActive(true);
        _btnBenefits.onClick.Add(new EventDelegate(delegate
        {
            if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
            {
                return;
            }
            if (_foldBenefits != null)
            {
                if (_foldBenefits.HasOpen)
                {
                    _foldBenefits.Close();
                }
                else if (_foldActivity.HasOpen)
                {
                    _foldActivity.Close();
                }
                else if (_foldFbs.HasOpen)
                {
                    _foldFbs.Close();
                }

                _foldBenefits.Start(250f);
            }
        }));

        _btnFbs = getElement<UIButton>("Top/tips_Fb/btnPanel/btn_Fb/");
        var spRedAct3 = getChild("Top/tips_Fb/btnPanel/btn_Fb/redTips");
        spRedAct3.SetActive(false);
        var labelAct3 = getElement<UILabel>("Top/tips_Fb/btnPanel/btn_Fb/Label");
        labelAct3.text = I18N.T("huodong_02");
        _btnFbs.gameObject.SetActive(true);
        _btnFbs.onClick.Add(new EventDelegate(delegate
        {
            if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
            {
                return;
            }
            if (_foldFbs != null)
            {
                // Same pattern for the Fb button: close the first open fold-out found, then start
                // this one.
                if (_foldBenefits.HasOpen)
                {
                    _foldBenefits.Close();
                }
                else if (_foldActivity.HasOpen)
                {
                    _foldActivity.Close();
                }
                else if (_foldFbs.HasOpen)
                {
                    _foldFbs.Close();
                }

                _foldFbs.Start(250f);
            }


        }));

        // Both online buttons are pushed to z 500, and the second one loses its TweenPosition and
        // TweenScale so no tween moves or scales it from here on.
        var _bOnlinePos = _btnOnLine.transform.localPosition;
        _btnOnLine.transform.localPosition = new Vector3(_bOnlinePos.x, _bOnlinePos.y, 500.0f);
        var _bOnlinePos2 = BtnOnLine2.transform.localPosition;
        BtnOnLine2.transform.localPosition = new Vector3(_bOnlinePos2.x, _bOnlinePos2.y, 500.0f);
        TweenPosition tweenPos = BtnOnLine2.GetComponent<TweenPosition>();
        if (tweenPos)
        {
            tweenPos.DestroyComponent();
        }
        TweenScale tweenScale = BtnOnLine2.GetComponent<TweenScale>();
        if (tweenScale)
        {
            tweenScale.DestroyComponent();
        }

        // The join-alliance hint gets a UIAddAlliance component and starts hidden;
        // ShowBtnAddAlliance decides when it shows.
        _btnAddAlliance = getChild("Top/JinBi/JinBi");
        _warTip = getChild("tips_fightPOP");
        // SetStartPos reads _warTip, so it must follow the line that finds it.
        SetStartPos();
        _lblAddAlliance = getElement<UILabel>("Top/JinBi/lbl_Time");

        _lblAddAlliance.text = I18N.T("27");

        _btnAddAlliance.gameObject.AddComponent<UIAddAlliance>();
        _btnAddAlliance.gameObject.SetActive(false);

        _onLineTime = getElement<UILabel>(_btnOnLine.transform, "lbl_Time");
        _onLineTime2 = getElement<UILabel>(BtnOnLine2.transform, "lbl_Time");

        _btnLeagueHelp = getElement<UIButton>("Top/btn_AlliHelp");

        _buffGrid = getChild("Top/HidePartail/BuffGrid");

        // The bottom-left helper is only made when BuffGrid exists, so every later use checks
        // _btnsBottomLeft for null. Its buttons start hidden, the hero button gets BtnEventHero,
        // and Init sends the event that decides the section button.
        if (_buffGrid)
        {
            _btnsBottomLeft = new UiBottomLeftBtn(_buffGrid);
            if (_btnsBottomLeft != null)
            {
                _btnsBottomLeft.HideAll();
                _btnsBottomLeft.RegisterEvent(UiBottomLeftBtn.Hero, BtnEventHero);
                _btnsBottomLeft.Init();
            }
        }
        _npcTalk = getElement<Transform>("Top/npcTalk");

        var to = getElement<UILabel>(_npcTalk, "NpcGroup/Label");
        to.text = I18N.T("hero_tips_5");
        _npcTalk.gameObject.SetActive(false);
        // Clicking the NPC bubble opens the newest hero's details and hides the bubble again.
        Transform label1 = getElement<Transform>(_npcTalk, "NpcGroup/bg");
        UIEventListener.Get(label1).onClick = delegate
        {
            BtnEventGetHero();
            _npcTalk.gameObject.SetActive(false);
        };

        _btnMapLable = getElement<UILabel>("Bottom/Btns/btn_Map/Label");
        _btnAllianceLable = getElement<UILabel>("Bottom/Btns/btn_Alliance/Label");
        _btnMoreLable = getElement<UILabel>("Bottom/Btns/btn_More/Label");
        _btnMailLable = getElement<UILabel>("Bottom/Btns/btn_Email/Label");
        _btnMissionLable = getElement<UILabel>("Bottom/Btns/btn_Task/Label");

        _btnMapLable.text = I18N.T("btn_city_22");
        _btnAllianceLable.text = I18N.T("union_144");
        _btnMoreLable.text = I18N.T("interior_1");
        _btnMailLable.text = I18N.T("mail");
        _btnMissionLable.text = I18N.T("item_info_1");

        // Red dot counters for More, Task, Mail and Bag; a missing child is logged and that
        // counter stays null.
        Transform stateNum = _btnMore.transform.FindChild("State");
        if (stateNum)
        {
            _redPotMore = new RedPotCount(stateNum, "sprNum/lbl_Num");
        }
        else
        {
            Log.ETag("assets", "找不到主界面菜单按钮上面的红点提示");
        }

        Transform redPointTask = getChild(_hidePartail.transform, "Task/Icon1/sprNum");
        if (redPointTask)
        {
            _redPotTask = new RedPotCount(redPointTask, "lbl_Num");
        }
        else
        {
            Log.ETag("assets", "找不到主界面任务按钮上面的红点提示");
        }

        Transform redPointMail = _btnMail.transform.FindChild("sprNum");
        if (redPointMail)
        {
            _redPotMail = new RedPotCount(redPointMail, "lbl_Num");
        }
        else
        {
            Log.ETag("assets", "找不到主界面邮件按钮上面的红点提示");
        }

        Transform redPotBag = BtnMission.transform.FindChild("sprNum");
        if (redPotBag)
        {
            _redPotBag = new RedPotCount(redPotBag, "lbl_Num");
        }
        else
        {
            Log.ETag("assets", "找不到主界面背包按钮上面的红点提示");
        }

        //联盟红点
        _mAllianceBtnState = _btnAlliance.transform.FindChild("State");
        // The alliance button's State child is used without a null check, so its absence ends
        // InitFields with an exception.
        Transform redPointAlliance = _mAllianceBtnState.FindChild("sprNum");
        if (redPointAlliance)
        {
            _redPotAlliance = new RedPotCount(redPointAlliance, "lbl_Num");
        }
        else
        {
            Log.ETag("assets", "找不到主界面联盟按钮上面的红点提示");
        }

        // The plain red dot starts hidden; OnRefresh_RedPot shows it while the user has no league.
        _redPot = _mAllianceBtnState.FindChild("Red");
        _redPot.gameObject.SetActive(false);
        _fxUiAlliance = _mAllianceBtnState.FindChild("FX_UIAlliance_New");
        _fxUiAlliance.SetActive(false);

        //联盟战争警告
        _mAlarmGo = getChild("Top/btn_Alert");
        _mAlarmGo2 = getChild("Top/btn_Alert2");
        _mBtnWorldBoss = getChild("Top/btn_WorldBoss");
        _lblWorldBoss = getElement<UILabel>(_mBtnWorldBoss.transform, "lbl_Name");
        // The world boss help count is never shown, and the button starts hidden until Update sees
        // an active boss.
        getChild(_mBtnWorldBoss.transform, "HelpNum").gameObject.SetActive(false);
        _mBtnWorldBoss.SetActive(false);
        UIEventListener.Get(_mAlarmGo).onClick = Btn_m_Alarm_Btn;
        UIEventListener.Get(_mAlarmGo2).onClick = Btn_m_Alarm_Btn2;
        UIEventListener.Get(_mBtnWorldBoss).onClick = ClickBtnWorldBoss;
        // OnSetAlert swaps this sprite and the RedBroder border.
        _mAlarmSpr = _mAlarmGo.GetComponent<UISprite>();
        _mAlarmBg = _mAlarmGo.transform.FindChild("RedBroder").gameObject;

        // Two head frames: the user head is shown in the city and the castle head elsewhere,
        // switched in ToMapUiHideItem.
        _headBaseUser = getChild("Top/LeftTopFunction/HeadBase").gameObject;
        _headBaseCity = getChild("Top/LeftTopFunction/WildHead").gameObject;

        _racePic = getElement<UISprite>("Top/HidePartail/RaceFlag");

        _resStone = getElement<UILabel>("Top/Resource/btn_Stone/lbl_Count");
        _resWood = getElement<UILabel>("Top/Resource/btn_Wood/lbl_Count");
        _resIron = getElement<UILabel>("Top/Resource/btn_Iron/lbl_Count");
        _resFood = getElement<UILabel>("Top/Resource/btn_Food/lbl_Count");
        _resSliver = getElement<UILabel>("Top/Resource/btn_Sliver/lbl_Count");

        _sprHead = getElement<UISprite>(_headBaseUser.transform, "spr_Head");

        _buffView = getChild("Top/buff_View");

        _lblCityBuffNum = getElement<UILabel>(_buffView, "btn_CityBuff/lbl_num");
        _lblMagicBuffNum = getElement<UILabel>(_buffView, "btn_MagicBuff/lbl_num");

        // 显示升级按钮
        _mTaskGo = getChild("Top/HidePartail/Task");
        // Level-up button parts: a fill icon driven each frame by UpdatePoppulation and a head
        // icon whose animator CanShowFx turns on or off.
        _mLevelUpBtnGo = getChild("Top/HidePartail/LevelUpBtn");
        _sprLevelUp = getElement<UISprite>("Top/HidePartail/LevelUpBtn/jindutiao/Icon");
        _lblLevelUp = getElement<UILabel>("Top/HidePartail/LevelUpBtn/Label");
        _headLevelUp = getElement<UISprite>("Top/HidePartail/LevelUpBtn/Icon_head");
        _lblLevelUp.text = I18N.T("main_pop_btn_01");
        //这个先隐藏
        _mTaskGo.SetActive(false);
        //任务引导界面
        _mTaskIcon1 = _mTaskGo.transform.FindChild("Icon1").gameObject;
        // Icon1 is shown for a normal task and Icon2 for a finished task awaiting its reward; see
        // Update_Task_Panel.
        _mTaskIcon2 = _mTaskGo.transform.FindChild("Icon2").gameObject;

        // InfoPan's object name is reused to carry the shown task id; Update_Task_Panel writes it
        // and ClickTask parses it back.
        _mTaskContGo = _mTaskGo.transform.FindChild("InfoPan");
        _mTaskBtn = _mTaskContGo.GetComponent<UIButton>();
        _mTaskCont = _mTaskContGo.transform.FindChild("lbl_Cont").GetComponent<UILabel>();
        _mTaskCont = _mTaskContGo.transform.FindChild("lbl_Cont").GetComponent<UILabel>();
        _mTaskGuideHand = _mTaskGo.transform.FindChild("eff_Hand").gameObject;
        _mSectionGuideHand = getChild("Top/HidePartail/BuffGrid/Btn_Section/eff_Hand").gameObject;
        var lbl_Title = _mTaskGo.transform.FindChild("Icon1/Lbl_Title").GetComponent<UILabel>();
        lbl_Title.text = I18N.T("task_17");
        _mTaskGuideHand.SetActive(false);
        _mTaskContGo.SetActive(false);
        _mTaskIcon2.SetActive(false);
        //主UI飘字界面
        _uifxPower = getChild("MainUIFX/FX_Power");
        _uifxPopu = getChild("MainUIFX/FX_Popu");

        _uifxRes = getChild("MainUIFX/FX_Res");

        // Strength tween replayed by UIFXFinish_Power.
        _uifxPowerText = getElement<TweenScale>(_hidePartail.transform, "Strength");

        //魔法增加
        _mMagicbarSpr = getChild("Top/MagicBar/spr_Inner");
        _mMagicbraTop = _mMagicbarSpr.FindChild("TopWidget");
        // Pay activity button and its label; Set_btn_PayActiv_State shows or hides them.
        _mSprBtnPayActiv = getElement<UISprite>("Top/HidePartail/btn_PayActiv");
        _mLblPayActiv = getElement<UILabel>("Top/HidePartail/btn_PayActiv/lbl_LeftTime");
        _mLblPayActiv.text = I18N.T("first_charge_5");
        SetButtonClickEvent(_mSprBtnPayActiv.gameObject.GetComponent<UIButton>(), Btn_btn_PayActiv);
        // Clicking the task icon opens the task page or claims a reward, and clicking the level-up
        // button runs Btn_clik_LevelUp.
        UIEventListener.Get(_mTaskGo).onClick = Btn_Onclik_OpenTask;
        UIEventListener.Get(_mLevelUpBtnGo).onClick = Btn_clik_LevelUp;

        UIEventListener.Get(_mTaskContGo).onClick = Btn_Onclik_Task_Tips;
        UIEventListener.Get(getElement<Transform>(_hidePartail.transform, "VIP")).onClick = delegate
        {
            UIMgr.Instance.Open(EUIPage.UI_Vip_Interface);
        };

        // 侦听按钮
        SetButtonClickEvent(_btnToMapUi, Btn_ChangeMap);
        // The bottom buttons each toggle their own panel; BtnMission opens the item page.
        SetButtonClickEvent(_btnAlliance, Btn_AlliPanel);
        SetButtonClickEvent(_btnMore, Btn_MorePanel);
        SetButtonClickEvent(_btnMail, Btn_MailPanel);
        SetButtonClickEvent(BtnMission, Btn_ShopPanel);
        // Each resource button passes its resource name as a string so one handler serves all
        // five.
        SetButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Stone"),
            Btn_ShowResPanel, Res_Type.stone.ToString());
        SetButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Wood"), Btn_ShowResPanel,
            Res_Type.wood.ToString());
        SetButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Food"), Btn_ShowResPanel,
            Res_Type.food.ToString());
        SetButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Iron"), Btn_ShowResPanel,
            Res_Type.iron.ToString());
        SetButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Sliver"),
            Btn_ShowResPanel, Res_Type.sliver.ToString());
        SetButtonClickEvent(getElement<UIButton>(_headBaseCity.transform, "spr_Head"),
            BtnEventCityView);
        SetButtonClickEvent(getElement<UIButton>(_headBaseUser.transform, "spr_Head"),
            BtnEventHeroView);
        SetButtonClickEvent(_btnLeagueHelp, BtnEventOpenLeagueHelp);
        SetButtonClickEvent(_btnOnLine, BtnEventOpenSystemOnLine);
        SetButtonClickEvent(BtnOnLine2, BtnEventOpenSystemOnLine);
        // City and magic buff buttons open the buff list with type 0 or 1.
        SetButtonClickEvent(getElement<UIButton>(_buffView, "btn_CityBuff"), BtnBuffNum_City);
        SetButtonClickEvent(getElement<UIButton>(_buffView, "btn_MagicBuff"), BtnBuffNum_Magic);
        SetButtonClickEvent(getElement<UIButton>(_hidePartail.transform, "Strength"),
            BtnStrangth_View);
        // The Gold item is stored in BtnCharge; no click handler is bound to it here.
        BtnCharge = getElement<UIButton>(_hidePartail.transform, "Gold");

        // Chat labels must exist before any chat event arrives, and resource labels are filled
        // right away from the current castle.
        OnInintChat();

        RefreshCastleResInfo();
        Log.I("ui", "after UIMainMenu.InitFields");
    }

    /// <summary>
    /// Lets both activity fold-outs set themselves up again and refreshes the growth fund red
    /// point.
    /// </summary>
    private void RefreshRedPoint()
    {
        if (_foldActivity != null)
            _foldActivity.Initial();
        if (_foldBenefits != null)
            _foldBenefits.Initial();
        DataMgr.Instance.UserData.RefreshGrowthFundRedPoint();
    }

    private void OnFinishedTaskCountChanged()
    {
        Upadte_Task_Count();
    }

    private void OnBriefDataChanged()
    {
        Upadte_Task_Count();
    }

    private void OnLeaveOrJoinAlliance()
    {
        Upadte_Task_Count();
    }

    /// <summary>
    /// Recounts task dots only when VIP starts or ends. The first call stores the current time;
    /// positive to positive and zero to not positive do nothing; positive to not positive stores 0.
    /// The final branch covers a renewal (0 to 3600 recounts and stores 3600) and any stored
    /// negative value other than -1.
    /// </summary>
    private void OnVipTimeChanged()
    {
        if (_time == -1)
        {
            Upadte_Task_Count();
            _time = DataMgr.Instance.UserData.VipTime;
        }
        else if ((_time > 0) && (DataMgr.Instance.UserData.VipTime > 0))
        {
            //这种情况啥也不用做
            return;
        }
        else if ((_time > 0) && (DataMgr.Instance.UserData.VipTime <= 0))
        {
            _time = 0;
            Upadte_Task_Count();
        }
        else if ((_time == 0) && (DataMgr.Instance.UserData.VipTime <= 0))
        {
            //这种情况也不用做任何事
        }
        else
        {
            Upadte_Task_Count();
            _time = DataMgr.Instance.UserData.VipTime;
        }
    }

    //点击活跃度按钮
    protected void ClickLiveNessBtn()
    {
        // Opens the liveness page.
        Log.D("LiveNess UIMainMenu.ClickLiveNessBtn");
        UIMgr.Instance.Open(EUIPage.UI_Live_Ness);
    }


    /// <summary>
    /// Event 0 refreshes the mystical shop page. Event 1 scans the items and, at the first one
    /// priced 0, calls ChangshopText and returns before the end log. Any other event or null data
    /// does nothing.
    /// </summary>
    private void UpdateMysticalResponse(CoreEvent<s2c_mshop_info_ntf> mshopInfoNtf)
    {
        Log.I("net", "recv event UpdateMysticalResponse begin");
        if (mshopInfoNtf.Data != null)
        {
            var data = mshopInfoNtf.Data;
            if (data.@event == 0)
            {
                UIMgr.Instance.FlashMyScicalShop();
                Log.I("神秘商店", "刷新时间到--通知事件类型{0}", 0);
            } else if(data.@event == 1)
            {
                List<PbMShopItemInfo> items = data.item.item;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].cur_price == 0)
                    {
                        UIMgr.Instance.ChangshopText();
                        return;
                    }
                }
            }
        }
        Log.I("net", "recv event UpdateMysticalResponse end");
    }

    /// <summary>
    /// Reaches the shared Mask object under the UI root and resets it to background 1. The tip keys
    /// are cached here because InitTip picks from them on every open. It ends by sending the
    /// startup requests.
    /// </summary>
    void InitCloudMask()
    {
        _maskTransform = GameMgr.Instance.Uiroot.transform.FindChild("Mask");
        _mCloud1 = _maskTransform.FindChild("Bgs/bg1");
        _mCloud2 = _maskTransform.FindChild("Bgs/bg2");
        _mLblCoundTip = _maskTransform.FindChild("Pariticles/lblTips").GetComponent<UILabel>();
        _mCloud1.gameObject.SetActive(true);
        _mCloud2.gameObject.SetActive(false);
        _tipKeys = ConfigMgr.Instance.getTable("loadingkey").Keys.ToList();
        SendRequst();
    }

    /// <summary>
    /// Asks for the friend list and sends an empty league fight help request whose reply goes to
    /// the byte[] overload of LeagueFailedHelpResponse.
    /// </summary>
    private void SendRequst()
    {
        NetMgr.Instance.UINetCastleMsg.Get_PlayerFriend_List_Request(DataMgr.Instance.UserData.UserId,0);

        proto.new_message.c2s_league_fight_help_request c2s_league_fight_help_request = new proto.new_message.c2s_league_fight_help_request();
        byte[] x = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_fight_help_request>(c2s_league_fight_help_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_fight_help_request,x, LeagueFailedHelpResponse);

    }

    //联盟战败
    private void  LeagueFailedHelpResponse(byte[] msg)
    {
        // Opens the league failed help page with the whole record list, only when the reply holds
        // at least one record.
        proto.new_message.s2c_league_fight_help_response lfhr = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_fight_help_response>(msg);
        List<proto.new_message.LeagueFailedHelp> data = lfhr.help_record;
        Log.DTag("发送战败安抚请求回应","队列数{0}", data.Count);
        if (data.Count > 0)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_LeagueFailedHelpUI, data);
        }
    }

    /// <summary>
    /// Another player's march was added, so the city alarm view is recomputed.
    /// </summary>
    private void OnOtherMarchInfoAdd(CoreEvent<int> arg)
    {
        CitySceneMgr.Instance.CityAlarmView();
    }

    /// <summary>
    /// No activity list is passed, so only the level-based and growth fund codes are sent.
    /// </summary>
    private void OnUserLevelChanged(CoreEvent<int> arg)
    {
        int level = arg.Data;
        RefreshActBtns(level);
        RefreshRedPoint();
    }

    /// <summary>
    /// Without a league the war alarm and alliance war effect are both hidden.
    /// </summary>
    protected override void OnNoLeagueNtf()
    {
        base.OnNoLeagueNtf();
        HideAlert2();
    }

    void HideAlert2()
    {
        _fxUiAlliance.SetActive(false);
        _mAlarmGo2.SetActive(false);
    }

    /// <summary>
    /// LeagueId 0 means the user left or the league broke up, so the war alarm is hidden.
    /// ClientAction refreshes the ask button every time, while the share pop check runs only on the
    /// first one. VipLv swaps the head frame sprite when the frame exists.
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);
        switch (context.Att)
        {
            case UserGameDataAtt.LeagueId:
                //离开或者解散联盟
                if (context.UserData.LeagueId == 0)
                {
                    HideAlert2();
                }
                break;
            case UserGameDataAtt.ClientAction:
                ShowAskBtn();
                if (_hasRecvClientAction)
                    return;
                _hasRecvClientAction = true;
                ShowSharePop();
                break;
            case UserGameDataAtt.VipLv:
                if (_sprBox)
                {
                    _sprBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
                }
                break;
        }
    }

    protected override void UserLeagueDataChanged(UserLeagueContext context)
    {
        base.UserLeagueDataChanged(context);
        switch (context.Att)
        {
            // A positive league war count shows the second alarm with the count and turns on the
            // alliance war effect; zero hides both.
            case UserLeagueAtt.LeagueWar_Count:
            {
                //联盟战争通知
                if (context.League.LeagueWar_Count > 0)
                {
                    getElement<UILabel>(_mAlarmGo2, "sprNum/lbl_Num").text = context.League.LeagueWar_Count.ToString();
                    _mAlarmGo2.SetActive(true);
                }
                else
                {
                    _mAlarmGo2.SetActive(false);
                }
                if (context.League.LeagueWar_Count > 0)
                {
                    _fxUiAlliance.SetActive(true);
                }
                else
                {
                    _fxUiAlliance.SetActive(false);
                }
            }
                break;
        }
    }

    /// <summary>
    /// Re-sends each changed activity type as ActDataChanged, then recomputes the activity and
    /// benefit buttons for the user's level with this list.
    /// </summary>
    private void OnActivityListChanged(CoreEvent<List<GameActType>> arg)
    {
        List<GameActType> types = arg.Data;
        for (int i = 0, n = types.Count; i < n; i++)
        {
            EventMgr.Instance.DispatchEvent<GameActType>(new CoreEvent<GameActType>(EventConstant.ActDataChanged,
                types[i]));
        }
        RefreshActBtns(DataMgr.Instance.UserData.Level, types);
    }

    /// <summary>
    /// If the help page is already open the record joins its queue; otherwise the page opens with a
    /// one-item list. Null data is only logged.
    /// </summary>
    private void LeagueFailedHelpResponse(CoreEvent<proto.new_message.LeagueFailedHelp> leagueFaileInfo)
    {
        Log.I("net", "recv event LeagueFailedHelpResponse begin");
        if (leagueFaileInfo.Data != null)
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_LeagueFailedHelpUI) != null)
            {
                UILeagueFailedHelp.Instance.QueueAsks.Enqueue(leagueFaileInfo.Data);
            }
            else
            {
                List<proto.new_message.LeagueFailedHelp> list = new List<proto.new_message.LeagueFailedHelp>();
                list.Add(leagueFaileInfo.Data);
                UIMgr.Instance.OpenWithObj(EUIPage.UI_LeagueFailedHelpUI, list);
            }
        }
        else
        {
            Log.E("当前战败安抚请求数据为空");
        }
        Log.I("net", "recv event LeagueFailedHelpResponse end");
    }

    //打开黑幕
    void On_Open_CloudMask(bool isAutoOpen)
    {
        // A second open while the mask is up does nothing.
        if (_isMasking)
            return;
        // The popup queue is disabled so no startup window shows over the mask; CorEvent_CloseMask
        // turns it back on in the city.
        if (_shower != null)
        {
            _shower.SetEnable(false);
        }
        InitTip();
        _maskTransform.SetActive(true);
        // Random.Range with ints excludes the upper bound, so this picks bg1 or bg2.
        _cloudBg = string.Format("Bgs/bg{0}", UnityEngine.Random.Range(1, 3));
        Bg = _maskTransform.Find(_cloudBg);
        Bg.gameObject.SetActive(true);
        // Both the background and the particle layer are set to render queue 4500.
        Bg.SetMaterialRenderQueue(4500);
        var res = _maskTransform.FindChild("Pariticles/Pariticles");
        res.SetMaterialRenderQueue(4500);
        _isMasking = true;
        // An automatic mask closes itself after 2 seconds and blocks touch for 3; otherwise touch
        // is blocked with 0 and the mask waits for a close call.
        if (isAutoOpen)
        {
            this.Invoke("On_Close_CloudMask", 2);
            UIMgr.Instance.BlockingScreenTouch(3f);
        }
        else
        {
            UIMgr.Instance.BlockingScreenTouch(0f);
        }
    }

    /// <summary>
    /// Shows a random loading tip; Range(0, Count) always yields a valid index for a non-empty
    /// list.
    /// </summary>
    void InitTip()
    {
        int index = UnityEngine.Random.Range(0, _tipKeys.Count);
        _mLblCoundTip.text = I18N.T(_tipKeys[index]);
        _mLblCoundTip.width = 500;
    }

    /// <summary>
    /// Takes the mask down: resets its flag, hides it, lays out the bottom-left grid again and
    /// reports the wait as done. Then it shows a new castle tip once, frees touch, and shows the
    /// city tip once if it was flagged.
    /// </summary>
    void On_Close_CloudMask()
    {
        // Closing twice, for example from both a timed Invoke and an event, only acts once.
        if (!_isMasking)
            return;

        _isMasking = false;

        if (_maskTransform)
        {
            _maskTransform.SetActive(false);
            Bg.SetActive(false);
        }
        else
        {
            Log.ETag("main", "MaskTransform is null");
        }
        if (_btnsBottomLeft != null)
        {
            _btnsBottomLeft.Repos();
        }
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2);

        var castleInfo = DataMgr.CurCastleInfo;
        // A new castle seen in the kingdom scene shows its tip on the castle's land once, and
        // IsNew is cleared so it never shows again.
        if (castleInfo.IsNew && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            Vctor2 vec2 = castleInfo.Pos;
            if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(vec2))
            {
                KLandMgr mgr = KindomSceneMgr.Instance.m_Kland_Dic[vec2];
                NewCastleTip tip = new NewCastleTip(mgr.transform);
                tip.ShowTip();
            }
            castleInfo.IsNew = false;
        }

        UIMgr.Instance.FreeScreenTouch();

        // The per-user "{userId}_showCityTip" key is one-shot: a positive value is reset to 0 and
        // the city tip shown; otherwise the tip is hidden.
        int showCityTip = PlayerPrefs.GetInt(string.Format("{0}_showCityTip", DataMgr.Instance.UserData.UserId), 0);
        if (showCityTip > 0)
        {
            PlayerPrefs.SetInt(string.Format("{0}_showCityTip", DataMgr.Instance.UserData.UserId), 0);
            OnShowMainMenuTip(true);
        } else
        {
            OnShowMainMenuTip(false);
        }
    }

    /// <summary>
    /// Lighter close: it hides the mask and reports the wait, but leaves the background, touch
    /// blocking and tips as they are.
    /// </summary>
    void On_AutoCloseCloudMask()
    {
        _isMasking = false;
        _maskTransform.SetActive(false);
        if (_btnsBottomLeft != null)
        {
            _btnsBottomLeft.Repos();
        }
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2);
    }

    /// <summary>
    /// Called by name through Invoke in OnOpenCloudMask.
    /// </summary>
    void CamZoom()
    {
        CitySceneMgr.Instance.MainCameraIn();
    }

    void CamZoom_Out()
    {
        CitySceneMgr.Instance.MainCameraOut();
    }

    void Set_KingDom_Cam_Smooth()
    {
        KindomSceneMgr.Instance.m_CameraDrag.Set_distance_Smooth();
    }

    /// <summary>
    /// Power label, looked up lazily on first use.
    /// </summary>
    UILabel _power;

    /// <summary>
    /// Shows the new power with thousand separators, and opens the power-up popup when it rose.
    /// Example: label "1,200" and power 1500 ("1,500") differ, old 1200 parses with commas
    /// stripped, 1500 &gt; 1200, so the popup opens with "1200". A label of "0", as before the
    /// first fill, never opens the popup.
    /// </summary>
    void RefreshPower()
    {
        if (_power == null)
            _power = getElement<UILabel>(_hidePartail.transform, "Strength/lbl_Num");
        if (_power.text != "0")
        {
            if (_power.text != DataMgr.Instance.UserData.Power.ToString("N0"))
            {
                int oldPower = int.Parse(_power.text.Replace(",", string.Empty));
                if (DataMgr.Instance.UserData.Power > oldPower)
                {
                    UIMgr.Instance.OpenWithString(EUIPage.Ui_ShowPower, _power.text.Replace(",", string.Empty));
                }
            }
        }
        _power.text = DataMgr.Instance.UserData.Power.ToString("N0");
    }

    /// <summary>
    /// Fills the VIP level, power, gold and user level, tints the VIP badge black once VIP time has
    /// run out, and refreshes the join-alliance hint. It then restarts the one-second timer that
    /// lights FX_full while stored hero points do not exceed the current ones.
    /// </summary>
    void RefreshAccountView()
    {
        // Nothing can be filled before InitFields has found HidePartail.
        if (_hidePartail == null)
            return;
        try
        {
            getElement<UILabel>(_hidePartail.transform, "VIP/lbl_Num").text =
                DataMgr.Instance.UserData.VipLv.ToString();
            RefreshPower();
            getElement<UILabel>(_hidePartail.transform, "Gold/lbl_Num").text =
                string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
            getElement<UILabel>(_headBaseUser.transform, "PlayerLv/lbl_LvNum").text =
                DataMgr.Instance.UserData.Level.ToString();
            getElement<UISprite>(_hidePartail.transform, "VIP").color = Color.white;
            if (DataMgr.Instance.UserData.VipTime <= 0)
            {
                getElement<UISprite>(_hidePartail.transform, "VIP").color = Color.black;
            }

            ShowBtnAddAlliance();
        }
        catch
        {
            Log.ETag("ui", "RefreshAccountView fail");
        }

        // The old timer is cleared first so repeated refreshes never stack timers.
        TimerUtil.ClearTimer(_timeidHp);
        _timeidHp = TimerUtil.SetCountdownRepeat(-1, 1f, () =>
        {
            try
            {
                bool notify1 = DataMgr.Instance.UserData.HeroPoint.StoreNum <= DataMgr.Instance.UserData.HeroPoint.CurrentNum;
                getElement<Transform>(_headBaseUser.transform, "FX_full").gameObject.SetActive(notify1);
            }
            catch
            {
                Log.ETag("ui", "RefreshAccountView SetCountdownRepeat fail");
            }
        });
    }


    /// <summary>
    /// Applies the current castle's face to the castle head sprite and button and writes its level.
    /// </summary>
    void RefreshCastleLv()
    {
        if (_headBaseCity == null)
            return;
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo != null)
        {
            var uis = getElement<UISprite>(_headBaseCity.transform, "spr_Head");
            cInfo.SetCastleFace(uis);
            cInfo.SetCastleFace(getElement<UIButton>(_headBaseCity.transform, "spr_Head"));
            getElement<UILabel>(_headBaseCity.transform, "CityLv/lbl_LvNum").text =
                cInfo.Level.ToString();
        }
    }

    /// <summary>
    /// A castle with no race hides the flag; otherwise the flag sprite comes from the city_race
    /// table by race number.
    /// </summary>
    void RefreshCastleRaceFlag()
    {
        if (_racePic == null)
            return;
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo != null)
        {
            if (cInfo.Race == RaceType.none)
                _racePic.gameObject.SetActive(false);
            else
            {
                _racePic.spriteName = ConfigMgr.Instance.getValue((int)(cInfo.Race), "flagTitle", "city_race");
                _racePic.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Writes all five resource amounts of the current castle; food turns red when its output is
    /// zero or below. It ends by refreshing the magic bar, which reads the same castle.
    /// </summary>
    void RefreshCastleResInfo()
    {
        if (_resStone == null)
            return;
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo != null)
        {
            _resStone.text = UIUsefulTool.NumberFormat(cInfo.Res_stone.CurrentNum);

            _resWood.text = UIUsefulTool.NumberFormat(cInfo.Res_wood.CurrentNum);

            _resIron.text = UIUsefulTool.NumberFormat(cInfo.Res_iron.CurrentNum);

            _resFood.text = UIUsefulTool.NumberFormat(cInfo.Res_food.CurrentNum);
            _resFood.color = cInfo.Res_food.OutputNum <= 0 ? Color.red : Color.white;

            _resSliver.text = UIUsefulTool.NumberFormat(cInfo.Res_sliver.CurrentNum);

            UpdateMagicView(cInfo);
        }
    }

    //刷新粮食消耗
    void RefreshOutFood()
    {
        // Only runs while food output is negative. It spawns one floating food figure under the
        // first resource, in order food, wood, stone, iron, silver, whose amount is above its
        // protected amount. Example: food 500 with protect 1000 fails, wood 3000 with protect 2000
        // passes, so the figure floats under wood.
        if (_resFood == null)
            return;
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo != null && cInfo.Res_food.OutputNum < 0)
        {
            if (cInfo.Res_food.CurrentNum > cInfo.Res_food.ProtectNum)
            {
                RefreshOutFood(_resFood.transform.parent, cInfo);
            }
            if (cInfo.Res_food.CurrentNum <= cInfo.Res_food.ProtectNum)
            {
                if (cInfo.Res_wood.CurrentNum > cInfo.Res_wood.ProtectNum)
                {
                    RefreshOutFood(_resWood.transform.parent, cInfo);
                }
                if (cInfo.Res_wood.CurrentNum <= cInfo.Res_wood.ProtectNum)
                {
                    if (cInfo.Res_stone.CurrentNum > cInfo.Res_stone.ProtectNum)
                    {
                        RefreshOutFood(_resStone.transform.parent, cInfo);
                    }
                    if (cInfo.Res_stone.CurrentNum <= cInfo.Res_stone.ProtectNum)
                    {
                        if (cInfo.Res_iron.CurrentNum > cInfo.Res_iron.ProtectNum)
                        {
                            RefreshOutFood(_resIron.transform.parent, cInfo);
                        }
                        if (cInfo.Res_iron.CurrentNum <= cInfo.Res_iron.ProtectNum &&
                            cInfo.Res_sliver.CurrentNum > cInfo.Res_sliver.ProtectNum)
                        {
                            RefreshOutFood(_resSliver.transform.parent, cInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clones the resource button as a floating figure beside it, writes the food output divided by
    /// 60 in red, then moves it to y -100 over 1.5 s and destroys it. The anchor is removed so it
    /// can move, collider and button are removed so it takes no clicks, and it fades to 0 over 0.7
    /// s after a 0.8 s delay.
    /// </summary>
    void RefreshOutFood(Transform parent, UserCastleInfo cInfo)
    {
        var outFood = parent.InstantiateObj();
        if (outFood != null)
        {
            outFood.transform.SetParent(parent.transform.parent, false);

            outFood.GetComponent<UIAnchor>().DestroyImmediateComponent();
            outFood.GetComponentInChildren<UILabel>().text = UIUsefulTool.NumFormat(cInfo.Res_food.OutputNum / 60);

            outFood.transform.DOLocalMoveY(-100, 1.5f).SetEase(Ease.Linear)
                .OnComplete(() => { outFood.DestroyImmediateObj(); });

            var aniGo = outFood.GetComponent<UIWidget>();
            outFood.collider.enabled = false;
            outFood.GetComponent<UIButton>().DestroyImmediateComponent();

            DOTween.To(() => aniGo.alpha, x => aniGo.alpha = x, 0, 0.7f).SetDelay(0.8f).SetEase(Ease.Linear);
            outFood.GetComponentInChildren<UILabel>().color = Color.red;
        }
    }

    /// <summary>
    /// Hides the number at zero or below and shows it for any positive count.
    /// </summary>
    void SetCityBuffNum(int num)
    {
        if (_lblCityBuffNum)
        {
            _lblCityBuffNum.transform.SetActive(num > 0);
            _lblCityBuffNum.text = num.ToString();
        }
        else
        {
            Log.ETag("ui", "_lblCityBuffNum is null");
        }
    }

    void SetMagicBuffNum(int num)
    {
        if (_lblMagicBuffNum)
        {
            _lblMagicBuffNum.transform.SetActive(num > 0);
            _lblMagicBuffNum.text = num.ToString();
        }
        else
        {
            Log.ETag("ui", "_lblMagicBuffNum is null");
        }
    }

    /// <summary>
    /// Type 1 is the city buff and type 2 the magic buff. A positive value shows the count and asks
    /// the server for buff details (0 city, 1 magic). Zero clears the city buff state or hides the
    /// magic debuff effect. Other types are logged and ignored.
    /// </summary>
    void SetBuffViewNum(KeyValuePair<int, int> pair)
    {
        int type = pair.Key;
        int value = pair.Value;
        Log.I("ui", "begin SetBuffViewNum type {0} value {1}", type, value);
        if (type == 1)
        {
            SetCityBuffNum(value);
            if (value > 0)
            {
                NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
            }
            else
            {
                NetMgr.Instance.UINetCastleMsg.ClearCityBuffState(DataMgr.CCastleGuid);
            }
        }
        else if (type == 2)
        {
            SetMagicBuffNum(value);
            if (value > 0)
            {
                NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 1);
            }
            else
            {
                _isShowMagicDebuff = false;
                getChild("Top/buff_View/btn_MagicBuff/DebuffEffect").gameObject.SetActive(false);
            }
        }
        Log.I("ui", "end SetBuffViewNum");
    }

    void EnableBuffVewNum(bool enable)
    {
        _buffView.gameObject.SetActive(enable);
    }

    /// <summary>
    /// Values below NewBiHeroState hide the hero button, anything else makes it clickable, and the
    /// grid is laid out again.
    /// </summary>
    void EnableBuffVewNum(int newHero)
    {
        Log.I("ui", "begin EnableBuffVewNum {0}", newHero);
        if (_btnsBottomLeft != null)
        {
            _btnsBottomLeft.Toggle(UiBottomLeftBtn.Hero,
                newHero < NewBiHeroState ? UiBottomLeftBtn.Invisible : UiBottomLeftBtn.Clickable, true);
        }
        Log.I("ui", "end EnableBuffVewNum {0}", newHero);
    }

    /// <summary>
    /// Closes the activity and benefit fold-outs before a bottom button acts; the Fb fold-out is
    /// left open.
    /// </summary>
    private void CloseFoldOut()
    {
        if (_foldActivity.HasOpen)
            _foldActivity.Close();
        if (_foldBenefits.HasOpen)
            _foldBenefits.Close();
    }

    /// <summary>
    /// Ignored during a listed guide step. Otherwise it leaves the kingdom UI and, when a castle is
    /// known, aims the jump at the castle's position, toggles the scene through ChangeScence and
    /// resets the kingdom id to the user's own.
    /// </summary>
    void Btn_ChangeMap()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        CloseFoldOut();
        Log.I("ui", "begin Btn_ChangeMap");
        //离开主UI
        UIMgr.Instance.Close(EUIPage.UI_Kingdom);
        var castleInfo = DataMgr.CurCastleInfo;
        if (castleInfo != null)
        {
            VecTiaozhuan = castleInfo.Pos;
            ChangeScence();
            DataMgr.CKingID = DataMgr.Instance.UserData.KingId;
        }

        // During a guide drama the hidden UI is brought back through RaiseRecoverUI.
        if (GuideDramaMgr.IsGuideDramaing)
        {
            EventSysteam.RaiseRecoverUI();
        }
        Log.I("ui", "end Btn_ChangeMap");
    }

    /// <summary>
    /// After a language change the activity buttons, buff button texts and alarm view are redone
    /// and the league info is fetched again.
    /// </summary>
    protected override void handleLanguage()
    {
        base.handleLanguage();
        RefreshActBtns(DataMgr.Instance.UserData.Level);
        SetButtonText("Top/buff_View/btn_CityBuff", "btn6");
        SetButtonText("Top/buff_View/btn_MagicBuff", "btn7");
        CitySceneMgr.Instance.CityAlarmView();
        NetMgr.Instance.UINetAlliaceMsg.Get_SelfLeagueinfo();
    }

    private Transform _kingDonFalg;
    private Transform _allianFalg;

    #region 重写底部点击函数

    /// <summary>
    /// Toggles between the kingdom and the city on _btnMapPressed. Open panels are closed and the
    /// alliance button restored first. If the map button was not pressed, the scene changes to the
    /// kingdom at VecTiaozhuan and the map button is raised, relabeled and recorded; otherwise the
    /// scene returns to the city and the record is cleared. Example: from the city it goes to the
    /// kingdom and leaves the flag true.
    /// </summary>
    public void ChangeScence()
    {
        Log.I("ui", "begin ChangeScence BtnMapPressed:{0}", _btnMapPressed);
        ResetBottomBtns();
        BtnMoveDown(false, _btnAlliance.gameObject, BottomBtnMove, I18N.T("player_info_4"),
            "Btn_LianMeng");
        _mAllianceBtnState.SetActive(true);
        _btnAlliPressed = false;
        if (!_btnMapPressed)
        {
            BtnMoveDown(true, _btnToMapUi.gameObject, BottomBtnMove, I18N.T("btn_city_23"), "Btn_ChengChi");
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_KingDom, VecTiaozhuan);
            _btnRecord = _btnToMapUi;
        }
        else
        {
            BtnMoveDown(false, _btnToMapUi.gameObject, BottomBtnMove, I18N.T("btn_city_22"), "Btn_Ditu");
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
            _btnRecord = null;
        }
        _btnMapPressed = !_btnMapPressed;
        Log.I("ui", "end ChangeScence BtnMapPressed:{0}", _btnMapPressed);
    }

    /// <summary>
    /// Called by name one second after ChangMap_Event: every panel is cleared at once, the top bar
    /// is matched to the new scene and the leave-map event is sent.
    /// </summary>
    private void OnChangeMap()
    {
        //关闭全部界面
        UIMgr.Instance.ClearUIPanel(0f);
        ToMapUiHideItem();
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventConstant.Player_Leave_Map_Event, true));
    }
    #endregion

    //显示调整
    private void ToMapUiHideItem()
    {
        // City shows the user head and the city-only items with top sprite Box1; kingdom shows the
        // castle head with Box2 and opens the kingdom UI unless a guide drama runs; any other
        // scene shows the castle head and keeps the sprite.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            _hidePartail.SetActive(true);
            _headBaseUser.SetActive(true);
            _headBaseCity.SetActive(false);
            _uiTopBg.spriteName = "Spr_Main_DingBu_Box1";

            UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        }
        else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            _hidePartail.SetActive(false);
            _headBaseUser.SetActive(false);
            _headBaseCity.SetActive(true);
            _uiTopBg.spriteName = "Spr_Main_DingBu_Box2";
            if (!GuideDramaMgr.IsGuideDramaing)
            {
                UIMgr.Instance.Open(EUIPage.UI_Kingdom);
            }
        }
        else
        {
            _hidePartail.SetActive(false);
            _headBaseUser.SetActive(false);
            _headBaseCity.SetActive(true);
        }
//缩放正负一,避免缩放中出现中间的小留白
        int h = Mathf.RoundToInt(_uiTopBg.pixelSize * (_uiTopBg.GetAtlasSprite().height
                                                       + _uiTopBg.GetAtlasSprite().paddingTop
                                                       + _uiTopBg.GetAtlasSprite().paddingBottom));
        // An odd height is rounded up to even. Example: pixel size times sprite height plus
        // padding gives 75.4, rounded to 75 and raised to 76.
        if ((h & 1) == 1)
            h++;
        _uiTopBg.height = h;
    }

    /// <summary>
    /// Toggles the alliance panel. When pressed, it opens the new-alliance page if the user has no
    /// league. Otherwise, when a league castle state is set but its build data is not loaded yet,
    /// it only requests the castle data; else it switches to the alliance scene. When released, it
    /// returns from the alliance scene to the city, or closes the alliance pages.
    /// </summary>
    void Btn_AlliPanel()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        CloseFoldOut();
        // Any other open bottom panel is closed first; when this button is already the open one,
        // the reset is skipped so no recursion happens.
        if (_curShowBtn != BttomBtnAlliance)
            ResetBottomBtns();
        if (_btnAlliPressed == false)
        {
            //小红点
            _mAllianceBtnState.SetActive(false);
            //按下坐标
            BtnMoveDown(true, _btnAlliance.gameObject, BottomBtnMove);
            _btnAlliPressed = true;
            _curShowBtn = BttomBtnAlliance;

            int SelfLeagueID = DataMgr.Instance.LeagueData.SelfLeagueID;
            if (SelfLeagueID == 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_AllianceNew);
            }
            else
            {
                // A nonzero league castle state needs the castle build data loaded before the
                // scene can change.
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 0)
                {
                    if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle == null ||
                        DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic == null)
                    {
                        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(SelfLeagueID);
                    }
                    else
                    {
                        SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
                    }
                }
                else
                {
                    SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
                }

                //同时弹起地图按钮
                BtnMoveDown(false, _btnToMapUi.gameObject, BottomBtnMove,
                    I18N.T("btn_city_22"), "Btn_Ditu");
                // The alliance button is raised a second time with the scene label and sprite;
                // BtnMoveDown sees its highlight already on and does not move it again, and the
                // button becomes the scene marker.
                _btnMapPressed = false;
                BtnMoveDown(true, _btnAlliance.gameObject, BottomBtnMove, I18N.T("btn_city_23"),
                    "Btn_ChengChi");
                _btnRecord = _btnAlliance;
            }
        }
        else
        {
            //小红点
            _mAllianceBtnState.SetActive(true);
            //是否回到初始坐标
            BtnMoveDown(false, _btnAlliance.gameObject, BottomBtnMove);
            // Releasing inside the alliance scene returns to the city and restores both buttons;
            // releasing elsewhere only closes the alliance pages.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
            {
                //场景回退
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
                //还原地图按钮的状态
                BtnMoveDown(false, _btnToMapUi.gameObject, BottomBtnMove, I18N.T("btn_city_22"),
                    "Btn_Ditu");
                _btnMapPressed = false;
                //联盟回退
                BtnMoveDown(false, _btnAlliance.gameObject, BottomBtnMove, I18N.T("player_info_4"),
                    "Btn_LianMeng");
                _btnRecord = null;
            }
            else
            {
                UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
                UIMgr.Instance.Close(EUIPage.UI_AllianceNew);
            }
            _btnAlliPressed = false;
            _curShowBtn = BttomBtnNull;
        }
    }

    /// <summary>
    /// Toggles the More menu. Opening closes the alliance and task pages first; closing lowers the
    /// button and raises the recorded scene button again.
    /// </summary>
    void Btn_MorePanel()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        CloseFoldOut();
        if (_curShowBtn != BttomBtnMenu)
            ResetBottomBtns();
        if (_btnMorePressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Close(EUIPage.UI_TaskEnter);
            BtnMoveDown(true, _btnMore.gameObject, BottomBtnMove);
            UIMgr.Instance.Open(EUIPage.UI_MoreMenu);
            _btnMorePressed = true;
            _curShowBtn = BttomBtnMenu;
        }
        else
        {
            BtnMoveDown(false, _btnMore.gameObject, BottomBtnMove);
            UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
            _btnMorePressed = false;
            _curShowBtn = BttomBtnNull;
            // The scene marker was lowered by the reset when this panel opened, so it is raised
            // again here.
            if (_btnRecord != null)
            {
                BtnMoveDown(true, _btnRecord.gameObject, BottomBtnMove);
            }
        }
    }

    /// <summary>
    /// Toggles the mail button. Opening opens no page here; it only asks the server for all mail
    /// types. Closing closes the mail page and restores the scene marker.
    /// </summary>
    void Btn_MailPanel()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        CloseFoldOut();
        if (_curShowBtn != BttomBtnMail)
            ResetBottomBtns();
        if (_btnMailPressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            BtnMoveDown(true, _btnMail.gameObject, BottomBtnMove);
            _btnMailPressed = true;
            _curShowBtn = BttomBtnMail;
            Log.I("mail", "请求所有邮件类型");
            NetMgr.Instance.UINetEmailMsgNew.Get_type_mail_EX_request();
        }
        else
        {
            BtnMoveDown(false, _btnMail.gameObject, BottomBtnMove);
            _btnMailPressed = false;
            _curShowBtn = BttomBtnNull;
            UIMgr.Instance.Close(EUIPage.UI_Email_Total);
            if (_btnRecord != null)
            {
                BtnMoveDown(true, _btnRecord.gameObject, BottomBtnMove);
            }
        }
    }

    /// <summary>
    /// Open item page means this routes through the Btn_ShopPanel toggle to close it; otherwise the
    /// shop data is reloaded and the backpack opens without touching the bottom buttons.
    /// </summary>
    void Btn_OC_ShopPanel()
    {
        if (UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) != null)
        {
            Btn_ShopPanel();
        }
        else
        {
            ItemMgr.Instance.RechangeShopTableData();
            ItemMgr.Instance.DisposeShopData();
            UIMgr.Instance.OpenWithObj(EUIPage.UI_ItemMain,
                new Vctor2(OpenItemType.Backpack, UIItemMain_ItemType.Func_Item));
        }
    }

    /// <summary>
    /// Toggles the item page on BtnMission the same way as the other panels; closing also has
    /// DataMgr close its space page.
    /// </summary>
    void Btn_ShopPanel()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        CloseFoldOut();
        if (_curShowBtn != BttomBtnBag)
            ResetBottomBtns();
        if (_btnMisoPressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            ItemMgr.Instance.RechangeShopTableData();
            ItemMgr.Instance.DisposeShopData();
            UIMgr.Instance.OpenWithObj(EUIPage.UI_ItemMain, new Vctor2(OpenItemType.Backpack, UIItemMain_ItemType.Func_Item));
            BtnMoveDown(true, BtnMission.gameObject, BottomBtnMove);
            _btnMisoPressed = true;
            _curShowBtn = BttomBtnBag;
        }
        else
        {
            BtnMoveDown(false, BtnMission.gameObject, BottomBtnMove);
            _btnMisoPressed = false;
            _curShowBtn = BttomBtnNull;
            UIMgr.Instance.Close(EUIPage.UI_ItemMain);
            DataMgr.Instance.CloseSpacePage();
            if (_btnRecord != null)
            {
                BtnMoveDown(true, _btnRecord.gameObject, BottomBtnMove);
            }
        }
    }

    /// <summary>
    /// 重置主菜单给打开的按钮
    /// </summary>
    private void ResetBottomBtns()
    {
        // Lowers all five buttons; BtnMoveDown's highlight check keeps buttons that are already
        // down from moving again.
        OnPressRestore();
        // Calling the open panel's own handler closes it; that handler finds _curShowBtn equal to
        // its own value, so it does not call back into this method. The alliance button has no
        // case here and is handled by the check below, and only outside the alliance scene so that
        // scene is not left.
        if (_curShowBtn != BttomBtnNull)
        {
            switch (_curShowBtn)
            {
                case BttomBtnMenu:
                    Btn_MorePanel();
                    break;
                case BttomBtnMail:
                    Btn_MailPanel();
                    break;
                case BttomBtnBag:
                    Btn_ShopPanel();
                    break;
            }
            if (_btnAlliPressed && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_Alliance)
            {
                Btn_AlliPanel();
            }
        }
        // Left at none even if a handler returned early during a guide step.
        _curShowBtn = BttomBtnNull;
    }

    /// <summary>
    /// 主菜单菜单按钮动画
    /// </summary>
    /// <param name="isDown">是否缩下去</param>
    /// <param name="btn">缩下去的主菜单按钮</param>
    /// <param name="dis">缩下去的高度</param>
    /// <param name="tag">显示在按钮上的文字</param>
    /// <param name="pic">按钮的普通状态图片</param>
    private void BtnMoveDown(bool isDown, GameObject btn, int dis, string tag = null, string pic = null)
    {
        // Example: pos.y 100, isDown true, highlight off moves the button to 105 and turns the
        // highlight on; a second true call leaves it at 105. A button without a spr_HighLight
        // child moves on every call.
        var pos = btn.transform.localPosition;
        Transform high = btn.transform.FindChild("spr_HighLight");
        // The move is relative. isDown raises the button by dis and not-down lowers it by dis; a
        // button whose highlight already shows that side is not moved again.
        if (high == null || high.gameObject.activeSelf != isDown)
        {
            pos.y = isDown ? pos.y + dis : pos.y - dis;
            btn.transform.localPosition = pos;
        }
        if (high != null)
        {
            high.gameObject.SetActive(isDown);
        }
        // The label and sprite change only when given; most calls leave them as they are.
        if (tag != null)
        {
            btn.transform.FindChild("Label").GetComponent<UILabel>().text = tag;
        }

        if (pic != null)
        {
            btn.GetComponent<UIButton>().normalSprite = pic;
        }
    }

    #region 任务条回应

    IEnumerator TimeBarFinished(BaseBar bar)
    {
        // One frame is yielded, then passed time is set to the full length, so the bar reads as
        // complete for the type-specific handling. Set before the wait, the bar's own next tick
        // would run past its end and reset it to idle (a research's tech cleared) first.
        yield return null;

        // Every type ends with a TimeBarReset event, after the switch below.
        bar.PassSeds = bar.Seconds;
        switch (bar.Type)
        {
            // Building reports the wait done with the build id, finishes the building, and removes
            // both free-speed effects from its land.
            case TimeQueueType.Building:
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 0,
                    bar.BuildInfo.BuildID);
                BarFinish_Building(bar);
                UIMgr.Instance.Remove_Build_FX(bar.BuildInfo.LandID, "FXFree");
                UIMgr.Instance.Remove_Build_FX(bar.BuildInfo.LandID, "FXFreeAlliance");
                break;
            case TimeQueueType.Troop:
                EventSysteam.Raise_TrainingComplete(bar.Extend);
                BarFinish_Troop_Trap(bar);
                break;
            case TimeQueueType.Trap:
            case TimeQueueType.Recover_Trap:
                BarFinish_Troop_Trap(bar);
                break;
            // Finished healing removes the alliance help effect from every hospital of the current
            // castle.
            case TimeQueueType.Recover_Troop:
                var buildInfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_hospital);
                for (var i = 0; i < buildInfos.Count; i++)
                {
                    UIMgr.Instance.Remove_Build_FX(buildInfos[i].LandID, "FXFreeAlliance");
                }
                BarFinish_Troop_Trap(bar);
                break;
            // Equip bars need nothing beyond the reset event.
            case TimeQueueType.Equip:
                break;
            case TimeQueueType.Develop:
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 0,
                    bar.BarId);
                BarFinish_Develop(bar);
                // Research effects sit on the highest-level institute, so its land is used.
                int land = DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(BuildingType.btype_institute).LandID;
                UIMgr.Instance.Remove_Build_FX(land, "FXFree");
                UIMgr.Instance.Remove_Build_FX(land, "FXFreeAlliance");
                break;
            case TimeQueueType.UnlockLand:
                BarFinish_Unlockland(bar);
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 0,
                    bar.BarId);
                break;
        }

        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventType.TimeBarReset, bar));
    }

    //建筑完成
    private void BarFinish_Building(BaseBar mbar)
    {
        // A finished demolition only clears the building and notifies in the city scene. A
        // finished build or upgrade picks title key 30 or 36, sets the building back to normal and
        // stores it; only in the city is the view, level-up effect and workshop land updated. Work
        // time is refreshed for any state other than destroy.
        Log.DTag("progressbar", "BarFinish_Building:{0}", mbar);
        NotifyInfo notifyCall = null;
        var bar = mbar;
        var cInfo = bar.BuildInfo;
        Log.I("progressbar", "build state:{0}", cInfo.State);
        if (cInfo.State == buildState.destroy) ///拆除完成
        {
            //地图界面，清理地图，更新数据
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                CitySceneMgr.Instance.ClearCityBuild(bar.CGuID, cInfo.LandID, true);
                //提示
                notifyCall = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("31"), mbar.TipContent, true, NotifyPos.Middle);
            }
        }
        else
        {
            //建造，升级完成
            if (cInfo.State == buildState.creating)
            {
                notifyCall = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("30"), mbar.TipContent, true, NotifyPos.Middle);
            }
            else if (cInfo.State == buildState.updating)
            {
                notifyCall = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("36"), mbar.TipContent, true, NotifyPos.Middle);
            }
            // A bar whose building was already normal sends no notice, since neither title branch
            // set one.
            cInfo.State = buildState.normal;
            if (DataMgr.Instance.SetCityBuilding(bar.CGuID, cInfo))
            {
                if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
                {
                    CitySceneMgr.Instance.SetBuildingView(bar.CGuID, cInfo.LandID);
                    CitySceneMgr.Instance.SetBuildLvUpEffect(cInfo.BuildID, cInfo.LandID);

                    City_Change_Check();
                    WorkShopMgr.Instance.AddLand(bar.CGuID, cInfo.LandID, cInfo.BuildID);
                }
                else
                {
                    Log.DTag("castle", "current not in cityscene ignore setcitybuilding");
                }
            }
            else
            {
                Log.DTag("castle", "SetCityBuilding fail CGuID:{0} buildid:{1}", bar.CGuID,
                    cInfo.BuildID);
            }
            //刷新work需要的时间

            NetMgr.Instance.UINetCastleMsg.UpdateWorkTime(bar.CGuID, cInfo.BuildID);
        }

        if (notifyCall != null)
            UIMgr.Instance.AddMainUINotify(notifyCall);
    }

    //征兵 or 修复完成
    private void BarFinish_Troop_Trap(BaseBar bar)
    {
        // Troop uses key 32, trap 33, and both recover types 37; any other type leaves an empty
        // title. The troop counters are refreshed through CreateArmy and UpdateTroopNum.
        var txt = string.Empty;
        switch (bar.Type)
        {
            case TimeQueueType.Troop:
                txt = I18N.T("32");
                break;
            case TimeQueueType.Trap:
                txt = I18N.T("33");
                break;
            case TimeQueueType.Recover_Troop:
                txt = I18N.T("37");
                break;
            case TimeQueueType.Recover_Trap:
                txt = I18N.T("37");
                break;
        }
        NotifyInfo notifyCall = new NotifyInfo(NotifyPicture.Null, txt, bar.TipContent, true);
        UIMgr.Instance.AddMainUINotify(notifyCall);
        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventType.CreateArmy, bar));
        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventType.UpdateTroopNum, bar));
    }

    //解锁
    private void BarFinish_Unlockland(BaseBar bar)
    {
        // Title and text both use key 38. The land is set to waiting when found, the lock tag is
        // set even when it is not found, and the bar carries the fresh land info into
        // UnlockLandEnd.
        NotifyInfo notifyCall = new NotifyInfo(NotifyPicture.Null, I18N.T("38"), I18N.T("38"), true);
        UIMgr.Instance.AddMainUINotify(notifyCall);
        var cInfo = DataMgr.Instance.GetCityLandInfo(bar.CGuID, bar.LandInfo.LandID);
        if (cInfo != null)
        {
            cInfo.SetState(landState.wait);
        }

        UIMgr.Instance.SetLocklandTag(cInfo);
        bar.LandInfo = cInfo;
        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventType.UnlockLandEnd, bar));

        Add_GridBuildTips(TimeQueueType.UnlockLand, 0);
    }

    //研究完成
    private void BarFinish_Develop(BaseBar bar)
    {
        // Only a bar with tip text changes tech data: the bar's own tech info rises one level, its
        // state is set to 1 and it is stored back in TechMgr before UpCityTech is sent.
        if (!string.IsNullOrEmpty(bar.TipContent))
        {
            NotifyInfo notifyCall = new NotifyInfo(NotifyPicture.Null, I18N.T("35"), bar.TipContent, true);
            UIMgr.Instance.AddMainUINotify(notifyCall);
            CityTechInfo techInfo = bar.TechInfo;
            techInfo.Level++;
            techInfo.ReseState = 1;
            DataMgr.Instance.TechMgr.AddTechInfo(techInfo);
            EventMgr.Instance.DispatchEvent<CityTechInfo>(new CoreEvent<CityTechInfo>(EventType.UpCityTech,
                techInfo));
        }
    }
    #endregion

    #region 有关建造栏的方法

    /// <summary>
    /// Kept empty; UnlockLand finishes still call it.
    /// </summary>
    private void Add_GridBuildTips(TimeQueueType type, int addCount)
    {
    }
    #endregion

    /// <summary>
    /// After a building change, asks for the healing troop and trap queues and the sign-in info.
    /// </summary>
    private void City_Change_Check()
    {
        Log.DTag("castle", "City_Change_Check");
        Check_Unlock_Land();
        //伤兵回城提示
		NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request (DataMgr.CCastleGuid,TimeQueueType.Recover_Troop);
		// Trap recovery is asked for separately from troop recovery.
		NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request (DataMgr.CCastleGuid,TimeQueueType.Recover_Trap);
		NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request ();
    }

    private void Check_Unlock_Land()
    {
    }

    #region 我的城市tasklist列表


    #region 一键升级

    /// <summary>
    /// A finished task takes priority and puts the panel in reward mode with Icon2; otherwise the
    /// first open task is shown with Icon1. With no task at all the panel is hidden and the task
    /// list is requested.
    /// </summary>
    private void Update_Task_Panel()
    {
        int taskId = DataMgr.Instance.TaskMgr.FirstFinishedTask;
        if (taskId > 0)
        {
            _mRewardType = true;
            _mTaskIcon1.SetActive(false);
            _mTaskIcon2.SetActive(true);
        }
        else
        {
            _mRewardType = false;
            _mTaskIcon1.SetActive(true);
            _mTaskIcon2.SetActive(false);
            taskId = DataMgr.Instance.TaskMgr.GetFirstTask();
        }
        if (taskId == 0)
        {
            _mTaskContGo.SetActive(false);
            Log.ETag("task", "没有推荐任务,{0},name:{1}",taskId,_mTaskContGo.name);
            if (!_mTaskAsked)
            {
                _mTaskAsked = true;
                NetMgr.Instance.UINetMsgTask.Empire_Task_request(0);
            }
            return;
        }
        // A found task clears the flag so a later empty state may request again.
        _mTaskAsked = false;
        // The id is stored in the object's name for ClickTask, and the task name is shortened with
        // GetStr(36, "...").
        _mTaskContGo.name = taskId.ToString();
        _mTaskContGo.SetActive(true);
        _mTaskCont.text = (I18N.T(ConfigMgr.Instance.getValue(taskId, "key_name", "task_empire")))
            .GetStr(36, "...");
    }

    /// <summary>
    /// Scales InfoPan back to full size over 0.5 s.
    /// </summary>
    private void Tween_GameObject_S0()
    {
        iTween.ScaleTo(_mTaskContGo.gameObject, new Vector3(1f, 1f, 1f), 0.5f);
    }

    /// <summary>
    /// Flattens InfoPan vertically over 0.5 s.
    /// </summary>
    private void Tween_GameObject_S1()
    {
        iTween.ScaleTo(_mTaskContGo.gameObject, new Vector3(1f, 0f, 1f), 0.5f);
    }

    /// <summary>
    /// Leaves InfoPan flattened to 0.1 x 0 scale and hidden.
    /// </summary>
    void On_Task_Tween_Finished()
    {
        _mTaskContGo.transform.localScale = new Vector3(0.1f, 0, 1);
        _mTaskContGo.SetActive(false);
    }
    #endregion
    #endregion

    /// <summary>
    /// Any task id change redraws the task panel from TaskMgr; the event value is not read.
    /// </summary>
    private void Update_Task_Id(CoreEvent<int> e)
    {
        Update_Task_Panel();
    }

    private void Update_Task_Guide_MianMenu(CoreEvent<bool> e)
    {
        Show_Task_Guide(e.Data);
    }

    private void Bar_Guide_MianMenu(CoreEvent<TimeQueueType> e)
    {
    }

    /// <summary>
    /// Showing during a guide or guide drama hides both hands. Otherwise, when no hand shows and
    /// the user's level is at most High_Level, chapter 5 or above with _showTask picks the task
    /// hand; every other case picks the section hand, but only when the section button is active.
    /// The flip of _showTask alternates the hands: chapter 6 gives the task hand, then after a hide
    /// the section hand.
    /// </summary>
    private void Show_Task_Guide(bool show)
    {
        if (show)
        {
            if (GuideMgr.Instance.IsGuideing || GuideDramaMgr.IsGuideDramaing)
            {
                _guideHandShow = false;
                _mTaskGuideHand.SetActive(false);
                _mSectionGuideHand.SetActive(false);
                return;
            }
            if (!_guideHandShow && DataMgr.Instance.UserData.Level <= DataMgr.Instance.TaskMgr.High_Level)
            {
                if (_showTask && ChapterMoudle.CurrentChapter >= 5)
                {
                    _guideHandShow = true;
                    _mTaskGuideHand.SetActive(true);
                    _mSectionGuideHand.SetActive(false);
                    _showTask = false;
                }
                else
                {
                    if (!_mSectionGuideHand.transform.parent.gameObject.activeSelf)
                    {
                        _mTaskGuideHand.SetActive(false);
                        _mSectionGuideHand.SetActive(false);
                        return;
                    }
                    _guideHandShow = true;
                    _mTaskGuideHand.SetActive(false);
                    _mSectionGuideHand.SetActive(true);
                    _showTask = true;
                }
            }
        }
        else
        {
            // Hiding only acts when a hand is currently shown.
            if (_guideHandShow)
            {
                _guideHandShow = false;
                _mTaskGuideHand.SetActive(false);
                _mSectionGuideHand.SetActive(false);
            }
        }
    }

    //重连接任务
    private void ReConnect_TaskEvent(CoreEvent<int> e)
    {
        Log.I("net", "recv event ReConnect_TaskEvent begin");
        // After a reconnect the task state, own magic tower info and league info are all asked for
        // again.
        NetMgr.Instance.UINetMsgTask.ReConnect_TaskEvent();

        NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, true);
        NetMgr.Instance.UINetAlliaceMsg.Get_SelfLeagueinfo();

        Log.I("net", "recv event ReConnect_TaskEvent end");
    }

    /// <summary>
    /// The mail page closed itself, so only the mail button's state is restored; the recorded scene
    /// button is not raised here.
    /// </summary>
    private void OnReflash_MailPanel(CoreEvent<bool> e)
    {
        Log.I("net", "recv event OnReflash_MailPanel begin");
        BtnMoveDown(false, _btnMail.gameObject, BottomBtnMove);
        _btnMailPressed = false;
        _curShowBtn = BttomBtnNull;
        Log.I("net", "recv event OnReflash_MailPanel end");
    }

    /// <summary>
    /// Skipped while the network is in error or on the first entry of a guide drama. The mask opens
    /// and a close is scheduled after 1 s; On_Open_CloudMask with true also schedules one at 2 s,
    /// and _isMasking makes the later one do nothing. True resets the city camera, clears panels
    /// with 1 and zooms at 1.5 s; false centers the kingdom on the castle.
    /// </summary>
    private void OnOpenCloudMask(CoreEvent<bool> e)
    {
        Log.I("net", "recv event OnOpenCloudMask begin");
        if (NetMgr.Instance.State == NetWorkState.Error)
        {
            Log.I("net", "NetWorkState.Error");
            return;
        }
        if (GuideDramaMgr.IsGuideDramaing && GuideDramaAmendMgr.FirstEntry)
        {
            Log.I("net", "GuideDramaAmendMgr.FirstEntry");
            return;
        }

        On_Open_CloudMask(e.Data);
        Invoke("On_Close_CloudMask", 1);
        if (e.Data)
        {
            CitySceneMgr.Instance.ResetMainCamera();
            UIMgr.Instance.ClearUIPanel(1f);
            Invoke("CamZoom", 1.5f);
        }
        else
        {
            KindomSceneMgr.Instance.ChangeCityPosView(DataMgr.CCastleGuid, 1);
        }
        Log.I("net", "recv event OnOpenCloudMask end");
    }

    /// <summary>
    /// The link's x is the kingdom id and y, z the position. ChangeScence toggles, so this goes to
    /// the kingdom only while the map button is not pressed.
    /// </summary>
    private void OnChangeMap_Link(CoreEvent<Vctor3> e)
    {
        Log.I("net", "recv event OnChangeMap_Link begin");
        Vctor3 ver3 = e.Data;
        DataMgr.CKingID = ver3.x;
        VecTiaozhuan = new Vctor2(e.Data.y, e.Data.z);
        ChangeScence();
        Log.I("net", "recv event OnChangeMap_Link end");
    }

    /// <summary>
    /// Value 1 shows the first alarm button and any other value hides it; sprite and border are
    /// left as they are.
    /// </summary>
    private void OnSetAlert2(CoreEvent<int> e)
    {
        if (e.Data == 1)
        {
            _mAlarmGo.SetActive(true);
        }
        else
        {
            _mAlarmGo.SetActive(false);
        }
    }

    /// <summary>
    /// 0 hides the alarm; 1 and 4 show the alarm sprite with the red border; 2 shows it without the
    /// border; 3 and 5 show the resource icon without the border. Other values change nothing.
    /// </summary>
    private void OnSetAlert(CoreEvent<int> e)
    {
        Log.I("net", "recv event OnSetAlert begin**e.Data{0}", e.Data);
        switch (e.Data)
        {
            case 0:
                _mAlarmGo.SetActive(false);
                break;
            case 1:

            case 4:
                _mAlarmSpr.spriteName = "Btn_laixijingbao";
                _mAlarmGo.SetActive(true);
                _mAlarmBg.SetActive(true);
                break;
            case 2:
                _mAlarmSpr.spriteName = "Btn_laixijingbao";
                _mAlarmGo.SetActive(true);
                _mAlarmBg.SetActive(false);
                break;
            case 3:
            case 5:
                _mAlarmSpr.spriteName = "Tips_Icon_Resource_001";
                _mAlarmGo.SetActive(true);
                _mAlarmBg.SetActive(false);
                break;
        }

        Log.I("net", "recv event OnSetAlert end");
    }

    /// 设置警告数量
    private void UpdateAlarmNum(CoreEvent<int> e)
    {
        // Writes the alarm count into the first alarm button's number.
        getElement<UILabel>(_mAlarmGo.transform, "sprNum/lbl_Num").text = e.Data.ToString();
    }

    #region 我的联盟事件
    /// <summary>
    /// Without a league the alliance dot is hidden; otherwise it shows the league's total event
    /// count.
    /// </summary>
    private void Upadte_AllianceTips_Count()
    {
        Log.I("ui", " begin Upadte_AllianceTips_Count");
        if (_redPotAlliance != null)
        {
            //没有联盟
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                _redPotAlliance.Hide();
            }
            else
            {
                _redPotAlliance.SetNum(DataMgr.Instance.LeagueData.UserLeagueInfo.Get_Total_Event());
            }
        }
        Log.I("ui", " end Upadte_AllianceTips_Count");
    }

    #endregion

    //邮箱
    private void Upadte_Email_Count()
    {
        // Mail dot shows the unread mail count.
        Log.I("ui", "begin Upadte_Email_Count");
        if (_redPotMail != null)
        {
            _redPotMail.SetNum(EmailDataMgr.Unread_Email_num);
        }
        Log.I("ui", "end Upadte_Email_Count");
    }

    //背包物品
    private void Upadte_Bag_Count()
    {
        // Bag dot shows how many newly received items are held.
        Log.I("ui", "begin Upadte_Bag_Count");
        if (_redPotBag != null)
        {
            _redPotBag.SetNum(ItemMgr.Instance.NewGetItem.Count);
        }
        Log.I("ui", "end Upadte_Bag_Count");
    }

    /// <summary>
    /// Empire tasks count at most 1, when a finished one exists. Alliance tasks count only with a
    /// league and VIP tasks only while VIP time is positive. Example: empire 1, daily 2, no league,
    /// VIP 1 gives 4 on the task dot; the More dot adds the magic power and magic ready tip counts.
    /// </summary>
    private void Upadte_Task_Count()
    {
        Log.I("ui", "begin Upadte_Task_Count");
        //1.帝国任务
        int empireTask = DataMgr.Instance.TaskMgr.FirstFinishedTask != 0 ? 1 : 0;
        //2.日常任务
        int dailyTask = UIMoreMenu.GetTaskCount(TaskType.DailyTask);
        int allianceTask = DataMgr.Instance.LeagueData.SelfLeagueID > 0 ? UIMoreMenu.GetTaskCount(TaskType.AllianceTask) : 0;
        int vipTask = DataMgr.Instance.UserData.VipTime > 0 ? UIMoreMenu.GetTaskCount(TaskType.VipTask) : 0;
        int num = empireTask + dailyTask + allianceTask + vipTask;
        Log.DTag("task","帝国任务数:{0},日常任务数:{1},联盟任务数:{2},vip任务数:{3}",empireTask,dailyTask,allianceTask,vipTask);
        if (_redPotMore != null)
            _redPotMore.SetNum(num + DataMgr.Instance.TipsDataMgr.MagicPowerTipsNum +
                               DataMgr.Instance.TipsDataMgr.MagicReadyTipsNum);

        if (_redPotTask != null)
            _redPotTask.SetNum(num);
        Log.I("ui", "end Upadte_Task_Count");
    }

    /// <summary>
    /// The event value is ignored; the help button shows the sum of time help and card help counts,
    /// or hides at zero.
    /// </summary>
    private void OnUpdateAllianceCount(CoreEvent<int> e)
    {
        Log.I("net", "recv event OnUpdateAllianceCount begin");
        int num = DataMgr.Instance.UserData.AllianceTimeHelpNum + DataMgr.Instance.UserData.AllianceCardHelpNum;
        if (num > 0)
        {
            _btnLeagueHelp.transform.FindChild("lbl_Num").GetComponent<UILabel>().text = num.ToString();
            _btnLeagueHelp.gameObject.SetActive(true);
        }
        else
        {
            _btnLeagueHelp.gameObject.SetActive(false);
        }

        Log.I("net", "recv event OnUpdateAllianceCount end");
    }

    /// <summary>
    /// State 1 marks the castle's building, research and healing bars as help applied and hides the
    /// help button; state 0 recomputes the help button from the counts.
    /// </summary>
    private void OnRefreProBarForLeague(CoreEvent<int> e)
    {
        Log.I("net", "recv event OnRefreProBarForLeague begin");
        OnRefreProBarLeague(TimeQueueType.Building, e.Data);
        OnRefreProBarLeague(TimeQueueType.Develop, e.Data);
        OnRefreProBarLeague(TimeQueueType.Recover_Troop, e.Data);
        if (_btnLeagueHelp && _btnLeagueHelp.gameObject.activeInHierarchy && e.Data == 1)
        {
            _btnLeagueHelp.gameObject.SetActive(false);
        }
        if (_btnLeagueHelp && e.Data == 0)
        {
            OnUpdateAllianceCount(new CoreEvent<int>(EventConstant.UpAllianceCount, 1));
        }

        Log.I("net", "recv event OnRefreProBarForLeague end");
    }

    /// <summary>
    /// Only the first bar of the current castle with this type is changed. State 0 never changes
    /// the flag (true stays true, false stays false), and any other state sets it true.
    /// UpdateLeagueHelpState is sent whenever a bar was found.
    /// </summary>
    private void OnRefreProBarLeague(TimeQueueType queueType, int state)
    {
        BaseBar bar = DataMgr.Instance.AllBars.Find(delegate (BaseBar b)
        {
            return b.CGuID == DataMgr.CCastleGuid && b.Type == queueType;
        });
        if (bar != null)
        {
            if (state == 0 && bar.isHelpApplyed)
                bar.isHelpApplyed = true;
            else
                bar.isHelpApplyed = state == 0 ? false : true;

            EventMgr.Instance.DispatchEvent<BaseBar>(
                new CoreEvent<BaseBar>(EventConstant.Event_UpdateLeagueHelpState, bar));
        }
    }

    private void OnSetBuffViewNum(CoreEvent<KeyValuePair<int, int>> e)
    {
        Log.I("net", "recv event OnSetBuffViewNum");
        SetBuffViewNum(e.Data);
    }

    /// <summary>
    /// The debuff effect is only switched when the value differs from the stored one.
    /// </summary>
    private void OnSet_Magic_Debuff_Effect(CoreEvent<bool> e)
    {
        Log.I("net", "recv event OnSet_Magic_Debuff_Effect");
        if (_isShowMagicDebuff != e.Data)
        {
            _isShowMagicDebuff = e.Data;
            getChild("Top/buff_View/btn_MagicBuff/DebuffEffect").gameObject.SetActive(e.Data);
        }
    }

    private void OnEnableBuffVewNum(CoreEvent<bool> e)
    {
        Log.I("net", "recv event OnEnableBuffVewNum");
        EnableBuffVewNum(e.Data);
    }

    //主界面底部按钮被按下
    private void OnPressBottomBtn(CoreEvent<int> e)
    {
        Log.I("net", "recv event OnPressBottomBtn");
        // Maps TT codes to the bottom button handlers; unknown codes are ignored.
        switch (e.Data)
        {
            case TTMap:
                Btn_ChangeMap();
                break;
            case TTLM:
                Btn_AlliPanel();
                break;
            case TTMore:
                Btn_MorePanel();
                break;
            case TTMail:
                Btn_MailPanel();
                break;
            case TTBag:
                Btn_ShopPanel();
                break;
        }
    }

    //恢复底部按钮
    private void OnPressRestore()
    {
        // Lowers all five bottom buttons without changing their labels or sprites.
        BtnMoveDown(false, _btnToMapUi.gameObject, BottomBtnMove);
        BtnMoveDown(false, _btnAlliance.gameObject, BottomBtnMove);
        BtnMoveDown(false, _btnMore.gameObject, BottomBtnMove);
        BtnMoveDown(false, _btnMail.gameObject, BottomBtnMove);
        BtnMoveDown(false, BtnMission.gameObject, BottomBtnMove);
    }


    /// <summary>
    /// 0 hides the Fb fold-out, 1 shows it, and any other value is only logged.
    /// </summary>
    void OpenFaceBookBtns(CoreEvent<int> e)
    {
        switch (e.Data)
        {
            case 0:
                if (_foldFbs != null)
                    _foldFbs.Hide();
                break;
            case 1:
                if (_foldFbs != null)
                    _foldFbs.Show();
                break;
            default:
                Log.I("info", "OpenFaceBookBtns e-{0}", e);
                break;
        }
    }

    //按钮之一被按下，其他按钮会恢复
    private void MoveDownBottomBtn(CoreEvent<int> e)
    {
        Log.I("net", "recv event MoveDownBottomBtn");
        // Closes only a panel that is currently pressed; TTMap has no case here.
        switch (e.Data)
        {
            case TTLM:
                if (_btnAlliPressed)
                {
                    Btn_AlliPanel();
                }
                break;
            case TTMore:
                if (_btnMorePressed)
                {
                    Btn_MorePanel();
                }
                break;
            case TTMail:
                if (_btnMailPressed)
                {
                    Btn_MailPanel();
                }
                break;
            case TTBag:
                if (_btnMisoPressed)
                {
                    Btn_ShopPanel();
                }
                break;
        }
    }

    private void ChangButtomDepth(CoreEvent<bool> e)
    {
        Log.I("net", "recv event ChangButtomDepth");
        // The event value is ignored; the bottom bar is put at the current top panel depth.
        _bottomPanel.depth = UIMgr.Instance.CurPanelDepth;
    }

    private void BtnEventOpenLeagueHelp()
    {
        // A help time value of 2 also reports finish event 401 before the help page opens with
        // that value.
        if (NetMgr.Instance.UINetAlliaceMsg.has_help_time == 2)
        {
            NetMgr.Instance.UINetCastleMsg.FinishEventRequest(401);
        }
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceHelp, NetMgr.Instance.UINetAlliaceMsg.has_help_time);
    }

    /// <summary>
    /// Opens the online box page only when box data exists.
    /// </summary>
    private void BtnEventOpenSystemOnLine()
    {
        if (TickMgr.Instance != null && TickMgr.Instance.onLineBox != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_System_OnLine);
        }
        else
        {
            Log.W("BtnEventOpenSystemOnLine 宝箱数据为空 防错机制 不显示窗口");
        }
    }

    private void BtnEventCityView()
    {
        UIMgr.Instance.Open(EUIPage.UI_CityView);
    }

    private void BtnEventHeroView()
    {
        UIMgr.Instance.Open(EUIPage.UI_HeroList);
    }

    /// <summary>
    /// Shows the NPC bubble and adds the current panel depth to the bubble panel's depth each time
    /// it is shown.
    /// </summary>
    private void BtnEventHero()
    {
        _npcTalk.gameObject.SetActive(true);
        _npcTalk.GetComponent<UIPanel>().depth += UIMgr.Instance.CurPanelDepth;
    }

    private void BtnEventGetHero()
    {
        //查看最高的ID
        int bigId = 0;
        // Picks the hero with the highest id; with >= the later of two equal ids wins. With no
        // heroes the current hero stays as it was and the id becomes 0.
        foreach (var heroInfo in HeroMgr.Instance.heroGroup)
        {
            if (heroInfo.heroID >= bigId)
            {
                HeroMgr.Instance.CurrentHeroInfo = heroInfo;
                bigId = (int) heroInfo.heroID;
            }
        }
        if (HeroMgr.Instance.CurrentHeroInfo == null)
        {
            Log.ETag("hero", "HeroMgr.Instance.CurrentHeroInfo is null");
        }
        else
        {
            HeroMgr.Instance.CurrentHeroName = HeroMgr.Instance.CurrentHeroInfo.heroName;
        }

        // The id is set even when no hero info was found.
        HeroMgr.Instance.CurrentHeroID = bigId;
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);

        //请求装备信息
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
        // Hero equipment and properties are requested, and finish event 400 is reported.
        HeroMgr.Instance.ReqHeroProperty(bigId);
        NetMgr.Instance.UINetCastleMsg.FinishEventRequest(400);
    }

    private void BtnBuffNum_City()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuffList, 0);
    }

    private void BtnBuffNum_Magic()
    {
        if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            return;
        }
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuffList, 1);
    }

    private void BtnStrangth_View()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, DataMgr.Instance.UserData.UserId);
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }

    private void OnUpdateMagicView(CoreEvent<int> e)
    {
        Log.I("net", "recv event OnUpdateMagicView");
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo != null)
        {
            UpdateMagicView(cInfo);
        }
    }

    /// <summary>
    /// A zero store or zero current amount hides the magic bar. Otherwise the fill is current /
    /// store and the top edge widget is that share of the bar width: 30 of 120 gives 0.25, and a
    /// 200-wide bar gives a 50-wide top. A magic cards page that is open is told to refresh its
    /// cards.
    /// </summary>
    private void UpdateMagicView(UserCastleInfo cInfo)
    {
        if (cInfo.Res_magic.StoreNum == 0 || cInfo.Res_magic.CurrentNum == 0)
        {
            _mMagicbarSpr.gameObject.SetActive(false);
        }
        else if (_mMagicbarSpr != null)
        {
            // The magic-full tip is set only on the change to full: the previous ratio was below 1
            // and current now reaches the store.
            if (_propotion < 1 && cInfo.Res_magic.CurrentNum >= cInfo.Res_magic.StoreNum && cInfo.Res_magic.CurrentNum > 0)
            {
                DataMgr.Instance.TipsDataMgr.Set_magic_Power(1);
            }

            _propotion = (float) cInfo.Res_magic.CurrentNum / (float) cInfo.Res_magic.StoreNum;
            _mMagicbarSpr.GetComponent<UISprite>().fillAmount = _propotion;
            var y = (int) (_mMagicbarSpr.GetComponent<UISprite>().localSize.x *
                                           (float) cInfo.Res_magic.CurrentNum /
                                           (float) cInfo.Res_magic.StoreNum);
            _mMagicbraTop.GetComponent<UIWidget>().width = y;
            _mMagicbarSpr.gameObject.SetActive(true);
        }

        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventConstant.Event_UpdateAllMagicCardState, true));
        }
    }

    //显示魔法额添加飘字动画
    private void OnShowMainUIFX(CoreEvent<List<UIFxInfo>> e)
    {
        // Float effects arrive as a list; null lists are ignored.
        if (e.Data != null)
            ShowMainUIFX(e.Data);
    }

    private void OnShowMainUIFXRes(CoreEvent<List<UIFxInfo>> e)
    {
        if (e.Data != null)
            ShowMainUIFXRes(e.Data);
    }

    private void ShowMainUIFX(List<UIFxInfo> fxList)
    {
        // Float effects are only drawn in the city scene, whose main camera gives their screen
        // position.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            for (int i = 0; i < fxList.Count; i++)
            {
                ShowMainUIFX_AddPowerPopu(fxList[i]);
            }
        }
    }

    private void ShowMainUIFXRes(List<UIFxInfo> fxList)
    {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            for (int i = 0; i < fxList.Count; i++)
            {
                ShowMainUIFX_AddRes(fxList[i]);
            }
        }
    }

    /// <summary>
    /// Adds the HUD text, then places the effect at the object's screen position: type 1 is the
    /// population effect, type 2 the power effect with its animation. Objects without a position
    /// are skipped.
    /// </summary>
    void ShowMainUIFX_AddPowerPopu(UIFxInfo ufInfo)
    {
        if (ufInfo.posObj != null)
        {
            UIMgr.Instance.AddHUDText(ufInfo);
            Vector3 pos = UIUsefulTool.GetScreenPos(CitySceneMgr.Instance.MainCamera, ufInfo.posObj.transform.position);
            switch (ufInfo.fxType)
            {
                case 1:
                    _uifxPopu.transform.localPosition = pos;
                    _uifxPopu.gameObject.SetActive(true);
                    break;
                case 2:
                    _uifxPower.transform.localPosition = pos;
                    _uifxPower.gameObject.SetActive(true);
                    UIFXPlay_Power();
                    break;
            }
        }
    }

    void ShowMainUIFX_AddRes(UIFxInfo ufInfo)
    {
        if (ufInfo.posObj != null)
        {
            UIMgr.Instance.AddHUDTextMul(ufInfo);
            Vector3 pos = UIUsefulTool.GetScreenPos(CitySceneMgr.Instance.MainCamera, ufInfo.posObj.transform.position);
            // Types 3 to 7 all reuse the single resource effect object, so the last one in a list
            // decides its position.
            switch (ufInfo.fxType)
            {
                case 3: //银币
                case 4: //方尖碑
                case 5: //魔法
                case 6: //科技
                case 7: //铜币
                    _uifxRes.transform.localPosition = pos;
                    _uifxRes.gameObject.SetActive(true);
                    break;
            }
        }
    }

    private void UIFXPlay_Power()
    {
        // Sets the resource effect to render queue 3015 and tweens its local position to (13, 510,
        // 0) over 0.4 s; on completion UIFXFinish_Power runs.
        _uifxRes.SetMaterialRenderQueue(3015);
        // 设置终止位置
        DOTween.To(() => _uifxRes.localPosition, x => _uifxRes.localPosition = x, new Vector3(13, 510, 0), 0.4f)
            .OnComplete(UIFXFinish_Power);
    }

    private void UIFXPlay_Popu()
    {
    }

    private void UIFXFinish_Power()
    {
        // Replays the Strength scale tween and hides the power effect 0.3 s later by name.
        _uifxPowerText.ResetToBeginning();
        _uifxPowerText.PlayForward();
        Invoke("CloseUIFX_Power", 0.3f);
    }

    private void UIFXFinish_Popu()
    {
        Invoke("CloseUIFX_Popu", 0.3f);
    }

    private void CloseUIFX_Power()
    {
        _uifxPower.gameObject.SetActive(false);
    }

    private void CloseUIFX_Popu()
    {
        _uifxPopu.gameObject.SetActive(false);
    }


    //可以转换地图了
    private void SendCanLoadMap(int flag)
    {
        // Sends the current guide flag to the game server; no reply handler is given.
        var x = new proto.new_message.c2s_currentguide_flag_request();
        x.flag = (uint) flag;
        var s = Serialize.GetProtocolBuffer<proto.new_message.c2s_currentguide_flag_request>(x);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_currentguide_flag_request, s, null);
    }

    #region 聊天相关的

    /// <summary>
    ///     初始化聊天界面
    /// </summary>
    private void OnInintChat()
    {
        // Four preview labels: 01 and 02 are the visible lines, 03 and 04 hold incoming messages
        // while the animation slides them up.
        _chartCont01 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content01");
        _chartCont02 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content02");
        _chartCont03 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content03");
        _chartCont04 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content04");
        _onlineNum = getElement<UILabel>("Chat/FirendsNum/lbl_PNum");
        _UreadNum = getElement<UILabel>("Chat/UreadNum/lbl_MNum");

        // Clicking the friends number opens the private friend list, and clicking the unread
        // number opens chat on the whisper view.
        Transform oneNum = getChild("Chat/FirendsNum");
        UIEventListener.Get(oneNum).onClick = delegate
        {
            UIMgr.Instance.Open(EUIPage.UI_PrivateFriendList);
        };
        Transform twoNum = getChild("Chat/UreadNum");
        UIEventListener.Get(twoNum).onClick = delegate
        {
            ChatSytemData.Instance.chatType = ChatMessageType.ViewWhisper;
            UIMgr.Instance.Open(EUIPage.UI_ChatSystem);
        };

        _UreadNum = getElement<UILabel>("Chat/UreadNum/lbl_MNum");
        _face = getElement<Transform>("Chat/BlockArea/face");
        _chartType = new Dictionary<Transform, Vector3>();
        _kingDonFalg = getElement<Transform>("Chat/spr_ChanWorld");
        _allianFalg = getElement<Transform>("Chat/spr_ChanAllian");
        // The channel flags' starting positions are kept so SwitchChatType can swap and restore
        // them.
        _chartType.Add(_kingDonFalg, _kingDonFalg.localPosition);
        _chartType.Add(_allianFalg, _allianFalg.localPosition);
        // The four label positions are stored 0.1 s later; both chat animation and ResetPosition
        // return labels to these stored positions.
        TimerMgr.Instance.AddTimer(() =>
        {
            _chartDict.Add(_chartCont01, _chartCont01.transform.localPosition);
            _chartDict.Add(_chartCont02, _chartCont02.transform.localPosition);
            _chartDict.Add(_chartCont03, _chartCont03.transform.localPosition);
            _chartDict.Add(_chartCont04, _chartCont04.transform.localPosition);
            return false;
        }, 0.1f);
        UIEventListener.Get(getElement<Transform>("Chat")).onClick = delegate
        {
            UIMgr.Instance.Open(EUIPage.UI_ChatSystem);
        };
        // A horizontal drag on the chat area switches channel through the Transform/Vector2
        // overload.
        UIEventListener.Get(getElement<Transform>("Chat")).onDrag = SwitchChatType;
    }

    /// <summary>
    /// Dragging right more than 10 from the alliance channel goes to the kingdom channel; dragging
    /// left more than 10 from the kingdom goes to the alliance channel, only with a league. The
    /// event overload is called directly, not dispatched.
    /// </summary>
    private void SwitchChatType(Transform go, Vector2 delta)
    {
        if (delta.x > 10 && ChatSytemData.Instance.chatType == ChatMessageType.Alliance)
        {
            ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
            SwitchChatType(new CoreDialogEvent<ChatMessageType>(EventConstant.Event_Switch_chat_Type,
                ChatMessageType.Kingdom));
        }
        if (delta.x < -10 && DataMgr.Instance.UserData.LeagueId > 0 &&
            ChatSytemData.Instance.chatType == ChatMessageType.Kingdom)
        {
            ChatSytemData.Instance.chatType = ChatMessageType.Alliance;
            SwitchChatType(new CoreDialogEvent<ChatMessageType>(EventConstant.Event_Switch_chat_Type,
                ChatMessageType.Alliance));
        }
    }


    /// <summary>
    /// March type 7 uses the enemy name as sent; any other type builds it from the
    /// map_barbarian_camp table, formatting the translated name with the camp's level. Nothing
    /// shows during a guide.
    /// </summary>
    private void JIeSuanBattle(CoreEvent<s2c_After_Battle_notify> e)
    {
        Log.I("net", "recv event JIeSuanBattle begin");
        int resu = 0;
        string desStr = string.Empty;
        var data = e.Data;
        if (e.Data.march_type == 7)
        {
            resu = (int)data.result;
            desStr = data.eneryName;
        }
        else
        {
            resu = (int)data.result;
            string description = ConfigMgr.Instance.getValue(data.eneryID.ToString(), "key_name", "map_barbarian_camp");
            description = I18N.T(description);
            string level = ConfigMgr.Instance.getValue(data.eneryID.ToString(), "level", "map_barbarian_camp");
            desStr = string.Format(description, level);
        }
        var info = new BattleInfo
        {
            Result = resu,
            Des = desStr
        };
        Log.D("触发结束事件");
        if (GuideMgr.Instance.IsGuideing)
        {
            Log.D("战斗结算，引导阶段不弹出");
            return;
        }
        _title = getElement<UILabel>(_warTip, "Result");
        _des = getElement<UILabel>(_warTip, "Des");
        var _des1 = getElement<UILabel>(_warTip, "gongji");
        _des1.text = string.Empty;
        // Result 1 is shown as a win in green; any other value as a loss in red.
        if (info.Result == 1)
        {
            _title.text = I18N.T("battle_win");
            _title.color = Color.green;
        }
        else
        {
            _title.text = I18N.T("battle_lose");
            _title.color = Color.red;
        }
        // The enemy text is colored with the [EEEE00] label markup and closed with [-].
        _des.text = string.Format("{0}[{1}]{2}[-]", I18N.T("battle_tips_1"), "EEEE00", info.Des);
        // The tip restarts off the right edge each time, so repeated battles slide in from the
        // same place.
        _warTip.localPosition = new Vector3(_pos.x + _widget.width, -209, 0);
        
        ToShow();

        // In the kingdom any open result popup is closed before a new one opens with this result.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            var m = UIMgr.Instance.GetPage(EUIPage.UI_JieSuanpop);

            if (m != null)
                UIMgr.Instance.Close(m.PageID);

            UIMgr.Instance.OpenWithObj(EUIPage.UI_JieSuanpop, info);
        }

        Log.I("net", "recv event JIeSuanBattle end");
    }

    /// <summary>
    /// Result and description passed to the result popup.
    /// </summary>
    public struct BattleInfo
    {
        public int Result;
        public string Des;
    }

    /// <summary>
    /// The alliance channel swaps the two flags' stored positions; the kingdom channel puts each
    /// flag back at its own. Then the last two messages of the chosen channel are drawn without
    /// animation.
    /// </summary>
    private void SwitchChatType(CoreEvent<ChatMessageType> chatMessageType)
    {
        Log.I("net", "recv event SwitchChatType begin");
        switch (chatMessageType.Data)
        {
            case ChatMessageType.Alliance:
                _kingDonFalg.localPosition = _chartType[_allianFalg];
                _allianFalg.localPosition = _chartType[_kingDonFalg];
                break;
            case ChatMessageType.Kingdom:
                _allianFalg.localPosition = _chartType[_allianFalg];
                _kingDonFalg.localPosition = _chartType[_kingDonFalg];
                break;
        }
        List<ChatSytemData.ChatMessageDetails> data = null;
        data = ChatSytemData.Instance.ChatMessageList.FindAll(x => x.chatType == chatMessageType.Data);
        // Only the newest two messages are kept: six messages leave the last two.
        if (data.Count > 2)
        {
            data.RemoveRange(0, data.Count - 2);
        }
        ResetPosition(data);
        Log.I("net", "recv event SwitchChatType end");
    }

    private void OnUpChatInfo(CoreEvent<List<ChatSytemData.ChatMessageDetails>> e)
    {
        Log.I("net", "recv event OnUpChatInfo begin");
        // A null, empty or blocked update is dropped.
        if (e.Data == null || !ChatSytemData.Instance.upDateChat || e.Data.Count <= 0)
        {
            Log.I("net", "recv event OnUpChatInfo {0}*{1}*{2}", e.Data, ChatSytemData.Instance.upDateChat,
                e.Data.Count);
            return;
        }
        // Messages for a channel other than the one shown are ignored and leave the queue, so they
        // do not hold back the next ones.
        if (e.Data[0].chatType != ChatSytemData.Instance.chatType)
        {
            Log.I("net", "recv event OnUpChatInfo ChatSytemData.Instance.chatType{0}***e.Data[0].chatType{1}",
                ChatSytemData.Instance.chatType, e.Data[0].chatType);
            // Clearing the list drops the other channel's messages.
            e.Data.Clear();
            return;
        }
        // Further updates are blocked until ResetPosition has finished the animation and reopened
        // them.
        ChatSytemData.Instance.upDateChat = false;
        _chartCont03.CleanFace();
        _chartCont04.CleanFace();
        // Set by UpChatInfo when a line is a system message drawn with blue underlined text.
        bool addColorOne = false;
        bool addColorTwo = false;

        // One new message slides the preview up one line from label 3. Two messages fill labels 3
        // and 4 and slide up two lines. Larger lists show their newest two in the same way.
        switch (Math.Min(e.Data.Count, 2))
        {
            case 1:
                string chatInfoOne = UpChatInfo(e.Data[0], ref addColorOne);
                _chartCont03.ShowEmotionLabel(chatInfoOne, _face);
                ShowString(_chartCont03, addColorOne);
                ChatInfoAnimator(3, _chartCont02.text, chatInfoOne, _chartCont02.text.StartsWith("[4485ff]"), addColorOne);
                break;
            // Two messages: the older goes into label 4 and the newer into label 3; all four
            // labels slide up two lines before the final pair is redrawn.
            case 2:
                string chatInfoTwo = UpChatInfo(e.Data[e.Data.Count - 2], ref addColorOne);
                _chartCont04.ShowEmotionLabel(chatInfoTwo, _face);
                ShowString(_chartCont04, addColorOne);
                string chatInfoThree = UpChatInfo(e.Data[e.Data.Count - 1], ref addColorTwo);
                _chartCont03.ShowEmotionLabel(chatInfoThree,_face);
                ShowString(_chartCont03, addColorTwo);
                ChatInfoAnimator(4, chatInfoThree, chatInfoTwo, addColorOne, addColorTwo);
                break;
        }
        // The pending queue is emptied after use; when this call came from ResetPosition, e.Data
        // is that same list.
        if (ChatSytemData.Instance.chatList != null)
        {
            ChatSytemData.Instance.chatList.Clear();
        }
        Log.I("net", "recv event OnUpChatInfo end");
    }

    /// <summary>
    /// Moves the first count labels, in enumeration order, up by (label height + 10) * (count - 2)
    /// over 1.2 s, each started 0.2 s after the one before. Example: height 30 moves each label 40
    /// for count 3 and 80 for count 4. Only the tween of the last moved label redraws the final two
    /// lines on completion.
    /// </summary>
    private void ChatInfoAnimator(int count, string chatInfoOne, string chatInfoTwo, bool addColorOne,
        bool addColorTwo)
    {
        var itor = _chartDict.GetEnumerator();
        int x = 1;
        while (itor.MoveNext())
        {
            if (x <= count)
            {
                itor.Current.Key.transform.DOLocalMoveY(itor.Current.Key.transform.localPosition.y +
                                                        (itor.Current.Key.localSize.y + 10)*(count - 2), 1.2f)
                    .SetEase(Ease.Linear).SetDelay(x*0.2f);

                if (x == count)
                {
                   Log.I("net","recv event x == count");
                    var curon = itor.Current;
                    curon.Key.transform
                        .DOLocalMoveY(itor.Current.Key.transform.localPosition.y +
                                      (itor.Current.Key.localSize.y + 10)*(count - 2), 1.2f)
                        .SetEase(Ease.Linear).SetDelay(x*0.2f).OnComplete((() =>
                        {
                            _chartCont01.CleanFace();
                            _chartCont02.CleanFace();
                            ShowTwoChat(chatInfoOne, chatInfoTwo, addColorOne, addColorTwo);
                        }));
                }
            }
            x++;
        }
    }

    /// <summary>
    /// Writes the final two lines into labels 1 and 2, then puts all labels back and releases the
    /// queue.
    /// </summary>
    private void ShowTwoChat(string chatInfoOne, string chatInfoTwo, bool addColorOne, bool addColorTwo)
    {
        _chartCont02.text = string.Empty;
        
        
        _chartCont01.text = string.Empty;


        _chartCont01.ShowEmotionLabel(chatInfoOne,_face);

        _chartCont02.ShowEmotionLabel(chatInfoTwo, _face);

        ShowString(_chartCont01, addColorOne);
        ShowString(_chartCont02, addColorTwo);

        ResetPosition();
        Log.I("net", "ShowTwoChat");
    }

    /// <summary>
    /// Returns every label to its stored position, empties the staging labels and allows updates
    /// again. At most the last two queued messages are replayed at once through OnUpChatInfo.
    /// </summary>
    private void ResetPosition()
    {
        var itor = _chartDict.GetEnumerator();
        while (itor.MoveNext())
        {
            itor.Current.Key.transform.localPosition = itor.Current.Value;
        }
        _chartCont03.text = string.Empty;
        _chartCont04.text = string.Empty;

        ChatSytemData.Instance.upDateChat = true;
        if (ChatSytemData.Instance.chatList.Count > 2)
        {
            ChatSytemData.Instance.chatList.RemoveRange(0, ChatSytemData.Instance.chatList.Count - 2);
        }

        if (ChatSytemData.Instance.chatList.Count > 0)
        {
            OnUpChatInfo(new CoreEvent<List<ChatSytemData.ChatMessageDetails>>(EventType.OnUpChatInformation,
                ChatSytemData.Instance.chatList));
        }
    }

    private void ResetPosition(List<ChatSytemData.ChatMessageDetails> detailses)
    {
        var itor = _chartDict.GetEnumerator();
        while (itor.MoveNext())
        {
            itor.Current.Key.transform.localPosition = itor.Current.Value;
            itor.Current.Key.text = string.Empty;
        }

        if (detailses == null || detailses.Count <= 0)
            return;
        ChatSytemData.ChatMessageDetails data = detailses[detailses.Count - 1];
        bool addcolor = false;
        string chatinfo = UpChatInfo(data, ref addcolor);
        _chartCont02.ShowEmotionLabel(chatinfo, _face);
        ShowString(_chartCont02, addcolor);
        if (detailses.Count > 1)
        {
            data = detailses[0];
            chatinfo = UpChatInfo(data, ref addcolor);
            _chartCont01.ShowEmotionLabel(chatinfo, _face);
            ShowString(_chartCont01, addcolor);
        }
    }

    /// <summary>
    /// Builds "[VIP n](flag)name:" before the text; each prefix part is left out when not set. A
    /// JSON system message is replaced by its template text followed by the custom content in blue
    /// underline, and addColor is set; any other text is kept as it is without line breaks.
    /// </summary>
    private string UpChatInfo(ChatSytemData.ChatMessageDetails details, ref bool addColor)
    {
        string chatinfo = details.chatInfo;
        chatinfo = chatinfo.Replace("\n", string.Empty);
        string title = string.Format("{0}{1}{2}:",
            (details.vip_level > 0 && details.isActiveVip) ? string.Format("[FFE91B]({0})[-]", string.Format(I18N.T("vip_name"), details.vip_level)) : string.Empty,
            !string.IsNullOrEmpty(details.league_flag) ? string.Format("({0})", details.league_flag) : string.Empty, details.role_name);
        string temMsg = string.Empty;
        addColor = false;
        // The translation, when present, is only used as the base text of monster messages, which
        // overwrite it anyway.
        string oldMsg = !string.IsNullOrEmpty(details.chatTranslation) ? details.chatTranslation : details.chatInfo;
        if (StringExtend.IsJson(chatinfo))
        {
            var json = LitJson.JsonMapper.ToObject(chatinfo);
            if (json.IsObject)
            {
                var flag = ChatSytemData.Instance.GetChatFalg(json);
                if (!string.IsNullOrEmpty(flag.flagContent))
                {
                    temMsg = flag.flagContent.Replace("^", string.Empty);
                }
                else if (flag.flagType == ChatFlagType.JoinAlliance)
                {
                    temMsg = string.Format(I18N.T("mail_7_1"), json["roleName"]);
                }
                else if (flag.flagType == ChatFlagType.ExitAlliance)
                {
                    temMsg = string.Format(I18N.T("mail_7_2"), json["roleName"]);
                }
                else if (flag.flagType == ChatFlagType.ChatFirstAttackMonster ||
                         flag.flagType == ChatFlagType.ChatLastAttackMonster)
                {
                    // Monster messages name the boss from the map_boss table and add a link with
                    // its kingdom, x and y.
                    var attackInfo = (ChatSytemData.ChatAttackMonster) flag.arg;
                    int mosterId = attackInfo.MonsterId;
                    string verlName = I18N.T(ConfigMgr.Instance.getValue(mosterId, "key_name", "map_boss"));
                    if (flag.flagType == ChatFlagType.ChatFirstAttackMonster)
                    {
                        oldMsg = string.Format(I18N.T("chat_monster_01"), verlName) +
                                 string.Format("[url=/][u]K:{0} X:{1} Y:{2}[-][/url][/u]", attackInfo.Sp.king,
                                     attackInfo.Sp.x, attackInfo.Sp.y);
                    }
                    else
                    {
                        oldMsg = string.Format(I18N.T("chat_monster_02"), verlName) +
                                 string.Format("[url=/][u]K:{0} X:{1} Y:{2}[/url][/u]", attackInfo.Sp.king,
                                     attackInfo.Sp.x, attackInfo.Sp.y);
                    }
                    temMsg = oldMsg;
                }
                else if (flag.flagType == ChatFlagType.KickAlliance)
                {
                    temMsg = string.Format(I18N.T("union_183"), json["roleName"], json["kickName"]);
                }

                // Any recognized flag type, even with empty template text, switches to the flagged
                // format.
                if (flag.flagType != ChatFlagType.None)
                {
                    chatinfo = string.Format("{0}[4485ff][u]{1}[-][/u]", temMsg, flag.customContent);
                    addColor = true;
                }
            }
        }
        chatinfo = string.Format("{0}{1}", title, chatinfo);
        return chatinfo;
    }

    /// <summary>
    /// The color flag is not used; the label is only clamped to its size.
    /// </summary>
    private void ShowString(UILabel parat, bool addColor)
    {
        parat.DisposeLabelClamp(null);
    }

    /// <summary>
    /// Returns the length scaled by 1.8 when the string holds any CJK character in the range 4E00
    /// to 9FA5. Example: "ab中" returns 3 * 1.8 = 5.4.
    /// </summary>
    public float HasChinese(string str)
    {
        float length = str.Length;
        if (Regex.IsMatch(str, "[\\u4e00-\\u9fa5]"))
        {
            length *= 1.8f;
        }
        return length;
    }

    private void Set_btn_PayActiv_State(CoreEvent<int> state)
    {
		// In the verify version the pay button state is never changed.
		if (VersionMgr.IsVerifyVersion) {
			return;
		}
        BtnPayActivState = state.Data;
        // States 1 and 2 look the same; 0 and 3 hide the button with its label child. Other values
        // are stored but change nothing on screen.
        switch (BtnPayActivState)
        {
            case 1:
                _mSprBtnPayActiv.gameObject.SetActive(true);
                _mLblPayActiv.gameObject.SetActive(true);
                _mSprBtnPayActiv.spriteName = "First_charge_01";
                break;
            case 2:
                _mSprBtnPayActiv.gameObject.SetActive(true);
                _mLblPayActiv.gameObject.SetActive(true);
                _mSprBtnPayActiv.spriteName = "First_charge_01";
                break;
            case 0:
            case 3:
                _mSprBtnPayActiv.gameObject.SetActive(false);
                break;
        }
    }

    //限时特惠入口
    private void Btn_btn_PayActiv()
    {
        // Only states 1 and 2 open the first recharge popup, and not during a listed guide step.
        switch (BtnPayActivState)
        {
            case 1:
                if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
                {
                    return;
                }
                UIMgr.Instance.Open(EUIPage.UI_FirstRechargePOP);
                break;
            case 2:
                if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
                {
                    return;
                }
                UIMgr.Instance.Open(EUIPage.UI_FirstRechargePOP);
                break;
        }
    }


    #endregion

    #region

    /// <summary>
    /// First alarm opens the recon info page; the second asks for the league fight list.
    /// </summary>
    private void Btn_m_Alarm_Btn()
    {
        UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_Info);
    }
    private void Btn_m_Alarm_Btn2()
    {
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(0);
    }

    private void ClickBtnWorldBoss()
    {
        UIMgr.Instance.Open(EUIPage.UI_World_Boss);
    }
    #endregion
    #region 一键升级的事件

    /// <summary>
    /// With no population bar, or a bar not in level-up mode, the population popup opens. A castle
    /// one level below the race choice level with no race opens race selection first. Otherwise the
    /// castle upgrade is requested with no race.
    /// </summary>
    private void Btn_clik_LevelUp()
    {
        BaseBar fInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population);
        if (fInfo == null || fInfo.BarMode != TimeBarMode.Levelup)
        {
            UIMgr.Instance.Open(EUIPage.UI_Population_Pop);
            return;
        }
        if (DataMgr.CurCastleInfo.Level == DataMgr.Instance.SelectRaceLevel - 1 &&
            DataMgr.CurCastleInfo.Race == RaceType.none)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_RaceSelect, 1);
            return;
        }
        //实现升级
        NetMgr.Instance.UINetCastleMsg.Send_Castle_upgrage_request(DataMgr.CCastleGuid, RaceType.none);
    }

    /// <summary>
    /// A normal task opens the task page; a finished task claims its reward directly.
    /// </summary>
    private void Btn_Onclik_OpenTask()
    {
        if (!_mRewardType)
        {
            UIMgr.Instance.Open(EUIPage.UI_TaskEnter);
        }
        else
        {
            ClickTask();
        }
    }

    private void Btn_Onclik_Task_Tips()
    {
        ClickTask();
    }

    /// <summary>
    /// Reads the task id back from InfoPan's name and locks the task button while the request runs.
    /// A pending re-enable is cancelled first so an earlier click cannot unlock it early. Id 0
    /// shows a notice and opens the empire task page; reward mode claims; otherwise the task guide
    /// starts, with a longer 1.5 s lock.
    /// </summary>
    private void ClickTask()
    {
        int taskId = 0;
        if (!int.TryParse(_mTaskContGo.name, out taskId))
        {
            Log.ETag("task", "推荐任务id异常:{0}",_mTaskContGo.name);
            return;
        }
        _mTaskBtn.isEnabled = false;
        CancelInvoke("Enabel_Task_Guid_Btn");
        
        if (taskId == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("task_18"), false);
            UIMgr.Instance.Open(EUIPage.UI_TaskEmpire);
            Invoke("Enabel_Task_Guid_Btn", 0.5f);
            return;
        }
        if (_mRewardType)
        {
            NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(taskId);
            Invoke("Enabel_Task_Guid_Btn", 0.5f);
        }
        else
        {
            TaskGuideMgr.Instance.Task_Guid_ByID(taskId);
            Invoke("Enabel_Task_Guid_Btn", 1.5f);
        }
    }

    private void Enabel_Task_Guid_Btn()
    {
        _mTaskBtn.isEnabled = true;
    }

    #endregion

    #region 按下资源按钮弹出资源详情
    private void Btn_ShowResPanel(string btnName)
    {
        UIMgr.Instance.OpenWithString(EUIPage.UI_ResourseList, btnName);
    }
    #endregion

    #region 更换自身头像

    /// <summary>
    /// Sets the head sprite from the avatar table and the head frame from the VIP table for the
    /// current VIP level.
    /// </summary>
    private void UpPlayerHeadIco()
    {
        var strHeadUrl = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
        _sprBox = getElement<UISprite>(_sprHead.transform, "player_box");
        if (_sprBox)
        {
            _sprBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
        Log.DTag("player", "函数名：UpPlayerHeadIco,头像名:{0}", strHeadUrl);
        try
        {
            _sprHead.GetComponent<UIButton>().normalSprite = strHeadUrl;
        }
        catch
        {
            Log.ETag("ui", "UpPlayerHeadIco fail");
        }
    }
    #endregion
    #region 更新主菜单里面的魅力button的状态
    /// <summary>
    /// Enables or disables both buff buttons; failures are reported to the SDK with the message.
    /// </summary>
    private void UpdateMainBtn(bool arg)
    {
        try
        {
            getElement<UIButton>(_buffView.transform, "btn_CityBuff").enabled = arg;
            getElement<UIButton>(_buffView.transform, "btn_MagicBuff").enabled = arg;
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, "UpdateMainBtn " + e.Message);
        }
    }
    #endregion

    private void OnServerResp(MessagePacket mp)
    {
        if (mp == null)
            return;
        // Only protocol 4731 is handled; its reply is stored on TickMgr, where Update counts its
        // time down.
        if (mp.protocolID == 4731)
        {
            
            TickMgr.Instance.WorldBossStateResponse = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_WorldBoss_State_response>(mp.buffer);

            // State 0 clears the label, state 1 shows the time left, and any other state shows the
            // world_boss_12 text.
            if (TickMgr.Instance.WorldBossStateResponse.state == 0)
            {
                _lblWorldBoss.text = string.Empty;
            }
            else if (TickMgr.Instance.WorldBossStateResponse.state == 1)
            {
                _lblWorldBoss.text = UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
            }
            else
            {
                _lblWorldBoss.text = I18N.T("world_boss_12");
            }

            // When activity_center holds the boss id as a key, the boss state is also stored as a
            // limited activity entry.
            var dic = ConfigMgr.Instance.getTable("activity_center");
            if (dic.ContainsKey(TickMgr.Instance.WorldBossStateResponse.bossID.ToString()))
            {
                proto.new_message.LimitActivitiesInfo m = new proto.new_message.LimitActivitiesInfo();
                m.activities_id = (uint)TickMgr.Instance.WorldBossStateResponse.bossID;
                m.activities_tate = TickMgr.Instance.WorldBossStateResponse.state;
                m.activities_life_time = TickMgr.Instance.WorldBossStateResponse.left_time;
                m.activities_score = (uint)TickMgr.Instance.WorldBossStateResponse.score;
                LimitActivitiesData.Instance.AddActivitiesInfo(m);
            }

        }
    }

    /// <summary>
    /// Shows the level-up button exactly when a population bar exists, switching only on change.
    /// </summary>
    private void ShowLevelUp()
    {
        bool at = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population) != null;

        if (_mLevelUpBtnGo && _mLevelUpBtnGo.gameObject.activeSelf != at)
        {
            _mLevelUpBtnGo.gameObject.SetActive(at);
        }
    }

    /// <summary>
    /// Runs every frame: the level-up icon fill follows the population bar's slider, or empties
    /// with no bar.
    /// </summary>
    private void UpdatePoppulation()
    {
        if (_sprLevelUp != null)
        {
            var p = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population) as PopulationBar;
            if (p != null)
            {
                _sprLevelUp.fillAmount = p.Slider;
            }
            else
            {
                _sprLevelUp.fillAmount = 0f;
            }
        }
    }

    private void ClickChapter()
    {
        UIMgr.Instance.Open(EUIPage.Ui_Chapter_Reward);
    }

    /// <summary>
    /// Lays out the left column every frame by chapter. From chapter 5 the task panel sits at -840
    /// with its finished effect and text shown, and the grid at -740 without the section text.
    /// Chapters 3 and 4 show the section bar and the task icon at -740, or -650 when the hero
    /// button is visible, hidden during a drama without a guide. Lower chapters hide the task
    /// panel.
    /// </summary>
    private void UpdateTask()
    {
        var chapter = ChapterMoudle.CurrentChapter;
        if (chapter >= 5)
        {
            if (_buffGrid)
            {
                Vector3 pos = _buffGrid.localPosition;
                _buffGrid.localPosition = new Vector3(pos.x, -740, pos.z);
            }

            // _btnsBottomLeft is used here without a null check; Update catches any exception from
            // this method.
            UIButton secBtn = _btnsBottomLeft.GetBtn(UiBottomLeftBtn.Section);
            if (secBtn)
            {
                Transform t2 = secBtn.transform.FindChild("InfoPan");
                t2.SetActive(false);
            }


            if (_mTaskGo)
            {
                _mTaskGo.SetActive(true);
                ShowTaskEffect();
                Vector3 vector3 = _mTaskGo.localPosition;
                _mTaskGo.localPosition = new Vector3(vector3.x, -840, vector3.z);
            }
            if (_mTaskContGo)
            {
                _mTaskContGo.SetActive(true);
            }
        }
        else if (chapter >= 3)
        {
            // The grid sits at -840 both here and below chapter 3.
            if (_buffGrid)
            {
                Vector3 pos = _buffGrid.localPosition;
                _buffGrid.localPosition = new Vector3(pos.x, -840, pos.z);
            }

            ShowChapterTaskBar();
            bool isDraing = GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing;
            if (isDraing)
            {
                _mTaskGo.SetActive(false);
            }
            else
            {
                _mTaskGo.SetActive(true);
                HideTaskEffect();
                Vector3 vector3 = _mTaskGo.localPosition;
                Transform t = _buffGrid.FindChild("Btn_Hero");
                if (t == null || !t.gameObject.activeSelf)
                {
                    _mTaskGo.localPosition = new Vector3(vector3.x, -740, vector3.z);
                }
                else
                {
                    _mTaskGo.localPosition = new Vector3(vector3.x, -650, vector3.z);
                }
                if (_mTaskContGo)
                {
                    _mTaskContGo.SetActive(false);
                }
            }
        }
        else
        {
            if (_mTaskGo)
            {
                _mTaskGo.SetActive(false);
            }
            if (_buffGrid)
            {
                Vector3 pos = _buffGrid.localPosition;
                _buffGrid.localPosition = new Vector3(pos.x, -840, pos.z);
            }
            ShowChapterTaskBar();
        }
    }

    #region 显示任务UI领奖状态

    /// <summary>
    /// Turns on the finished mark and effect under Icon2.
    /// </summary>
    private void ShowTaskEffect()
    {
        if (_mTaskIcon2)
        {
            Transform finish = _mTaskIcon2.transform.FindChild("Icon_Finish");
            Transform fx = _mTaskIcon2.transform.FindChild("Fx");
            finish.SetActive(true);
            fx.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off the finished mark and effect under Icon2.
    /// </summary>
    private void HideTaskEffect()
    {
        if (_mTaskIcon2)
        {
            Transform finish = _mTaskIcon2.transform.FindChild("Icon_Finish");
            Transform fx = _mTaskIcon2.transform.FindChild("Fx");
            finish.SetActive(false);
            fx.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Shows the section button's text as the chapter target name shortened with GetStr(28, "...")
    /// and the completion percentage in brackets; a missing helper or button is only logged.
    /// </summary>
    private void ShowChapterTaskBar()
    {
        if (_btnsBottomLeft == null)
        {
            Log.ETag("ui", "_btnsBottomLeft is null");
            return;
        }
        UIButton secBtn = _btnsBottomLeft.GetBtn(UiBottomLeftBtn.Section);
        if (secBtn == null)
        {
            Log.ETag("ui", "cant found the section");
            return;
        }
        Transform t2 = secBtn.transform.FindChild("InfoPan");
        t2.SetActive(true);
        UILabel label = getElement<UILabel>(t2, "lbl_Cont");
        if (label)
        {
            string banner = I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter + string.Empty, "name",
                "chapter_target", false));
            label.text = string.Format("{0}({1})", banner.GetStr(28, "..."), ChapterMoudle.GetPercentage());
        }
    }

    /// <summary>
    /// Per-frame work: population fill, grid layout, task column, world boss countdown and the
    /// popup queue.
    /// </summary>
    void Update()
    {
        UpdatePoppulation();
        if (_btnsBottomLeft != null)
        {
            _btnsBottomLeft.Repos();
        }

        // Layout errors are only logged so the rest of the frame still runs.
        try
        {
            UpdateTask();
        }
        catch(Exception e)
        {
            LogUtil.Debug("error {0} stack {1}", e.Message, e.StackTrace);
        }

        #region 世界BOSS
        // While the boss is in state 1 or 2 its button shows only in the kingdom scene. Example:
        // with 0.4 s frames, the third frame reaches 1.2 s, resets to 0 and takes one second off;
        // the 0.2 s surplus is dropped.
        if (TickMgr.Instance && TickMgr.Instance.WorldBossStateResponse != null && (TickMgr.Instance.WorldBossStateResponse.state == 1 || TickMgr.Instance.WorldBossStateResponse.state == 2))
        {
            if (_mBtnWorldBoss)
            {
                _mBtnWorldBoss.gameObject.SetActive(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom);
            }
            if (TickMgr.Instance.WorldBossStateResponse.left_time > 0)
            {
                _durBoss += Time.deltaTime;

                if (_durBoss > 1f)
                {
                    _durBoss = 0;

                    TickMgr.Instance.WorldBossStateResponse.left_time -= 1;

                    // State 1 time is drawn green and state 2 time red.
                    if (TickMgr.Instance.WorldBossStateResponse.state == 1)
                    {
                        _lblWorldBoss.text = "[00F600]" + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time) + "[-]";
                    }
                    else
                    {
                        _lblWorldBoss.text = "[FF2200]" + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time) + "[-]";
                    }
                }
            }
        }
        else if (TickMgr.Instance.WorldBossStateResponse != null && TickMgr.Instance.WorldBossStateResponse.state == 0)
        {
            if (_mBtnWorldBoss)
            {
                _mBtnWorldBoss.gameObject.SetActive(false);
            }
        }
        #endregion

        // The popup queue is ticked last so the frame's data is already up to date.
        if (_shower != null)
            _shower.Update();
    }

    /// <summary>
    /// Fold-outs are stepped after Update so their moves follow the frame's layout.
    /// </summary>
    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (_foldActivity != null)
        {
            _foldActivity.Update();
        }
        if (_foldBenefits != null)
        {
            _foldBenefits.Update();
        }
        if (_foldFbs != null)
        {
            _foldFbs.Update();
        }
    }

    /// <summary>
    /// Effect roots for the section button, the level-up button and the pay button, in the order
    /// CanShowFx checks them as cases 0, 1 and 2.
    /// </summary>
    protected override string[] FxPaths
    {
        get
        {
            return new string[]
            {
               "Top/HidePartail/BuffGrid/Btn_Section/FX",
               "Top/HidePartail/LevelUpBtn/LevelUpFull_FX",
               "Top/HidePartail/btn_PayActiv/FXRoot"
            };
        }
    }

    protected override EUIPage[] Pages
    {
        set { }
        get { return _pages; }
    }

    /// <summary>
    /// The base value is replaced: effects may show only while no full-screen UI is open.
    /// </summary>
    protected override bool CanShowPs()
    {
        bool p = base.CanShowPs();
        bool main_fullUiOpened = UIMgr.Instance.HasFullUiOpened;
        if(!main_fullUiOpened)
        {
            p = true;
        }
        else
        {
            p = false;
        }

        return p;
    }
    /// <summary>
    /// Case 0 shows the section effect when the chapter status is 2 or any chapter task has state
    /// 1, and not when the task list is null. Case 1 shows the level-up effect in level-up mode and
    /// switches the head animator to match, resetting its scale when off. Case 2 follows the pay
    /// state, 1 and 2 true, 0 and 3 false. Any other index or pay state returns true.
    /// </summary>
    private bool CanShowFx(int index)
    {
        switch (index)
        {
            case 0:
                if (ChapterMoudle.ChapterStatus == 2)
                {
                    return true;
                }
                if (ChapterMoudle.ChapterTasks == null)
                {
                    return false;
                }
                for (int i = 0, n = ChapterMoudle.ChapterTasks.Count; i < n; i++)
                {
                    var task = ChapterMoudle.ChapterTasks[i];
                    if (task.task_state == 1)
                    {
                        return true;
                    }
                }
                return false;
            case 1:
                var castleInfo =
                        DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population);
                if (castleInfo != null && castleInfo.BarMode == TimeBarMode.Levelup)
                {
                    if (_headLevelUp)
                    {
                        _headLevelUp.GetComponent<Animator>().enabled = true;
                    }
                    return true;
                }
                else
                {
                    if (_headLevelUp)
                    {
                        _headLevelUp.GetComponent<Animator>().enabled = false;
                        _headLevelUp.transform.localScale = Vector3.one;
                    }
                    return false;
                }
            case 2:
                switch (BtnPayActivState)
                {
                    case 0:
                    case 3:
                        return false;
                    case 1:
                    case 2:
                        return true;
                }
                break;
        }
        return true;
    }


    protected override Func<int, bool> Func
    {
        get { return CanShowFx; }
    }
    #region 在线时间处理
    /// <summary>
    /// While time is left the countdown button shows and the ready button hides; the join-alliance
    /// hint is refreshed on every tick.
    /// </summary>
    private void OnlineTick()
    {
        ShowBtnAddAlliance();
        if (TickMgr.Instance.onLineBox != null)
        {
            if (TickMgr.Instance.onLineBox.left_time > 0)
            {
                if (!_btnOnLine.gameObject.activeSelf)
                {
                    _btnOnLine.gameObject.SetActive(true);
                }
                if (BtnOnLine2.gameObject.activeSelf)
                {
                    BtnOnLine2.gameObject.SetActive(false);
                }
                _onLineTime.text = UIUsefulTool.FormatTimeStr(TickMgr.Instance.onLineBox.left_time);
                _onLineTime2.text = string.Empty;
            }
        }
        else
        {
            Log.W("UIMainMenu OnlineTick 为空");
        }
    }

    /// <summary>
    /// A user in an alliance hides the hint's whole parent; one not in any alliance shows both the
    /// hint and its parent.
    /// </summary>
    private void ShowBtnAddAlliance()
    {
        if (!DataMgr.Instance.UserData.HadNotJoinAlliance)
        {
            if(_btnAddAlliance)
                _btnAddAlliance.transform.parent.gameObject.SetActive(false);
        }
        else if (_btnAddAlliance)
        {
            _btnAddAlliance.gameObject.SetActive(true);
            _btnAddAlliance.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only a box with exactly zero time left swaps to the ready button; no box leaves the buttons
    /// as they are.
    /// </summary>
    private void OnLineOver()
    {
        ShowBtnAddAlliance();
        if(TickMgr.Instance.onLineBox != null && TickMgr.Instance.onLineBox.left_time == 0)
        {
            if (_btnOnLine.gameObject.activeSelf)
            {
                _btnOnLine.gameObject.SetActive(false);
            }
            if (!BtnOnLine2.gameObject.activeSelf)
            {
                BtnOnLine2.gameObject.SetActive(true);
            }
            _onLineTime2.text = I18N.T("dragon_gift_7");
            _onLineTime.text = string.Empty;
        } 
    }
    #endregion

    /// <summary>
    /// Only the user's own attributes are used; attribute key 2 holds the power value, which
    /// updates the stored power and the power label.
    /// </summary>
    private void SetBottomPartInfo(CoreEvent<PlayerAttributeData> e)
    {
        Log.I("net","recv event SetBottomPartInfo");
        if (e.Data.UserId == DataMgr.Instance.UserData.UserId)
        {
            Dictionary<int, attr_info> dataAttributes = e.Data.Attributes;
            {
                if (dataAttributes != null)
                {
                    const int power = 2;
                    if (dataAttributes.ContainsKey(power))
                    {
                        attr_info info = dataAttributes[power];
                        DataMgr.Instance.UserData.UpdateUserPower(info.int64value);
                        RefreshPower();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits frame by frame until the kingdom assets are loaded, then presses the map button.
    /// </summary>
    IEnumerator WaitSSSS()
    {
        while (!KindomSceneMgr.Instance.KingdomAssetsLoadDone)
        {
            yield return null;
        }
        Btn_ChangeMap();
    }

    /// <summary>
    /// The screen sizes are first read from BtnBg and then overwritten from bg; the scale is the bg
    /// width over 640, so 720 gives 1.125. Enter_Show_Fun runs 1.5 s later and flag assets start
    /// loading.
    /// </summary>
    private void Enter_Game_Show(CoreEvent<bool> e)
    {
        Log.I("ui", "begin Enter_Game_Show");
        if (GuideDramaAmendMgr.IsGuideDAing)
        {
            StartCoroutine(WaitSSSS());
        }
        Log.I("ui", "Enter_Game_Show part1");
        Constants.Screen_Weight =
            _bottom.transform.FindChild("BtnBg").GetComponent<UISprite>().width;

        Constants.Screen_Height =
            _bottom.transform.FindChild("BtnBg").GetComponent<UISprite>().height;

        Constants.Screen_Weight = getElement<UISprite>("bg").width;
        Constants.Screen_Height = getElement<UISprite>("bg").height;
        Constants.Screen_Scale = Constants.Screen_Weight / 640f;
        Invoke("Enter_Show_Fun", 1.5f);
        Log.I("ui", "Enter_Game_Show part2");

        ResourceMgr.Instance.LoadFlagAssets();
        Log.I("ui", "Enter_Game_Show part3");

        Log.I("ui", "end Enter_Game_Show");
    }

    /// <summary>
    /// Delayed start: fetches chat history, fills the task panel and shows InfoPan after it. It
    /// shows the guide hand up to High_Level and asks for first recharge info from
    /// FirstChargeLevelNeed up.
    /// </summary>
    protected void Enter_Show_Fun()
    {
        Log.I("task", "Enter_Show_Fun->Update_Task_Panel");
        ChatSytemData.Instance.Send_Chat_History_Request(0);
        Update_Task_Panel();
        _mTaskContGo.SetActive(true);
        if (DataMgr.Instance.UserData.Level <= DataMgr.Instance.TaskMgr.High_Level)
        {
            Show_Task_Guide(true);
        }

        if (DataMgr.Instance.UserData.Level >= NetMgr.Instance.UIMsgActivity.FirstChargeLevelNeed)
        {
            NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request();
        }
    }


    /// <summary>
    /// True moves the top area 2000 units down out of view; false puts it back at the origin.
    /// </summary>
    private void Change_Top_State(CoreEvent<bool> e)
    {
        Log.I("net", "recv event Change_Top_State begin");
        if (e.Data)
        {
            _top.transform.localPosition = new Vector3(0, -2000, 0);
        }
        else
        {
            _top.transform.localPosition = Vector3.zero;
        }

        Log.I("net", "recv event Change_Top_State end");
    }

    /// <summary>
    /// A new castle face redraws the castle head and level.
    /// </summary>
    private void OnCurrentCastleFaceIdChanged(CoreEvent<CastleFace> arg)
    {
        RefreshCastleLv();
    }

    private void OnRefresh_MainMenu(CoreEvent<int> e)
    {
        // 0 refreshes the account, 1 the castle level, 2 the race flag, 3 the resources and 4 the
        // food drain figure; other codes are ignored.
        switch (e.Data)
        {
            case 0:
                RefreshAccountView();
                break;
            case 1:
                RefreshCastleLv();
                break;
            case 2:
                RefreshCastleRaceFlag();
                break;
            case 3:
                RefreshCastleResInfo();
                break;
            case 4:
                RefreshOutFood();
                break;
        }
    }

    //打开拉云
    void OpenCloudMask(CoreEvent<bool> e)
    {
        // Same checks as OnOpenCloudMask, but it only opens the mask and schedules no close or
        // camera work.
        if (NetMgr.Instance.State == NetWorkState.Error)
        {
            Log.DTag("net", "网络异常不开启拉云");
            return;
        }
        if (GuideDramaMgr.IsGuideDramaing && GuideDramaAmendMgr.FirstEntry)
        {
            return;
        }
        On_Open_CloudMask(e.Data);
    }

    //关闭拉云
    void CorEvent_CloseMask(CoreEvent<bool> e)
    {
        // In the city the popup queue is turned back on after the mask closes; elsewhere it stays
        // off until a close happens in the city.
        On_Close_CloudMask();
        Log.I("ui", "EnterMainUi curScene {0}", SceneMgr.Instance.Cur_Scene);
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            EnterMainUi();
            _shower.SetEnable(true);
        }
    }

    private void EnterMainUi()
    {
    }

    #region 头顶界面数值改变端口

    /// <summary>
    /// Sequences the startup windows: the offline report first, then bulletins, then share pops.
    /// Each data type is handled only once per page.
    /// </summary>
    protected override void DataChanged(DataPropertyType arg)
    {
        switch (arg)
        {
            case DataPropertyType.BulltinDataType:
                if (_hasRecvBulltinData)
                    return;
                _hasRecvBulltinData = true;
                _bulltinCount = 0;
                // Bulletins are queued only when none of the three guide states runs; otherwise
                // the count stays 0 and none are ever started. Each bulletin shows now if the
                // offline notice was handled, or waits for it.
                if (DataMgr.Instance.BulltinData != null && DataMgr.Instance.BulltinData.Count > 0 && !GuideMgr.Instance.IsGuideing && !GuideDramaMgr.IsGuideDramaing && !GuideDramaAmendMgr.IsGuideDAing && _shower != null)
                {
                    _bulltinCount = DataMgr.Instance.BulltinData.Count;
                    while (DataMgr.Instance.BulltinData.Count > 0)
                    {
                        var bulltin = DataMgr.Instance.BulltinData.Dequeue();
                        if (_hasRecvoffLine)
                        {
                            Log.I("ui", "hasRecvOffline and ShowSystemBulltinData");
                            _shower.Show(EUIPage.Ui_System_Bulltin, bulltin);
                        }
                        else
                        {
                            Log.I("ui", "not hasRecvOffline and Wait ShowSystemBulltinData");
                            _shower.Wait(EUIPage.Ui_System_Bulltin, bulltin);
                        }
                    }
                }

                // With the offline notice already handled, share pops start now when DKLS is 1.
                if (_hasRecvoffLine)
                {
                    if(_shower != null && DataMgr.Instance.DKLS == 1)
                    {
                        _shower.Start(EUIPage.Ui_SharePop);
                        _shower.Start(EUIPage.Ui_SharePop);
                    }         
                }
                break;
            case DataPropertyType.OfflineNtfType:
                if (_hasRecvoffLine)
                {
                    return;
                }
                _hasRecvoffLine = true;
                // The report shows only for a positive offline time with entries, outside every
                // guide.
                if (DataMgr.Instance.OfflineNtf != null && DataMgr.Instance.OfflineNtf.offline_time > 0 &&
                    DataMgr.Instance.OfflineNtf.offline_list.Count > 0 && !GuideMgr.Instance.IsGuideing && !GuideDramaMgr.IsGuideDramaing &&
                    !GuideDramaAmendMgr.IsGuideDAing && _shower!=null)
                {
                    _shower.Show(EUIPage.Ui_City_Report, null);
                }
                // Bulletins that arrived first are started now, one Start per counted bulletin.
                // Example: two bulletins waited, so Start runs twice and the count reaches 0.
                if (_hasRecvBulltinData)
                {
                    while (_bulltinCount > 0)
                    {
                        if (_shower != null)
                            _shower.Start(EUIPage.Ui_System_Bulltin);
                        _bulltinCount--;
                    }
                    if(_shower != null && DataMgr.Instance.DKLS == 1)
                    {
                        _shower.Start(EUIPage.Ui_SharePop);
                        _shower.Start(EUIPage.Ui_SharePop);
                    }
                }
                break;
            // A DKLS change refreshes the share pop, Fb and ask buttons.
            case DataPropertyType.DKLSType:
                OpenFbChanged();
                break;
        }
    }

    void OpenFbChanged()
    {
        ShowSharePop();
        ShowFbBtn();
        ShowAskBtn();
    }

    /// <summary>
    /// Nonzero DKLS without client event 2002 sends code 1 (activity slot 0 with true); otherwise
    /// code 5 (the same slot with false).
    /// </summary>
    private void ShowAskBtn()
    {
        bool show = false;
        if (DataMgr.Instance.DKLS != 0 && !DataMgr.Instance.UserData.HasEvt(2002))
        {
            show = true;
        }
        if (show)
        {
            EventMgr.Instance.DispatchEvent<int>(
                new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 1));
        }
        else
        {
            EventMgr.Instance.DispatchEvent<int>(
                new CoreEvent<int>(EventConstant.NtfActBtnStatusChanged, 5));
        }
    }

    /// <summary>
    /// DKLS 0 hides the Fb fold-out and any other value shows it.
    /// </summary>
    private void ShowFbBtn()
    {
        if (DataMgr.Instance.DKLS == 0)
        {
            _foldFbs.Hide();
        } else
        {
            _foldFbs.Show();
        }       
    }

    /// <summary>
    /// Nothing happens until the client actions have arrived. Level 6 and up offers share pop 1 for
    /// a missing event 2000 and share pop 2 for a missing 2001; levels 4 and 5 only offer pop 1.
    /// Once both startup flags are set the pop shows at once, but only with DKLS 1; before that it
    /// waits. Example: level 7 missing only 2001 shows pop 2.
    /// </summary>
    private void ShowSharePop()
    {
        if (!_hasRecvClientAction)
            return;
        var ud = DataMgr.Instance.UserData;
        int level = ud.Level;
        if (level >= 6)
        {
            if (!ud.HasEvt(2000))
            {
                if (_hasRecvBulltinData && _hasRecvoffLine)
                {
                    if (DataMgr.Instance.DKLS == 1)
                        _shower.Show(EUIPage.Ui_SharePop, 1);
                } else
                {
                    _shower.Wait(EUIPage.Ui_SharePop, 1);
                }
            }
            if (!ud.HasEvt(2001))
            {
                if (_hasRecvBulltinData && _hasRecvoffLine)
                {
                    if (DataMgr.Instance.DKLS == 1)
                        _shower.Show(EUIPage.Ui_SharePop, 2);
                } else
                {
                    _shower.Wait(EUIPage.Ui_SharePop, 2);
                }
            }
        } else if (level >= 4 && !ud.HasEvt(2000))
        {
            if (_hasRecvBulltinData && _hasRecvoffLine)
            {
                if (DataMgr.Instance.DKLS == 1)
                    _shower.Show(EUIPage.Ui_SharePop, 1);
            } else
            {
                _shower.Wait(EUIPage.Ui_SharePop, 1);
            }
        }
    }
    #endregion

    //刷新小红点
    private void OnRefresh_RedPot(CoreEvent<bool> e)
    {
        // The plain alliance dot shows only without a league, and the count is refreshed with it.
        Log.I("net", "recv event OnRefresh_RedPot begin");
        if (_redPot)
        {
            _redPot.gameObject.SetActive(DataMgr.Instance.LeagueData.SelfLeagueID == 0);
            Upadte_AllianceTips_Count();
        }
        Log.I("net", "recv event OnRefresh_RedPot end");
    }

    /// <summary>
    /// Recounts the red dot of the named bottom button; other buttons are ignored.
    /// </summary>
    private void Set_Main_Btn_Num_State(CoreEvent<EButton> e)
    {
        Log.I("net", "recv event Set_Main_Btn_Num_State begin");
        switch (e.Data)
        {
            case EButton.BtnAlliance:
                Upadte_AllianceTips_Count();
                break;
            case EButton.BtnMail:
                Upadte_Email_Count();
                break;
            case EButton.BtnMore:
                Upadte_Task_Count();
                break;
            case EButton.BtnBag:
                Upadte_Bag_Count();
                break;
        }

        Log.I("net", "recv event Set_Main_Btn_Num_State end");
    }

    /// <summary>
    /// Both lists are walked in order and the walk stops at the first entry that needs more than
    /// the value held, so they must be sorted by need. Example: needs 20, 40, 60 with 45 active and
    /// 20 claimed finds 40 unclaimed and returns true. The fund list is only checked when the daily
    /// list gave nothing.
    /// </summary>
    private bool CanGetLiveNess(UILiveNessMeditor data)
    {
        bool result = false;
        if (data == null)
        {
            Log.ETag("ui", "CanGetLiveNess data is null");
        }
        else
        {
            var sorted1 = data.SortedDailyTask;
            for (int i = 0; i < sorted1.Count; i++)
            {
                if (sorted1[i].NeedNum <= data.ActiveValue)
                {
                    if (!data.DayRewardList.Contains(sorted1[i].Id))
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            if (!result)
            {
                var sorted2 = data.SortedDailyTaskFund;
                for (int i = 0; i < sorted2.Count; i++)
                {
                    if (sorted2[i].NeedNum <= data.CumulativeValue)
                    {
                        if (!data.CumulativeReward.Contains(sorted2[i].Id))
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        return result;
    }

    private void OnLiveNessChanged(CoreEvent<UILiveNessMeditor> arg)
    {
        Log.I("net","recv event OnLiveNessChanged");
        // Below level 5 the liveness state is not updated.
        if (DataMgr.Instance.UserData.Level < 5)
        {
            Log.DTag("liveness", "玩家等级小于5级");
            return;
        }
        bool result = CanGetLiveNess(arg.Data);
        // The liveness activity is updated only once the bottom-left helper exists.
        if (_btnsBottomLeft != null)
        {
            DataMgr.Instance.UpdateActs(GameActType.LiveNess, result);
        }
    }

    private void OnCityLandStateChanged(CoreEvent<bool> e)
    {
        Log.I("net", "recv event OnCityLandStateChanged begin");
        Check_Unlock_Land();
        Log.I("net", "recv event OnCityLandStateChanged end");
    }

    private void UpActivitScoreState(CoreEvent<int> e)
    {
        Log.I("net", "recv event UpActivitScoreState begin");
        // Below level 5 the activity red tip is left as it is.
        if (DataMgr.Instance.UserData.Level < 5)
            return;
        Transform redtips = _btnActivities.transform.Find("redTips");
        // 2 shows the red tip and marks the limited activity, 3 clears both, and 4 or other values
        // change nothing.
        switch (e.Data)
        {
            case 2:
                redtips.gameObject.SetActive(true);
                DataMgr.Instance.UpdateActs(GameActType.Limit, true);
                break;
            case 3:
                redtips.gameObject.SetActive(false);
                DataMgr.Instance.UpdateActs(GameActType.Limit, false);
                break;
            case 4:
                break;
        }
        Log.I("net", "recv event UpActivitScoreState end");
    }

    private void ChangMap_Event(CoreEvent<bool> e)
    {
        Log.I("net", "recv event ChangMap_Event begin");
        // Called by name so the scene has one second to change before panels are cleared.
        Invoke("OnChangeMap", 1);
        Log.I("net", "recv event ChangMap_Event end");
    }

    private void City_Change_Check_Event(CoreEvent<bool> e)
    {
        Log.I("net", "recv event City_Change_Check_Event begin");
        City_Change_Check();
        Log.I("net", "recv event City_Change_Check_Event end");
    }

    /// <summary>
    /// Finished bars are handled in a coroutine so the work runs one frame later.
    /// </summary>
    private void OnTimeBarFinished(CoreEvent<BaseBar> e)
    {
        Log.I("net", "recv event OnTimeBarFinished begin");
        if (e.Data != null)
        {
            StartCoroutine(TimeBarFinished(e.Data));
        }

        Log.I("net", "recv event OnTimeBarFinished end");
    }

    public void OnCityLoadDone(CoreEvent<int> e)
    {
        StartCoroutine(Check_RebuildBarPanel());
    }

    /// <summary>
    /// Polls every 0.1 s until afterFillContent has run, builds the city view for the current
    /// castle, then drops the listener so later loads do not rebuild it.
    /// </summary>
    IEnumerator Check_RebuildBarPanel()
    {
        while (!_mPageOpened)
        {
            yield return new WaitForSeconds(0.1f);
        }
        CitySceneMgr.Instance.InitCityView(DataMgr.CCastleGuid);

        EventMgr.Instance.RemoveEventListener<int>(EventType.CityLoadDone, OnCityLoadDone);
    }

    /// <summary>
    /// Closes this page.
    /// </summary>
    private void Btn_returnFunc(GameObject go)
    {
        Close();
    }

    private void TweenerComplete()
    {
        StartCoroutine("WaitSec");
    }

    /// <summary>
    /// Slides the battle tip left to _endX over 1 s; on completion WaitSec holds it 2 s and slides
    /// it back to _startX.
    /// </summary>
    private void ToShow()
    {
        _tweener = _warTip.DOLocalMove(new Vector3( _endX, -209, 0), 1);
        if (_tweener != null)
        {
            _tweener.OnComplete(TweenerComplete);
        }
    }

    IEnumerator WaitSec()
    {
        yield return new WaitForSeconds(2);
		_warTip.DOLocalMove(new Vector3 (_startX, -209, 0), 1);
    }

    /// <summary>
    /// Converts the screen's right edge through the main UI camera, places the tip there, and moves
    /// it one widget width further right as the start. Example: edge at local x 360 with a 300-wide
    /// tip gives start 660 and end 360. Returns the start x.
    /// </summary>
    private float SetStartPos()
    {
        _pos = Director.Instance.ScreenToWorldPoint(CameraType.MainUiCamera, new Vector3(Screen.width, 0, 0));
        _warTip.position = new Vector3(_pos.x, 0, 0);
        _pos = _warTip.localPosition;
        _widget = _warTip.GetComponent<UIWidget>();
        _warTip.localPosition = new Vector3(_pos.x + _widget.width, -209, 0);
        _startX = _warTip.localPosition.x;
        _endX = _startX - _widget.width;
        return _startX;
    }

    private Transform _tips2;

    UiBottomLeftBtn _btnsBottomLeft;

    private bool _hasRecvClientAction;


    /// <summary>
    /// Manages the hero and section buttons in BuffGrid. Hero and Section are button ids for
    /// GetBtn, and Invisible, Clickable and Grayable are states for Toggle; Section and Grayable
    /// share the value 3 but are passed in different parameters.
    /// </summary>
    class UiBottomLeftBtn : UiComponent
    {
        public const int Hero = 4;
        public const int Section = 3;
        public const int Invisible = 1;
        public const int Clickable = 2;
        public const int Grayable = 3;

        private readonly UIButton _newGetHero;

        private readonly UIGrid _btnGrid;
        private readonly UIButton _btnSection;

        /// <summary>
        /// Both the section button and its InfoPan open the chapter reward page. The three
        /// listeners are removed in Dispose, and the chapter effect is applied at once.
        /// </summary>
        public UiBottomLeftBtn(Transform trans) : base(trans)
        {
            _btnGrid = trans.GetComponent<UIGrid>();
            _newGetHero = GetElement<UIButton>("Btn_Hero");
            _btnSection = GetElement<UIButton>("Btn_Section");
            SetButtonClickEvent(_btnSection, ClickSectionBtn);
            if (_btnSection)
            {
                UIButton item = GetElement<UIButton>(_btnSection.transform, "InfoPan");
                SetButtonClickEvent(item, ClickSectionBtn);
            }

            EventMgr.Instance.AddEventListener<bool>(EventConstant.Refresh_Section_Btn, RefreshSectionBtn);
            EventMgr.Instance.AddEventListener<bool>(EventConstant.HideSectionBtn, HideSectionBtn);
            EventMgr.Instance.AddEventListener<bool>(EventConstant.UpdateChapterInfo, OnChapterInfoChanged);
            OnChapterInfoChanged(null);
        }

        public override void Dispose()
        {
            EventMgr.Instance.RemoveEventListener<bool>(EventConstant.Refresh_Section_Btn, RefreshSectionBtn);
            EventMgr.Instance.RemoveEventListener<bool>(EventConstant.HideSectionBtn, HideSectionBtn);
            EventMgr.Instance.RemoveEventListener<bool>(EventConstant.UpdateChapterInfo, OnChapterInfoChanged);
        }

        /// <summary>
        /// Hides the section button and stores chapterTipInfo 1 so RefreshSectionBtn keeps it
        /// hidden later.
        /// </summary>
        void HideSectionBtn(CoreEvent<bool> arg)
        {
            Toggle(Section, Invisible, true);
            PlayerPrefs.SetInt("chapterTipInfo", 1);
        }

        /// <summary>
        /// Hidden during a forced guide or before chapter data arrives. A positive chapter status
        /// clears the dismissal key and shows the button clickable. Status 0 shows it gray until
        /// dismissed, then keeps it hidden.
        /// </summary>
        void RefreshSectionBtn(CoreEvent<bool> arg)
        {
            Log.DTag("chapter", "RefreshSectionBtn");
            if (GuideMgr.ISOpenGuide && GuideMgr.Instance.InForceGuild())
            {
                Log.DTag("chapter", "InForceGuild hide section btn");  
                Toggle(Section, Invisible, true);
                return;
            }
            if (!ChapterMoudle.HasInit)
            {
                Log.DTag("chapter", "chapter has not recv msg");
                Toggle(Section, Invisible, true);
                return;
            }
            Log.DTag("chapter", "RefreshSectionBtn ChapterStatus:{0}", ChapterMoudle.ChapterStatus);
            if (ChapterMoudle.ChapterStatus > 0)
            {
                PlayerPrefs.DeleteKey("chapterTipInfo");
                Toggle(Section, Clickable, true);
            }
            else
            {
                int info = PlayerPrefs.GetInt("chapterTipInfo", 0);
                Log.DTag("chapter", "RefreshSectionBtn chapterTipInfo:{0}", info);
                if (info == 0)
                {
                    Toggle(Section, Grayable, true);
                }
                else
                {
                    Toggle(Section, Invisible, true); 
                }
            }
        }

        /// <summary>
        /// When any chapter task has state 1, the button's effect is set one render queue above the
        /// label's draw call, or to 3500 when that lookup fails; the finally block applies
        /// whichever value was reached.
        /// </summary>
        void OnChapterInfoChanged(CoreEvent<bool> arg)
        {
            Log.DTag("chapter", "OnChapterInfoChanged");
            bool hasFin = false;
            if (ChapterMoudle.ChapterTasks != null)
            {
                int finIndex = ChapterMoudle.ChapterTasks.FindIndex(item => item.task_state == 1);
                if (finIndex > -1)
                {
                    hasFin = true;
                }
            }
            if (hasFin)
            {
                Log.DTag("chapter", "has get task");
                if (_btnSection)
                {
                    Transform effRoot = _btnSection.transform.FindChild("FX");
                    if (!effRoot)
                    {
                        Log.ETag("chapter", "Can not found fx in btnSection");
                    }
                    else
                    {
                        int renderQueue = 3500;
                        try
                        {
                            UISprite t = _btnSection.transform.FindChild("bg/Label").GetComponent<UISprite>();
                            renderQueue = t.drawCall.renderQueue + 1;
                        }
                        catch (Exception ex)
                        {
                            Log.DTag("chapter", "set fx render queue {0}", ex.Message);
                        }
                        finally
                        {
                            effRoot.SetMaterialRenderQueue(renderQueue);
                        }
                    }
                }
                else
                {
                    Log.ETag("chapter", "btnSection is null");
                }
            }
            else
            {
                Log.DTag("chapter", "no can get task");
            }
        }

        /// <summary>
        /// Opens the chapter reward page; with chapter status 0 the click also dismisses the button
        /// for good.
        /// </summary>
        void ClickSectionBtn()
        {
            Log.I("chapter","UIMainMenu.ClickSectionBtn");

            UIMgr.Instance.Open(EUIPage.Ui_Chapter_Reward);
            if (ChapterMoudle.ChapterStatus == 0)
            {
                PlayerPrefs.SetInt("chapterTipInfo", 1);
                Toggle(Section, Invisible, true);
            }
        }

        /// <summary>
        /// Sends Refresh_Section_Btn so this instance's own listener, and any others, set the
        /// section button state.
        /// </summary>
        public void Init()
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(EventConstant.Refresh_Section_Btn, true));
        }

        /// <summary>
        /// Returns null for any id other than Section or Hero.
        /// </summary>
        public UIButton GetBtn(int btnType)
        {
            UIButton actchor = null;
            switch (btnType)
            {
                case Section:
                    actchor = _btnSection;
                    break;
                case Hero:
                    actchor = _newGetHero;
                    break;
            }
            return actchor;
        }

        /// <summary>
        /// Adds the callback to the button's click list; an unknown id or missing button is
        /// skipped.
        /// </summary>
        public void RegisterEvent(int btnType, EventDelegate.Callback method)
        {
            UIButton btn = GetBtn(btnType);
            if (btn)
            {
                var ed = new EventDelegate(method);
                btn.onClick.Add(ed);
            }
        }

        /// <summary>
        /// Invisible deactivates the button; any other status activates it, and for the section
        /// button also picks gray or normal look and writes the chapter number into its label.
        /// Repositioning the grid closes the gap left by a hidden button.
        /// </summary>
        public void Toggle(int btnType, int status, bool repos = false)
        {
            var btn = GetBtn(btnType);
            if (btn)
            {
                if (status == Invisible)
                {
                    if (btn.gameObject.activeSelf)
                    {
                        btn.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!btn.gameObject.activeSelf)
                    {
                        btn.gameObject.SetActive(true);
                    }
                    if (btnType == Section)
                    {
                        if (status == Grayable)
                        {
                            UIUsefulTool.SetGrayable(btn);
                        } else
                        {
                            UIUsefulTool.SetNormal(btn);
                        }
                        GetElement<UILabel>(btn.transform, "bg/Label").text = string.Format(
                            I18N.T("chapter_key_1"), ChapterMoudle.CurrentChapter);
                    }
                }
                if (repos)
                {
                    Repos();
                }
            }
        }

        /// <summary>
        /// Lays out the grid again when it exists; Update calls this every frame.
        /// </summary>
        public void Repos()
        {
            if (_btnGrid)
            {
                _btnGrid.Reposition();
            }
        }
          
        /// <summary>
        /// Hides both buttons without laying out the grid again.
        /// </summary>
        public void HideAll()
        {
            Toggle(Section, Invisible);
            Toggle(Hero, Invisible);
        }
    }

}
