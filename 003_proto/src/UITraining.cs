/*
 * Runs the barracks and trap screen: it lists configured units, opens a training panel for the one
 * picked, and offers a detail panel for dismissing owned units. fillContent reads the open
 * argument to choose troop or trap mode, fills the unit tables and _armyList from config, then
 * builds the model carousel in the same order. After that, _selArmyId, _curAmryIndex and
 * _finallyResult are shared by the carousel, the cost rows, the slider and the input box. Network
 * replies come back as events: three listeners live for the whole screen, and each train or
 * dismiss request adds its own one-shot CALL_TRAIN_OR_TRAP listener just before it sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITraining : UIBase
{
    private UILabel _infoPanTitle; //部队界面的标题；

    /// <summary>
    /// Passed as the length argument to CreatTimeBar whenever a busy queue's progress bar is built.
    /// </summary>
    private const int MaxBarlenght = 459;
    /// <summary>
    /// Total width shared by the resource cost cells; SetTrainingPanel divides it by the number of
    /// cost rows, so three rows give 565 / 3 = 188 per cell (integer division).
    /// </summary>
    private const int ResGridMaxWidth = 565;
    private Transform _infoPanTrain; //兵种训练界面；
    private UITable _tableNor;
    private UITable _tableSpe;
    private UIScrollView _troopScrollView;

    private Transform _infoPanTrap; //兵种陷阱界面；
    private UIScrollView _trapScrollView;
    private UITable _tableTrap;
    private UILabel _lblDetailBtn;

    private Transform _troItem; //兵种按钮；
    private UILabel _itemId;
    private UISprite _itemPic;
    private UILabel _itemName;
    private UILabel _itemNum;
    private Transform _itemNoRes;
    private Transform _itemUnlock;
    private UISprite _itemRank;

    private UIToggle _norToggle;
    private UIToggle _speToggle;

    private Transform _isTrainingPan; //正在训练的状态界面；
    private mProgressBar _trainingBar; //训练进度条；
    private UILabel _barArmyName;
    private UIButton _traingBtnSpeed; //加速按钮；
    /// <summary>
    /// Each key is both a fight_arms column name and the argument to GetResNum, so the two must
    /// match; this order is the order the cost rows appear in.
    /// </summary>
    private readonly string[] _resString = { "food", "wood", "stone", "iron", "sliver" };

    private Transform _trainingPanel; //兵种训练界面；
    private Transform _resInfo;
    private UIButton _btnTrainReturn;
    private UILabel _traPanName, _traPanCurNum;
    private Transform _resItem;
    private UISprite _resPic;
    private UILabel _resCurNum;
    private UILabel _resMaxNum;
    private UILabel _resPerNum;
    private UIGrid _resGrid;
    private UISlider _resSlider;
    private UIButton _btnTrain;
    private UIButton _btnGoDetail;
    private UIButton _btnGoTraining;
    private UIInput _inputTrainNum;
    private UILabel _btnTrainTime;

    private UIButton _btnAViewLeft;
    private UIButton _btnAViewRight;
    private Transform _trapModelPic;
    private UIGrid _picGrid;
    private UICenterOnChild _centerChild;
    private UIAnchor _anMdLeft;
    private UIAnchor _anMdRigth;
    /// <summary>
    /// Unit ids in the order FillItemTable met them, locked units included. The carousel children
    /// are created in the same order, and OnCenterChildFinished maps a child's sibling index back
    /// into this list, so both must keep that order.
    /// </summary>
    private readonly List<int> _armyList = new List<int>();

    private Transform _armyDetailPanel; //兵种详细界面；
    private UIButton _btnDetailReturn;
    private Transform _anDataGroup;
    private UIGrid _anDataGrid;
    private UIAnchor _anAdLeft;
    private UIAnchor _anAdRight;
    private UISlider _anAdSilder;
    private UIInput _inputFireNum;
    private UIButton _btnFire;

    private UILabel _labelInfo;
    private Transform _unLockResInfo;
    private UIScrollView _unlockScrollView;
    private UIGrid _unlockScrollViewGrid;
    private Transform _unlockResListItem;
    private UISprite _unlockItemSprRes;
    private UILabel _unlockItemlblNum;
    private UILabel _unlockItemlblName;
    private UISprite _unlockItemsprYorN;
    private UIButton _unlockItembtnGet;

    /// <summary>
    /// Id of the unit the panels show; set by a list click, by the arrow buttons and by dragging
    /// the carousel.
    /// </summary>
    private int _selArmyId;
    /// <summary>
    /// Largest count that can be trained now, worked out by SetTrainingPanel; the slider value
    /// times this is the chosen count.
    /// </summary>
    private int _finallyResult;
    /// <summary>
    /// Owned count of the selected unit; the dismiss slider and input box use it as their maximum.
    /// </summary>
    private int _selArmyMaxNum;
    private int _curAmryIndex;
    private int _maxAmryIndex;

    private BaseBar _trainbarInfo;

    /// <summary>
    /// Build time for one unit, read from the config column bulidtime when a unit is clicked.
    /// </summary>
    private float _preCreatSpeed;
    /// <summary>
    /// Build speed bonus from the AddSpeedData event, in ten-thousandths: 5000 turns time into time
    /// × 10000 / 15000.
    /// </summary>
    private int _creatSpeed;
    /// <summary>
    /// Resource saving from the AddSpeedData event, in ten-thousandths: 2000 turns a cost into cost
    /// × 0.8.
    /// </summary>
    private int _expendSpeed;
    private int _mTaskId;

    /// <summary>
    /// Static, so the mode outlives this instance; fillContent sets it to false only when the open
    /// argument's x is 1.
    /// </summary>
    public static bool IsTroopMenu = true;
    private Transform _btnDetail;
    /// <summary>
    /// Set by NguiDisableInput to the opposite of its argument; BtnExcute waits while it is true.
    /// </summary>
    public static bool TrainToJump;
    private bool _isTrapPanel;
    /// <summary>
    /// Every list button cloned by FillItemTable; Show_Guide_item searches it by name for the
    /// guided unit.
    /// </summary>
    private readonly List<Transform> _listItems = new List<Transform>();
    /// <summary>
    /// PlayerPrefs key for the detail-button effect. A value of 0, which is also what an absent key
    /// reads as, means the effect is still shown.
    /// </summary>
    private readonly string _exclamationEffState = "exclamationEffState";

    /// <summary>
    /// While the training panel is open, a back press runs that panel's own return button, which is
    /// CloseTraining, so only the panel closes; otherwise the whole screen closes.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (_trainingPanel.gameObject.activeSelf)
        {
            EventDelegate.Execute(_btnTrainReturn.onClick);
        }
        else
        {
            OnClosePanel();
        }
    }

    /// <summary>
    /// Maps a unit id to its carousel node. When an id repeats, the first node is kept and the
    /// repeat is logged.
    /// </summary>
    private readonly Dictionary<int, Transform> _dicArmyNodel = new Dictionary<int, Transform>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The prefab arrives through the onLoadRes callback rather than being ready when this
        // method returns.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TrainingUI");
    }
    /// <summary>
    /// The CALL_TRAIN_OR_TRAP listeners are left out here; each request adds one just before it
    /// sends.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<AddSpeedData>(EGameEvent.CALL_ADDSPEED, OnFillPage);
        EventMgr.Instance.AddEventListener<BaseBar>(EGameEvent.EVENT_TRAIN_BAR_FINISH, TimeBarFinish);
        EventMgr.Instance.AddEventListener<int>(EGameEvent.EVENT_TRAIN_BAR_REFRESH, OnRefreshProgressBar);
    }

    /// <summary>
    /// InitFields has to run first because every later step uses the fields it binds.
    /// PrepareItemViewPanel then fills _armyList, which InitArmyModelList needs in order to build
    /// the carousel.
    /// </summary>
    protected override void fillContent()
    {
        InitFields();
        var argData = GetArgData<Vctor2>();

        // The open argument packs two values: x equal to 1 picks trap mode and anything else picks
        // troop mode, while y carries the guide task id, where 0 means no task.
        if (argData.x == 1)
        {
            IsTroopMenu = false;
        }
        else
        {
            IsTroopMenu = true;
        }
        _mTaskId = argData.y;

        PrepareItemViewPanel();
        if (armygather.Instance != null)
        {
            armygather.Instance.DontUptateMatrix = true;
        }

        // Asks the server for army info on the queue that matches the mode.
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, IsTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);
        //获取相机；
        var ui_camera = Director.Instance.GetCamera(CameraType.MainUiCamera);
        // All four anchors follow the main UI camera so the side panels line up with the screen
        // edges.
        _anMdLeft.uiCamera = ui_camera;
        _anMdRigth.uiCamera = ui_camera;
        _anAdLeft.uiCamera = ui_camera;
        _anAdRight.uiCamera = ui_camera;

        //初始化兵种模式列表；
        InitArmyModelList();
    }
    /// <summary>
    /// The CALL_TRAIN_OR_TRAP handlers are removed here too, in case the screen closes before a
    /// train or dismiss reply has removed them.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<AddSpeedData>(EGameEvent.CALL_ADDSPEED, OnFillPage);
        EventMgr.Instance.RemoveEventListener<BaseBar>(EGameEvent.EVENT_TRAIN_BAR_FINISH, TimeBarFinish);
        EventMgr.Instance.RemoveEventListener<int>(EGameEvent.EVENT_TRAIN_BAR_REFRESH, OnRefreshProgressBar);

        EventMgr.Instance.RemoveEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgFireNet);
        EventMgr.Instance.RemoveEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgTrainNet);
    }

    /// <summary>
    /// Runs after the content is filled, so the guide hand can point at list items that already
    /// exist.
    /// </summary>
    protected override void afterFillContent()
    {
        if (_mTaskId != 0)
        {
            Show_Guide_item();
        }

        if (IsTroopMenu == false)
        {
            // In trap mode, the trap guide starts only when the castle's trap queue is empty and
            // no task is being guided; otherwise the guide step id is read from config and saved
            // as triggered.
            if (DataMgr.Instance.GetTimeQueueCount(DataMgr.CCastleGuid, TimeQueueType.Trap) == 0 && _mTaskId == 0)
            {
                GuideConstants.Start("1301", 91301);
            }
            else
            {
                // 保存完成陷阱制造的步骤
                var sub_guide_id = int.Parse(ConfigMgr.Instance.getValue(1301, "subGuide", "player_guide"));
                GuideMgr.Instance.SaveTriggerGuide(sub_guide_id);
            }
        }
    }

    /// <summary>
    /// The extended UI camera is switched off and reset before the base teardown.
    /// </summary>
    public override void Dispose()
    {
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, false);
        Director.Instance.ResetCam(CameraType.ExtendUiCamera);
        base.Dispose();
    }

    /// <summary>
    /// Every lookup here is a path inside the TrainingUI prefab, so renaming or moving a node in
    /// the prefab breaks the matching lookup.
    /// </summary>
    private void InitFields()
    {
        _infoPanTitle = getElement<UILabel>("Top/lbl_Title");
        _infoPanTrain = getChild("Mid/InfoPan_Train");
        _tableNor = getElement<UITable>(_infoPanTrain, "PanelBg/TypeView/Normal/table");
        _tableSpe = getElement<UITable>(_infoPanTrain, "PanelBg/TypeView/Special/table");
        _troopScrollView = getElement<UIScrollView>(_infoPanTrain, "PanelBg/TypeView");


        _infoPanTrap = getChild("Mid/InfoPan_Trap");
        _trapScrollView = getElement<UIScrollView>(_infoPanTrap, "PanelBg/TypeView");
        _tableTrap = getElement<UITable>(_infoPanTrap, "PanelBg/TypeView/Normal/table");
        _lblDetailBtn = getElement<UILabel>("Mid/Btn_Detail/Label");
        _labelInfo = getElement<UILabel>("Mid/Training/ResInfo/frame/Label_info");
        _btnDetail = getChild("Mid/Btn_Detail");
        UIEventListener.Get(_btnDetail).onClick = Btn_DetailFunc;
        _norToggle = _infoPanTrain.transform.Find("Btn_Nor").GetComponent<UIToggle>();
        _speToggle = _infoPanTrain.transform.Find("Btn_Spe").GetComponent<UIToggle>();

        _troItem = getChild("Mid/TroopItem");
        _itemId = getElement<UILabel>("Mid/TroopItem/lbl_ID");
        _itemPic = getElement<UISprite>("Mid/TroopItem/Pic");
        _itemName = getElement<UILabel>("Mid/TroopItem/lbl_Name");
        _itemNum = getElement<UILabel>("Mid/TroopItem/lbl_Num");
        _itemNoRes = getChild("Mid/TroopItem/NoRes");
        _itemUnlock = getChild("Mid/TroopItem/Unlock");
        _itemRank = getElement<UISprite>("Mid/TroopItem/grade");
        _unLockResInfo = getChild("Mid/Training/UnlockResInfo");
        _unlockScrollView = getElement<UIScrollView>(_unLockResInfo, "ScrollView");
        _unlockScrollViewGrid = getElement<UIGrid>(_unlockScrollView.transform, "Grid");
        _unlockResListItem = getChild(_unLockResInfo.transform, "ResListItem");
        _unlockItemSprRes = getElement<UISprite>(_unlockResListItem, "spr_Res");
        _unlockItemlblNum = getElement<UILabel>(_unlockResListItem, "lbl_Num");
        _unlockItemlblName = getElement<UILabel>(_unlockResListItem, "lbl_Name");
        _unlockItemsprYorN = getElement<UISprite>(_unlockResListItem, "rightside/spr_YorN");
        _unlockItembtnGet = getElement<UIButton>(_unlockResListItem, "rightside/btn_Get");
        getElement<UILabel>(_unlockItembtnGet.transform, "lbl_Name").text = I18N.T("btn_city_20");

        _isTrainingPan = getChild("Mid/IsTraining");
        // The progress bar component is added at runtime, and its block sprite and time label are
        // then assigned from the prefab.
        _trainingBar = getChild(_isTrainingPan.transform, "ProgressBar").gameObject.AddComponent<mProgressBar>();
        _trainingBar.Bar_Block = getElement<UISprite>("Mid/IsTraining/ProgressBar/spr_BarInner");
        _trainingBar.Bar_MainText = getElement<UILabel>("Mid/IsTraining/ProgressBar/lbl_Time");
        _barArmyName = getElement<UILabel>(_isTrainingPan, "ProgressBar/lbl_ArmyName");
        _traingBtnSpeed = getElement<UIButton>(_isTrainingPan, "Btn_Speed");

        _trainingPanel = getChild("Mid/Training");
        _btnTrainReturn = getElement<UIButton>("Mid/Training/Btn_Return");
        _traPanName = getElement<UILabel>("Mid/Training/FrontPanel/lbl_Name");
        _traPanCurNum = getElement<UILabel>("Mid/Training/FrontPanel/lbl_CurNum");
        _resInfo = getChild("Mid/Training/ResInfo");
        _resItem = getChild("Mid/Training/ResInfo/ResItem");
        _resPic = getElement<UISprite>(_resItem, "spr_Pic");
        _resCurNum = getElement<UILabel>(_resItem, "lbl_CurNum");
        _resMaxNum = getElement<UILabel>(_resItem, "lbl_MaxNum");
        _resPerNum = getElement<UILabel>(_resItem, "lbl_PerNum");
        _resGrid = getElement<UIGrid>("Mid/Training/ResInfo/GirdRoot/ResGrid");
        _resSlider = getElement<UISlider>("Mid/Training/ResInfo/NumSlider");
        // The slider and the input box each change the other: a slider change rewrites the input
        // text, and an input change sets the slider value.
        var resSliderChange = new EventDelegate(ResSliderOnChange);
        _resSlider.onChange.Add(resSliderChange);
        _btnTrain = getElement<UIButton>("Mid/Training/ResInfo/Btn_Train");
        _btnGoDetail = getElement<UIButton>("Mid/Training/FrontPanel/Btn_Det");
        _btnGoTraining = getElement<UIButton>("Mid/Training/FrontPanel/Btn_Data");
        _inputTrainNum = getElement<UIInput>("Mid/Training/ResInfo/NumSlider/spr_Input");
        var inputNumChange = new EventDelegate(InputNumChange);
        _inputTrainNum.onChange.Add(inputNumChange);
        _btnTrainTime = getElement<UILabel>(_btnTrain.transform, "lbl_Time");
        _btnAViewLeft = getElement<UIButton>(_trainingPanel, "FrontPanel/Btn_Left");
        _btnAViewRight = getElement<UIButton>(_trainingPanel, "FrontPanel/Btn_Right");
        _trapModelPic = getChild("Mid/TrapPicItem");
        _picGrid = getElement<UIGrid>(_trainingPanel, "picView/PicGrid");
        _centerChild = getElement<UICenterOnChild>(_trainingPanel, "picView/PicGrid");
        // Each finished centering of the carousel runs OnCenterChildFinished, which updates the
        // selected unit.
        _centerChild.onFinished += OnCenterChildFinished;
        _anMdLeft = getElement<UIAnchor>("Mid/Training/Anchor_Left");
        _anMdRigth = getElement<UIAnchor>("Mid/Training/Anchor_Right");

        _armyDetailPanel = getChild("Mid/Training/ResDataInfo");

        _btnDetailReturn = getElement<UIButton>("Mid/Detail/Btn_Return");
        _anDataGroup = getElement<Transform>(_armyDetailPanel, "Info_group");
        _anDataGrid = getElement<UIGrid>(_armyDetailPanel, "GirdRoot/ResGrid");
        _anAdLeft = getElement<UIAnchor>("Mid/Detail/Anchor_Left");
        _anAdRight = getElement<UIAnchor>("Mid/Detail/Anchor_Right");
        _anAdSilder = getElement<UISlider>(_armyDetailPanel, "BG/NumSlider");
        _inputFireNum = getElement<UIInput>(_armyDetailPanel, "BG/NumSlider/spr_Input");
        _btnFire = getElement<UIButton>(_armyDetailPanel, "BG/Btn_Train");

        var closeBtn = getChild("Top/btn_Return");
        SetButtonClickEvent(closeBtn, OnClosePanel);
        // 添加兵种按钮的点击事件；
        var itemOnclick = new EventDelegate(this, "Btn_ItemOnClick");
        itemOnclick.parameters[0] = new EventDelegate.Parameter(_troItem, "gameObject");
        _troItem.GetComponent<UIButton>().onClick.Add(itemOnclick);

        //添加数量事件；
        var fireChange = new EventDelegate(SelFireNumChange);
        _inputFireNum.onChange.Add(fireChange);
        //开始状态下的的Toggle按钮添加事件；
        var norClick = new EventDelegate(this, "TrainNorToggle");
        // Both toggles share one delegate, so a change on either resets the troop scroll view.
        _norToggle.onChange.Add(norClick);
        _speToggle.onChange.Add(norClick);
        //返回按钮；
        SetButtonClickEvent(_btnTrainReturn, CloseTraining);
        SetButtonClickEvent(_btnGoDetail, ShowArmyDetail);
        SetButtonClickEvent(_btnGoTraining, ShowArmyTraining);
        SetButtonClickEvent(_btnDetailReturn, CloseDetail);
        //发送训练消息；
        SetButtonClickEvent(_btnTrain, Btn_SendTrainMsg);
        //将军界面的兵种翻页；
        SetButtonClickEvent(_btnAViewLeft, BtnEventSlideToLeft);
        SetButtonClickEvent(_btnAViewRight, BtnEventSlideToRight);

        //文字显示；
        ShowKey();

        // Hides the effect on the detail button when ShowArmyDetail has already stored the flag in
        // an earlier session.
        if (!IsShowEff())
        {
            GameObject g = this._btnGoDetail.gameObject.transform.FindChild("Btn_FX001").gameObject;
            g.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stores 1 under the effect key, which makes IsShowEff false from then on.
    /// </summary>
    private void SaveUiEffState()
    {
        PlayerPrefs.SetInt(_exclamationEffState, 1);
    }

    /// <summary>
    /// True only while the stored value is 0, which includes the case where the key was never
    /// written.
    /// </summary>
    private bool IsShowEff()
    {
        if (PlayerPrefs.GetInt(_exclamationEffState) == 0)
            return true;
        else return false;
    }

    private void ShowKey()
    {
        var btnLable = getElement<UILabel>(_norToggle.transform, "Label");
        btnLable.text = I18N.T("army_info_3");
        btnLable = getElement<UILabel>(_norToggle.transform, "Btn_Nor_HL/Label");
        btnLable.text = I18N.T("army_info_3");
        btnLable = getElement<UILabel>(_speToggle.transform, "Label");
        btnLable.text = I18N.T("army_info_4");
        btnLable = getElement<UILabel>(_speToggle.transform, "Btn_Spe_HL/Label");
        btnLable.text = I18N.T("army_info_4");

        btnLable = getElement<UILabel>(_trainingPanel.transform, "FrontPanel/lbl_CurNum");
        btnLable.text = I18N.T("army_info_6");
        btnLable = getElement<UILabel>(_btnTrain.transform, "Label");
        btnLable.text = I18N.T("army_info_7");
        btnLable = getElement<UILabel>(_btnFire.transform, "Label");
        btnLable.text = I18N.T("army_info_8");
        btnLable = getElement<UILabel>(_isTrainingPan.transform, "Btn_Speed/Label");
        btnLable.text = I18N.T("research_btn_1");
        btnLable = getElement<UILabel>(_isTrainingPan.transform, "Btn_Cancel/Label");
        btnLable.text = I18N.T("research_btn_2");
    }
    
    /// <summary>
    /// The flag is set before the reserve page opens; then the call-up state is set and the reserve
    /// data is requested.
    /// </summary>
    private void Btn_DetailFunc()
    {
        reserveServiceMgr.Instance.IsTraingComeIn = true;
        UIMgr.Instance.Open(EUIPage.UI_ReserveService);
        reserveServiceMgr.Instance.SetCallupingState();
        reserveServiceMgr.Instance.s2c_get_ReserveService_requestEx();
    }
    /// <summary>
    /// 消耗速⌚及速度；
    /// </summary>
    private void OnFillPage(CoreEvent<AddSpeedData> e)
    {
        _expendSpeed = e.Data.ResExpendSpeed;
        _creatSpeed = e.Data.TreatTimeSpeed;
        var info = DataMgr.CurCastleInfo;
        if (info != null)
        {
            if (IsTroopMenu)
            {
                // In troop mode both the normal table and the race table hold items; in trap mode
                // only the trap table does.
                foreach (var table_Nor in _tableNor.transform)
                {
                    var troop = table_Nor as Transform;
                    var troop_num = getElement<UILabel>(troop, "lbl_Num");
                    var num = info.Troops.ContainsKey(troop.name) ? UIUsefulTool.NumberFormat(info.Troops[troop.name].NormNum) : UIUsefulTool.NumberFormat(0);
                    troop_num.text = num;
                }

                foreach (var table_Spe in _tableSpe.transform)
                {
                    var trap = table_Spe as Transform;
                    var trap_num = getElement<UILabel>(trap, "lbl_Num");
                    var num = info.Troops.ContainsKey(trap.name) ? UIUsefulTool.NumberFormat(info.Troops[trap.name].NormNum) : UIUsefulTool.NumberFormat(0);
                    trap_num.text = num;
                }
            }
            else
            {
                foreach (var table_Trap in _tableTrap.transform)
                {
                    var trap = table_Trap as Transform;
                    var trap_num = getElement<UILabel>(trap, "lbl_Num");
                    var num = info.Troops.ContainsKey(trap.name) ? UIUsefulTool.NumberFormat(info.Troops[trap.name].NormNum) : UIUsefulTool.NumberFormat(0);
                    trap_num.text = num;
                }
            }
        }
    }

    //关闭界面；
    private void OnClosePanel()
    {
        UIMgr.Instance.Close(EUIPage.UI_Training);
    }

    //初始化兵种界面；
    private void PrepareItemViewPanel()
    {
        var info = DataMgr.CurCastleInfo;
        if (info == null)
            return;
        //当前城堡训练队列；
        if (IsTroopMenu)
        {
            _infoPanTitle.text = I18N.T("66");//兵营；
            _lblDetailBtn.text = I18N.T("army_info_5");//军团详细；
            var barinfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop);
            // When the troop queue is busy, the list moves to make room and the progress bar is
            // shown for that queue.
            if (barinfo != null && barinfo.IsBusy)
            {
                _infoPanTrain.transform.localPosition = new Vector3(0, 46.2f, 0);
                _trainbarInfo = barinfo;

                //训练状态下的立即完成；
                var sPageEvent = new EventDelegate(this, "OnCallback");
                sPageEvent.parameters[0] = new EventDelegate.Parameter(1);
                _traingBtnSpeed.onClick.Add(sPageEvent);

                if (_trainbarInfo != null)
                {
                    UnityEngineExtends.SetActive(_isTrainingPan, true);
                    _trainingBar.CreatTimeBar(MaxBarlenght, _trainbarInfo);
                    // The troop bar is labelled with the bar's TipContent, while the trap bar
                    // below is labelled with the config name of BuyOrUseId.
                    _barArmyName.text = _trainbarInfo.TipContent;
                }
            }
            else
            {
                // Layout used when the queue is idle; DelayShow puts the panels back to these same
                // positions.
                _infoPanTrain.transform.localPosition = new Vector3(0, 90);
                UnityEngineExtends.SetActive(_isTrainingPan, false);
            }
        }
        else
        {
            _infoPanTitle.text = I18N.T("army_info_9");

            _lblDetailBtn.text = I18N.T("army_info_11");
            var barinfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Trap);
            if (barinfo != null && barinfo.IsBusy)
            {
                _infoPanTrap.transform.localPosition = new Vector3(0, -42f, 0);

                _trainbarInfo = barinfo;

                //训练状态下的立即完成；
                var sPageEvent = new EventDelegate(this, "OnCallback");
                sPageEvent.parameters[0] = new EventDelegate.Parameter(1);
                _traingBtnSpeed.onClick.Add(sPageEvent);

                if (_trainbarInfo != null)
                {
                    _trainingBar.CreatTimeBar(MaxBarlenght, _trainbarInfo);
                    _barArmyName.text = I18N.T(ConfigMgr.Instance.getValue(_trainbarInfo.BuyOrUseId, "key_name", "fight_arms"));
                    UnityEngineExtends.SetActive(_isTrainingPan, true);
                }
            }
            else
            {
                _infoPanTrap.transform.localPosition = Vector3.zero;
                UnityEngineExtends.SetActive(_isTrainingPan, false);
            }
        }

        FillItemTable();
    }
    //初始化兵种图标；
    private void FillItemTable()
    {
        var info = DataMgr.CurCastleInfo;
        if (info == null)
            return;
        //读取城堡等级；
        var level = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.CSGridInfo.Build.BuildID, "level", "city_building"));
        //读取兵种配置；
        var aroList = ConfigMgr.Instance.get_All_key("fight_arms");

        for (int i = 0; i < aroList.Count; i++)
        {
            // Rows that CheckLine returns as null are skipped without producing a button.
            var arrDic = ConfigMgr.Instance.CheckLine(aroList[i], "fight_arms",
                "icon", "key_name", "lv", "barrackslv", "race");
            if (arrDic == null)
            {
                continue;
            }
            // The id goes into a hidden label on the button; Do reads it back when the button is
            // clicked.
            _itemId.text = aroList[i] + string.Empty;
            _itemPic.spriteName = arrDic["icon"];
            _itemName.text = I18N.T(arrDic["key_name"]);
            // The rank sprite is picked from lv, so lv 3 gives Spr_LianMeng_3.
            _itemRank.spriteName = string.Format("Spr_LianMeng_{0}", arrDic["lv"]);
            _itemNum.text = "0";
            var aRace = int.Parse(arrDic["race"]);
            var needLevel = int.Parse(arrDic["barrackslv"]);

            //如果不是训练界面的兵种不显示；
            if (arrDic["type"].Substring(0, 1) != "5" && !IsTroopMenu)
                continue;
            if (arrDic["type"].Substring(0, 1) == "5" && IsTroopMenu)
                continue;

            //如果为种族专属，但是不符合种族类型不显示；
            if (aRace != 0 && (info.Race == 0 || aRace != (int)info.Race))
                continue;

            //如果兵营不满足的情况不显示；
            if (arrDic["building"] != "1" && IsTroopMenu)
                continue;

            // True when the unit names a required tech that is not yet developed, which keeps the
            // unit locked.
            var TecCondition = false;

            if (!string.IsNullOrEmpty(arrDic["technologyneeds"]))
            {
                TecCondition = !DataMgr.Instance.TechMgr.IsDevelopedTech(int.Parse(arrDic["technologyneeds"]));
            }

            // Unlocked units get the missing-resource mark if any one cost is above what is owned:
            // a wood cost of 500 with 300 owned shows it. Both branches add the id to _armyList,
            // so locked units also appear in the carousel.
            if (level >= needLevel && !TecCondition)
            {
                UnityEngineExtends.SetActive(_itemUnlock, false);
                for (var j = 0; j < _resString.Length; j++)
                {
                    if (arrDic[_resString[j]] != string.Empty && arrDic[_resString[j]] != "0")
                    {
                        var owner = info.GetResNum(_resString[j]);
                        var need = long.Parse(arrDic[_resString[j]]);
                        if (owner < need)
                        {
                            UnityEngineExtends.SetActive(_itemNoRes, true);
                            break;
                        }
                    }
                }
                _armyList.Add(aroList[i]);
            }
            else
            {
                _armyList.Add(aroList[i]);
                UnityEngineExtends.SetActive(_itemUnlock, true);
            }
            // The clone is taken only after the template's flags are set, so it carries this row's
            // lock and resource state.
            var item = UnityEngineExtends.InstantiateObj(_troItem);
            item.name = aroList[i] + string.Empty;
            _listItems.Add(item);

            if (IsTroopMenu)
            {
                item.GetComponent<UIDragScrollView>().scrollView = _troopScrollView;

                // Units open to every race go to the normal table, and race-only units go to the
                // special table.
                if (aRace == 0)
                    item.SetGridChild(_tableNor.transform);  //如果是普通兵将其添加到普通兵中；
                else
                    item.SetGridChild(_tableSpe.transform);  //如果是专属兵将其添加到种族兵中；
            }
            else
            {
                item.GetComponent<UIDragScrollView>().scrollView = _trapScrollView;
                item.SetGridChild(_tableTrap.transform);  //添加到陷阱表中；
            }

            // Resets the template so the next row doesn't inherit these flags.
            UnityEngineExtends.SetActive(_itemUnlock, false);
            UnityEngineExtends.SetActive(_itemNoRes, false);
        }

        if (IsTroopMenu)
        {
            _tableNor.repositionNow = true;
            _tableSpe.repositionNow = true;

            UnityEngineExtends.SetActive(_infoPanTrain, true);
            UnityEngineExtends.SetActive(_infoPanTrap, false);

            _troopScrollView.ResetPosition();
            // The padding grows with screen width above 640: a width of 1136 gives 496 × 0.168 + 8
            // ≈ 91.3.
            _tableNor.padding.x = (Constants.Screen_Weight - 640f) * 0.168f + 8;
            _tableSpe.padding.x = (Constants.Screen_Weight - 640f) * 0.168f + 8;
            _tableNor.Reposition();
            _isTrapPanel = false;
        }
        else
        {
            _tableTrap.repositionNow = true;
            _tableTrap.Reposition();
            _tableTrap.padding.x = (Constants.Screen_Weight - 640f) * 0.168f + 8;
            _trapScrollView.ResetPosition();
            UnityEngineExtends.SetActive(_infoPanTrain, false);
            UnityEngineExtends.SetActive(_infoPanTrap, true);
            _isTrapPanel = true;
        }
    }
    /// <summary>
    /// 当前选择的兵种ID;
    /// </summary>
    public void Btn_ItemOnClick(GameObject go)
    {
        Do(go);
    }
    /// <summary>
    /// The unit id is read from the clicked button's lbl_ID and parsed as an int. The unit's base
    /// build time is then loaded before the training panel opens.
    /// </summary>
    private void Do(GameObject go)
    {
        // 教学陷阱中断；
        if (TaskGuideMgr.Instance.IsUiShowing)
        {
            TaskGuideMgr.Instance.Hide_Hand();
        }

        Transform trans = go.transform;
        var id = trans.FindChild("lbl_ID").GetComponent<UILabel>().text; //当前兵种的ID；
        _selArmyId = int.Parse(id);

        Log.DTag("train", "当前选择的兵种ID为:{0}", _selArmyId);
        _preCreatSpeed = float.Parse(ConfigMgr.Instance.getValue(_selArmyId, "bulidtime", "fight_arms"));
        ShowTrainingPanel();
    }
    /// <summary>
    /// 显示训练兵种⛺界面；
    /// </summary>
    public void ShowTrainingPanel()
    {
        _triggerCenterFinished = false;
        UnityEngineExtends.SetActive(_trainingPanel, true);
        StartCoroutine(SetArmyModelView());
    }
    /// <summary>
    ///关闭训练兵种⛺界面；
    /// </summary>
    public void CloseTraining()
    {
        Log.DTag("train", "change slider value to 0");
        _resSlider.value = 0;
        UnityEngineExtends.SetActive(_trainingPanel, false);
    }
    /// <summary>
    /// 初始化兵种模型图标；
    /// </summary>
    private void InitArmyModelList()
    {
        _dicArmyNodel.Clear();

        for (int i = 0; i < _armyList.Count; i++)
        {
            var itemObj = UnityEngineExtends.InstantiateObj(_trapModelPic);
            itemObj.name = string.Format("{0}_{1}", i, _armyList[i]);
            var arrIndex = ConfigMgr.Instance.getValue(_armyList[i], "atlas", "fight_arms");
            var spr = itemObj.FindChild("pic" + arrIndex).GetComponent<UISprite>();
            if (spr != null)
            {
                spr.gameObject.SetActive(true);
                var spriteName = ConfigMgr.Instance.getValue(_armyList[i], "modelid", "fight_arms");
                spr.spriteName = spriteName;
                spr.MakePixelPerfect();
            }

            itemObj.SetGridChild(_picGrid.transform);

            if (_dicArmyNodel.ContainsKey(_armyList[i]))
            {
                Log.ETag(GetType().Name, "重复的兵种ID:{0}", _armyList[i]);
            }
            else
            {
                _dicArmyNodel.Add(_armyList[i], itemObj);
            }
        }

        // The last valid index, which UpdateArrows uses: five units give 4, and an empty list
        // gives -1.
        _maxAmryIndex = _armyList.Count - 1;
        _picGrid.Reposition();
    }

    /// <summary>
    /// Waits one frame so the grid has placed its children before CenterOn reads their positions.
    /// </summary>
    private IEnumerator SetArmyModelView()
    {
        yield return null;//等待gird重置位置；

        // Stops and logs when the selected id has no carousel node, which leaves the arrows and
        // buttons as they were.
        _curAmryIndex = _armyList.IndexOf(_selArmyId);
        if (_curAmryIndex == -1)
        {
            Log.ETag("train", "未查找对应的模型,{0}", _selArmyId);
            yield break;
        }

        if (!_dicArmyNodel.ContainsKey(_selArmyId))
        {
            Log.ETag("train", "未查找对应的模型,{0}", _selArmyId);
            yield break;
        }

        var pics = _dicArmyNodel[_selArmyId];
        Log.DTag("train", "CenterOn:{0}", pics.name);
        _centerChild.CenterOn(pics);
        UpdateArrows();

        _btnGoDetail.gameObject.SetActive(true);
        _btnGoTraining.gameObject.SetActive(false);
        UnityEngineExtends.SetActive(_armyDetailPanel, false);
    }

    /// <summary>
    /// Sets the selected count to zero and rebuilds the cost rows, then works out _finallyResult:
    /// the smallest of the count each resource affords and the count the server-side data allows,
    /// and for traps also the free trap capacity. When nothing can be trained, the slider is
    /// disabled.
    /// </summary>
    private void SetTrainingPanel()
    {
        _btnTrainTime.text = UIUsefulTool.FormatTimeStr(0);
        SetButtonDisable(_btnTrain);
        Log.DTag("train", "change slider value to 0");
        _resSlider.value = 0; //滑条值为0；    
        //数值初始化时隐藏数值；
        _resGrid.transform.parent.gameObject.SetActive(false);
        //移除所有节点；
        _resGrid.transform.RemoveAllChildImmediate();
        var cinfo = DataMgr.CurCastleInfo;
        if (cinfo == null)
        {
            //关闭当前的教学；
            if (TaskGuideMgr.Instance.IsUiShowing)
            {
                TaskGuideMgr.Instance.Hide_Hand();
            }
            return;
        }

        var armyDic = ConfigMgr.Instance.getLine(_selArmyId, "fight_arms");
        _labelInfo.text = I18N.T(armyDic["description_key"]);
        long canNum = 0;
        // -1 means no resource has been counted yet. The first resource's count replaces it, and
        // each later one keeps the smaller value.
        long minNum = -1;

        var resCondition = true;
        var resCount = 0;
        float coe;

        // The first character of type separates traps (5) from troops, and each kind takes its own
        // cost reduction. For troops, the key into CreatAmryLower is lv followed by that
        // character, so lv 2 with type 1… gives "21".
        var strArry = armyDic["type"].Substring(0, 1);
        if (strArry != "5")//兵种类型，为了计算军队技能系数实际消耗；
        {
            // The multiplier applied to each config cost: reductions of 0.1 and 0.05 give 0.85.
            coe = 1 - cinfo.BuffAttri.AmryLowe -
                  cinfo.BuffAttri.CreatAmryLower[armyDic["lv"] + strArry];
        }
        else
        {
            coe = 1 - cinfo.BuffAttri.TrapLowe;
        }

        for (int i = 0; i < _resString.Length; i++)
        {
            if (armyDic[_resString[i]] != "0" && armyDic[_resString[i]] != string.Empty)
            {
                var res = cinfo.GetResNum(_resString[i]);
                var resConsume = int.Parse(armyDic[_resString[i]]) * coe;

                // How many units this resource alone affords, truncated: owning 1000 at a cost of
                // 85 gives 11.
                canNum = (long)(res / resConsume);
                // One resource that affords none forces minNum to 0 and marks the whole selection
                // as not trainable.
                if (canNum == 0)
                {
                    minNum = canNum;
                    resCondition = false;
                    // Colour and text are written to the template row and then cloned, the same
                    // pattern FillItemTable uses for list buttons.
                    _resMaxNum.SetText(new UiLabelText(_resMaxNum.text, Color.red));
                }
                else
                {
                    if (minNum == -1)
                        minNum = canNum;
                    else if (canNum < minNum)
                        minNum = canNum;

                    _resMaxNum.SetText(new UiLabelText(_resMaxNum.text, Color.white));
                }
                _resPerNum.text = resConsume.ToString();
                _resPic.spriteName = UIUsefulTool.SetResPic(_resString[i]);
                _resMaxNum.text = UIUsefulTool.NumberFormat(res);
                _resCurNum.text = "0";
                var item = UnityEngineExtends.InstantiateObj(_resItem);
                item.SetGridChild(_resGrid.transform);
                resCount++;
            }
        }
        // Splits the fixed width among the rows: two cost rows give 282 each.
        _resGrid.cellWidth = ResGridMaxWidth / resCount;
        _resGrid.repositionNow = true;
        // The cost grid was hidden above and is shown again a fixed update later, once it has had
        // time to reposition.
        StartCoroutine(GridVisible());
        // The per-resource count is replaced here by the count DataMgr allows for this building
        // type and unit.
        canNum = DataMgr.Instance.GetCanTrainNum(IsTroopMenu ? BuildingType.btype_barracks : BuildingType.btype_armory, _selArmyId);
        _finallyResult = 0;
        var maxtrap = 0L;
        if (resCondition && canNum != 0)
        {
            if (_isTrapPanel)
            {
                var cityInfo = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
                var trapMaxNum = cityInfo.TrapMaxNum;
                var trapCount = cityInfo.ReserveServiceData.AllCity_Trap_CountByCityID;
                maxtrap = trapMaxNum - trapCount;
                // Takes the smallest of free trap capacity, resources and allowed count: 50, 30
                // and 100 give 30.
                _finallyResult = (int)GetMaxValue(maxtrap, minNum, canNum);
                Log.DTag("train", "finallyResult={0}", _finallyResult);
            }
            else
            {
                // The smaller of the resource limit and the allowed count.
                if (minNum < canNum)
                    _finallyResult = (int)minNum;
                else
                    _finallyResult = (int)canNum;

                Log.DTag("train", "finallyResult={0},minNum={1},canTroopNum={2}", _finallyResult, minNum, canNum);
            }
            //最大值为0，取消滑条控制；
            if (_finallyResult <= 0)
            {
                resCondition = false;
                _resSlider.enabled = false;
            }
            else
            {
                _resSlider.enabled = true;
            }
            // 教学计算输入框的值
            if (_mTaskId != 0)
            {
                if (DataMgr.Instance.TaskMgr.TaskData.ContainsKey(TaskGuideMgr.Instance.CurTaskId))
                {
                    var value = DataMgr.Instance.TaskMgr.TaskData[TaskGuideMgr.Instance.CurTaskId];
                    var tmp = UIUsefulTool.ConvertFloatToInt(_finallyResult);
                    if (tmp > value.y - value.x)
                    {
                        tmp = value.y - value.x;
                    }
                    Log.DTag("train", "change input value to {0}", tmp);
                    _inputTrainNum.value = tmp + string.Empty;
                }
                else
                {
                    // Without progress data, the target is taken from the task's completion
                    // condition: the parentheses are removed, the text is split on ':', and the
                    // second part is parsed, so a condition like (k:20) gives 20.
                    var conditon = FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.CurTaskId, "completion_condition");
                    conditon = conditon.Replace("(", string.Empty);
                    conditon = conditon.Replace(")", string.Empty);
                    var str_arry = conditon.Split(':');
                    var currValue = int.Parse(str_arry[1]);
                    var tmp = UIUsefulTool.ConvertFloatToInt(_finallyResult);
                    if (currValue > tmp)
                    {
                        currValue = tmp;
                    }
                    Log.DTag("train", "change input value to {0}", currValue);
                    _inputTrainNum.value = currValue + string.Empty;
                }

                // 训练再保持
                var target = _btnTrain.transform;
                TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.Trainning, 1000, target);
                TaskGuideMgr.Instance.TargertBtnClicked = true;
            }
            else
            {
                Log.DTag("train", "change slider value to 1");
                // Filling the slider makes ResSliderOnChange write the maximum count into the
                // input box.
                _resSlider.SetValue(1); //将滑动条滑到满；
            }

            // 新手训练队列引导，计算输入值
            if (GuideMgr.Instance.IsGuideing)
            {
                Log.DTag("train", "change input value to {0}", 10);
                _inputTrainNum.value = 10 + string.Empty;
            }
        }
        else
        {
            _resSlider.enabled = false;
        }
    }

    /// <summary>
    /// Despite its name, it returns the smallest of its three arguments.
    /// </summary>
    private static long GetMaxValue(long valueA, long valueB, long valueC)
    {
        var max = valueA;

        if (valueB < max)
            max = valueB;

        if (valueC < max)
            max = valueC;

        return max;
    }

    IEnumerator GridVisible()
    {
        yield return new WaitForFixedUpdate();
        _resGrid.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// The chosen count is the slider value times _finallyResult. Each cost row shows its per-unit
    /// cost × count × (10000 − _expendSpeed) / 10000, rounded away from zero: 85 × 10 with a saving
    /// of 2000 gives 680. lbl_PerNum already includes the multiplier from SetTrainingPanel.
    /// </summary>
    private void ResSliderOnChange()
    {
        var finallResult = UIUsefulTool.ConvertFloatToInt(_resSlider.value * _finallyResult);
        foreach (var table_Nor in _resGrid.transform)
        {
            var troop = table_Nor as Transform;
            var curnum = getElement<UILabel>(troop, "lbl_PerNum");
            var perNum = (float.Parse(curnum.text) * finallResult) * (10000 - _expendSpeed) / 10000f;
            curnum = getElement<UILabel>(troop, "lbl_CurNum");
            curnum.text = UIUsefulTool.NumberFormat(perNum >= 0 ? Mathf.CeilToInt(perNum) : Mathf.FloorToInt(perNum));
        }
        // Time is unit time × count × 10000 / (10000 + bonus): 30 × 10 with a bonus of 5000 gives
        // 200.
        var total_Time = _preCreatSpeed * finallResult * 10000 / (10000 + _creatSpeed);
        _btnTrainTime.text = UIUsefulTool.FormatTimeStr(total_Time >= 0 ? Mathf.CeilToInt(total_Time) : Mathf.FloorToInt(total_Time));
        if (finallResult > 0 && !_btnTrain.isEnabled)
        {
            SetButtonEnable(_btnTrain);
        }
        else if (finallResult <= 0 && _btnTrain.isEnabled)
        {
            SetButtonDisable(_btnTrain);
        }
        // Writes the count back unless the box is empty while it is being edited, so clearing the
        // box to type a new number isn't undone straight away.
        if (_inputTrainNum.value != string.Empty || (!_inputTrainNum.isSelected && _inputTrainNum.value == string.Empty))
        {
            Log.DTag("train", "change input value to {0}", finallResult);
            _inputTrainNum.value = finallResult + string.Empty;
        }
    }

    /// <summary>
    /// An empty entry, or one containing a minus sign, sets the slider to 0. A larger number is cut
    /// down to _finallyResult. The slider is then set to entry / max, so 15 of 20 gives 0.75, and
    /// setting it recomputes the costs through ResSliderOnChange.
    /// </summary>
    private void InputNumChange()
    {
        Log.DTag("train", "InputNumChange:{0}", _inputTrainNum.value);
        if (_inputTrainNum.value == string.Empty || _inputTrainNum.value.Contains("-"))
        {
            Log.DTag("train", "change slider value to 0");
            _resSlider.value = 0;
            return;
        }
        // The entry is parsed with int.Parse, so the text must be a plain integer at this point.
        var inputNum = int.Parse(_inputTrainNum.value);

        if (inputNum > _finallyResult)
        {
            Log.DTag("train", "change input value to {0}", _finallyResult);
            _inputTrainNum.value = _finallyResult + string.Empty;
            inputNum = _finallyResult;
        }

        Log.DTag("train", "change slider value to {0}", (float)inputNum / _finallyResult);
        _resSlider.value = (float)inputNum / _finallyResult;
    }

    /// <summary>
    /// 训练兵种；
    /// </summary>
    private void Btn_SendTrainMsg()
    {
        int num;
        // TryParse leaves num at 0 when the text is not a number.
        int.TryParse(_inputTrainNum.value, out num);

        if (IsTroopMenu)
        {
            //检查训练队列；
            if (DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Troop))
            {
                // With the queue busy, the dialog's callback goes to OnCallback, where a result of
                // 1 leads to the speed-up page.
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"),
                    I18N.T("research_16"), I18N.T("prompt_info_71"));
                return;
            }
        }
        else
        {
            //检查当前队列的陷阱制造数量；
            if (DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Trap))
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"),
                    I18N.T("prompt_info_72"));
                return;
            }
        }

        Log.W("UITraining    Btn_SendTrainMsg() Send_TrainOrTrap_Request");
        // The listener is added before the request is sent, so the reply closes the screen through
        // MsgTrainNet.
        EventMgr.Instance.AddEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgTrainNet);
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(DataMgr.CCastleGuid, _selArmyId, num, DataMgr.Instance.CSGridInfo.CityLandID, 0);

        // Assigns this castle one of three model parents: the first castle gets modleParent_one.
        // When one castle is present and it is a different one, this castle gets modleParent_se,
        // and when two are present it gets modleParent_th. A castle already present is left as it
        // is.
        if (armygather.Instance == null) return;
        if (armygather.Instance.AllCityParentGroup.Count == 0)
        {
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_one);
        }
        if (armygather.Instance.AllCityParentGroup.Count == 1 && !armygather.Instance.AllCityParentGroup.ContainsKey(DataMgr.CCastleGuid))
        {
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_se);
        }
        if (armygather.Instance.AllCityParentGroup.Count == 2 && !armygather.Instance.AllCityParentGroup.ContainsKey(DataMgr.CCastleGuid))
        {
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_th);
        }
    }

    /// <summary>
    /// Removes itself first, so only one reply is handled for each request.
    /// </summary>
    private void MsgTrainNet(CoreEvent<bool> e)
    {
        EventMgr.Instance.RemoveEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgTrainNet);
        UIMgr.Instance.Close(EUIPage.UI_Training);
    }

    //弹出对话框；
    void OnCallback(int ret)
    {
        if (ret == 1)
        {
            CloseTraining();
            var cinfo = DataMgr.CurCastleInfo;
            if (cinfo == null)
                return;

            BaseBar barinfo;

            if (IsTroopMenu)
            {
                barinfo = DataMgr.Instance.AllBars.Find(bar =>
                    bar.CGuID == cinfo.GUID && bar.Type == TimeQueueType.Troop);
            }
            else
            {
                barinfo = DataMgr.Instance.AllBars.Find(
                    bar => bar.CGuID == cinfo.GUID && bar.Type == TimeQueueType.Trap);
            }
            if (barinfo != null)
            {
                var sInfo = new SpeedUIDataWithBarInfo(barinfo);
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, sInfo);
            }
        }
    }
    /// <summary>
    /// 军队详细；
    /// </summary>
    private void ShowArmyDetail()
    {
        SetDetailInfo();
        _btnGoDetail.gameObject.SetActive(false);
        _btnGoTraining.gameObject.SetActive(true);
        _resInfo.gameObject.SetActive(false);
        _unLockResInfo.gameObject.SetActive(false);
        UnityEngineExtends.SetActive(_armyDetailPanel, true);
        if (IsShowEff())
        {
            SaveUiEffState();
            GameObject g = this._btnGoDetail.gameObject.transform.FindChild("Btn_FX001").gameObject;
            g.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The reverse of ShowArmyDetail: the detail panel is hidden and the training or unlock content
    /// is shown again.
    /// </summary>
    private void ShowArmyTraining()
    {
        _btnGoDetail.gameObject.SetActive(true);
        _btnGoTraining.gameObject.SetActive(false);
        UnityEngineExtends.SetActive(_armyDetailPanel, false);
        ShowResInfo();
    }
    /// <summary>
    /// Refreshes the header: the unit's name, and the owned count formatted with N0, which gives
    /// 12,345 in an en-US culture.
    /// </summary>
    private void UpdateTrainResInfo()
    {
        var info = DataMgr.CurCastleInfo;
        _traPanName.text = I18N.T(ConfigMgr.Instance.getValue(_selArmyId, "key_name", "fight_arms")); ;
        _selArmyMaxNum = info.GetTroopNormalNum(_selArmyId.ToString());
        _traPanCurNum.text = string.Format("{1}{0:N0}", _selArmyMaxNum, I18N.T("army_info_6"));
    }
    /// <summary>
    /// Refreshes the header and the owned count, which SetDetailInfo later uses as its maximum. It
    /// then shows either the training controls or the unlock requirements, based on the list item's
    /// Unlock mark.
    /// </summary>
    private void ShowResInfo()
    {
        var info = DataMgr.CurCastleInfo;
        _traPanName.text = I18N.T(ConfigMgr.Instance.getValue(_selArmyId, "key_name", "fight_arms"));
        _selArmyMaxNum = info.GetTroopNormalNum(_selArmyId.ToString());
        _traPanCurNum.text = string.Format("{1}{0:N0}", _selArmyMaxNum, I18N.T("army_info_6"));

        // While the detail panel is open, only the header is refreshed.
        if (_armyDetailPanel.gameObject.activeSelf)
        {
            return;
        }

        var transform = FindUnlock();
        Transform unLockBg = null;
        if (transform)
            unLockBg = transform.transform.Find("Unlock");
        // True when the list item exists and its Unlock mark is not active, meaning the unit is
        // unlocked.
        var isActiveSelf = unLockBg != null && !unLockBg.gameObject.activeInHierarchy;

        if (!transform || isActiveSelf)
        {
            _unLockResInfo.gameObject.SetActive(false);
            _resInfo.gameObject.SetActive(true);
            Log.DTag("train", "change slider value to 1");
            // Set to full here, although SetTrainingPanel resets the slider to 0 and then decides
            // the final value itself.
            _resSlider.value = 1; //默认滑到满，调用数值改变方法；
            SetTrainingPanel();
        }
        else
        {
            _resInfo.gameObject.SetActive(false);
            _unLockResInfo.gameObject.SetActive(true);
            SetResListItemInfo();
        }
    }

    /// <summary>
    /// Finds the list item whose name is the selected id: in troop mode it looks in the normal
    /// table first and then the special table, in trap mode only in the trap table. It returns null
    /// when no item matches.
    /// </summary>
    private Transform FindUnlock()
    {
        Transform transform;
        if (IsTroopMenu)
        {
            transform = _tableNor.transform.Find(_selArmyId.ToString());
            if (!transform)
            {
                transform = _tableSpe.transform.Find(_selArmyId.ToString());
            }
        }
        else
        {
            transform = _tableTrap.transform.Find(_selArmyId.ToString());
        }
        return transform;
    }

    /// <summary>
    /// Builds one row per unlock requirement: a barracks-level row and a tech row. A requirement
    /// whose config column is empty is skipped.
    /// </summary>
    private void SetResListItemInfo()
    {
        var label = getElement<UILabel>(_unLockResInfo.transform, "frame/Label_info");
        var lab = getElement<UILabel>(_unLockResInfo.transform, "TipsInfoTitle/lable_title");
        lab.text = I18N.T("to_unlock");
        var resourceString = new []{"barrackslv", "technologyneeds"};
        var tmpDics = ConfigMgr.Instance.getLine(_selArmyId, "fight_arms");
        label.text = I18N.T(tmpDics["description_key"]);
        _unlockScrollViewGrid.transform.RemoveAllChild();
        for (int i = 0; i < resourceString.Length; i++)
        {
            if (tmpDics[resourceString[i]] == string.Empty)
            {
                continue;
            }

            if (resourceString[i] == "barrackslv")
            {
                var level = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.CSGridInfo.Build.BuildID, "level", "city_building"));
                var neededLevel = int.Parse(tmpDics["barrackslv"]);
                // The requirement is met once the building's configured level reaches the needed
                // level.
                var isgoto = level >= neededLevel;
                var id = DataMgr.Instance.CSGridInfo.Build.BuildID.ToString();
                string barckkey;
                if (IsTroopMenu)
                {
                    barckkey = I18N.T("66");
                }
                else
                {
                    barckkey = I18N.T("67");
                }
                // The barracks row is titled with key 66 in troop mode and 67 in trap mode, and
                // its button navigates to the current building id.
                ItemFillInfo(barckkey, "Icon_L_JunYing", neededLevel, isgoto, Btn_Guid_Building, id);
            }
            else if (resourceString[i] == "technologyneeds")
            {
                var techValue = tmpDics["technologyneeds"];
                var techName = ConfigMgr.Instance.getValue(techValue, "key_1", "Research", true);
                var level = int.Parse(ConfigMgr.Instance.getValue(techValue, "level", "Research", true));
                var info = DataMgr.Instance.TechMgr.GetCityTechInfoById(int.Parse(techValue));
                // The tech counts as met when the city has any info for it.
                var isgoto = info != null;
                var position = ConfigMgr.Instance.getValue(techValue, "position", "Research", true);
                ItemFillInfo(techName, "Icon_L_YanJiuSuo", level, isgoto, ShowTechPop, position);
            }
        }
        _unlockScrollViewGrid.repositionNow = true;
        _unlockScrollViewGrid.Reposition();
    }

    /// <summary>
    /// Uses the same template-then-clone pattern: the row template is filled and then cloned. The
    /// Get button is shown only when the requirement is unmet, and clicking it calls method with
    /// value.
    /// </summary>
    private void ItemFillInfo(string itemName, string sprStrIcoName, int lv, bool isGoTo, Action<string> method, string value)
    {
        _unlockItemSprRes.spriteName = sprStrIcoName;
        _unlockItemlblName.text = I18N.T(itemName);
        _unlockItemlblNum.text = "Lv." + lv;
        _unlockItembtnGet.gameObject.SetActive(!isGoTo);

        var changeBg = isGoTo ? "YesIcon" : "NoIcon";
        _unlockItemsprYorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(changeBg, "name", "appkeyicon", true);
        var cloneOj = UnityEngineExtends.InstantiateObj(_unlockResListItem);
        var thisButton = cloneOj.transform.Find("rightside/btn_Get").GetComponent<UIButton>();
        cloneOj.transform.SetGridChild(_unlockScrollViewGrid.transform);
        SetButtonClickEvent(thisButton, method, value);
    }

    /// <summary>
    /// The screen closes before the city navigates to the building.
    /// </summary>
    private void Btn_Guid_Building(string id)
    {
        UIMgr.Instance.Close(EUIPage.UI_Training);
        CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(id), "Find_Task_Building");
    }
    /// <summary>
    /// The position value is split in two: 20305 opens zone 2 and item 2030501.
    /// </summary>
    private void ShowTechPop(string position)
    {
        var zone = int.Parse(position);
        UiOpener.OpenTechnology(zone / 10000, zone * 100 + 1);
    }

    private UICamera _currUiCamera;

    /// <summary>
    /// Turns mouse and touch on or off for the camera currently handling events, which is cached on
    /// first use, and sets TrainToJump to the opposite. It does nothing when no event handler
    /// exists.
    /// </summary>
    private void NguiDisableInput(bool use)
    {
        if (UICamera.eventHandler != null)
        {
            if (_currUiCamera == null)
            {
                _currUiCamera = UICamera.eventHandler.GetComponent<UICamera>();
            }

            _currUiCamera.useMouse = use;
            _currUiCamera.useTouch = use;
            TrainToJump = !use;
        }
    }

    /// <summary>
    /// Waits until TrainToJump is false, finds a scene object by name, runs its main_bg button and
    /// closes this screen. Input is turned back on before the button runs.
    /// </summary>
    private IEnumerator BtnExcute(string id)
    {
        while (TrainToJump)
        {
            yield return null;
        }
        var idObj = GameObject.Find(id).transform;
        var btnGoTo = idObj.transform.Find("main_bg").GetComponent<UIButton>();
        if (btnGoTo)
        {
            NguiDisableInput(true);
            EventDelegate.Execute(btnGoTo.onClick);
            UIMgr.Instance.Close(EUIPage.UI_Training);
        }
    }
    /// <summary>
    /// Clears the old delegates and rows before rebuilding, so repeated calls don't stack handlers.
    /// The slider delegate captures _selArmyMaxNum as it is at call time, which is why UpdateInfo
    /// runs ShowResInfo first.
    /// </summary>
    private void SetDetailInfo()
    {
        _infoPanTitle.text = I18N.T("army_details");
        _btnFire.onClick.Clear();
        SetButtonDisable(_btnFire);
        _anAdSilder.value = 0;
        _anAdSilder.onChange.Clear();
        _anDataGrid.transform.RemoveAllChildImmediate();

        var info = DataMgr.CurCastleInfo;
        if (info == null)
            return;

        var tmpDicts = ConfigMgr.Instance.getLine(_selArmyId, "fight_arms");

        // Five rows with two stats each. A row that fails to clone is logged and skipped.
        for (var i = 0; i < 5; i++)
        {
            var item = UnityEngineExtends.InstantiateObj(_anDataGroup);
            if (item == null)
            {
                Log.ETag(GetType().Name, "预制克隆失败:An_Data_Group.gameObject");
                continue;
            }
            item.transform.SetParent(_anDataGrid.transform, false);
            var lbKey1 = getElement<UILabel>(item.transform, "Bg1/Label_Name");
            var lbNum1 = getElement<UILabel>(item.transform, "Bg1/Label_Number");
            var lbKey2 = getElement<UILabel>(item.transform, "Bg2/Label_Name");
            var lbNum2 = getElement<UILabel>(item.transform, "Bg2/Label_Number");

            switch (i)
            {
                case 0:
                    lbKey1.text = I18N.T("army_details_1");
                    lbNum1.text = tmpDicts["hp"];
                    lbKey2.text = I18N.T("army_details_6");
                    lbNum2.text = tmpDicts["weight"];
                    break;
                case 1:
                    lbKey1.text = I18N.T("army_details_2");
                    // Only one attack row shows the atk value: an atktype starting with 1 fills
                    // this row, one starting with 2 fills the next, and the other row shows 0.
                    lbNum1.text = tmpDicts["atktype"].StartsWith("1") ? tmpDicts["atk"] : "0";
                    lbKey2.text = I18N.T("army_details_7");
                    lbNum2.text = tmpDicts["speed"];
                    break;
                case 2:
                    lbKey1.text = I18N.T("army_details_3");
                    lbNum1.text = tmpDicts["atktype"].StartsWith("2") ? tmpDicts["atk"] : "0";
                    lbKey2.text = I18N.T("army_details_8");
                    lbNum2.text = tmpDicts["fightvalue"];
                    break;
                case 3:
                    lbKey1.text = I18N.T("army_details_4");
                    lbNum1.text = tmpDicts["def1"];
                    lbKey2.text = I18N.T("army_details_9");
                    lbNum2.text = _selArmyMaxNum.ToString("N0");
                    break;
                case 4:
                    lbKey1.text = I18N.T("army_details_5");
                    lbNum1.text = tmpDicts["def2"];
                    lbKey2.text = I18N.T("army_details_10");
                    lbNum2.text = tmpDicts["Maintenancecosts"];
                    break;
            }
        }
        _anDataGrid.Reposition();
        // Bound by name to DetSilderOnchange, with the owned count as its argument;
        // Btn_SendFireMsg is bound the same way below.
        var detSilderChange = new EventDelegate(this, "DetSilderOnchange");
        detSilderChange.parameters[0] = new EventDelegate.Parameter(_selArmyMaxNum);
        _anAdSilder.onChange.Add(detSilderChange);

        var fireClick = new EventDelegate(this, "Btn_SendFireMsg");
        _btnFire.onClick.Add(fireClick);
    }

    /// <summary>
    /// The count is the slider value times the owned count, and the fire button is enabled only
    /// while that count is above 0. The input is rewritten under the same rule the training slider
    /// uses.
    /// </summary>
    private void DetSilderOnchange(int num)
    {
        var curNum = UIUsefulTool.ConvertFloatToInt(_anAdSilder.value * num);
        if (curNum > 0 && !_btnFire.isEnabled)
        {
            SetButtonEnable(_btnFire);
        }
        else if (curNum <= 0 && _btnFire.isEnabled)
        {
            SetButtonDisable(_btnFire);
        }

        if (_inputFireNum.value != string.Empty ||
            (!_inputFireNum.isSelected && _inputFireNum.value == string.Empty))
        {
            _inputFireNum.value = curNum + string.Empty;
        }
    }

    /// <summary>
    /// The entry is clamped to the owned count, and the slider is set to entry / owned: 40 of 160
    /// gives 0.25.
    /// </summary>
    public void SelFireNumChange()
    {
        if (_inputFireNum.value == string.Empty)
        {
            _anAdSilder.value = 0;
            return;
        }

        var selNum = int.Parse(_inputFireNum.value);
        if (selNum > _selArmyMaxNum)
        {
            _inputFireNum.value = _selArmyMaxNum + string.Empty;
            selNum = _selArmyMaxNum;
        }
        var per = (float)selNum / _selArmyMaxNum;
        _anAdSilder.value = per;
    }

    public void TrainNorToggle(bool toggle)
    {
        _troopScrollView.ResetPosition();
    }

    /// <summary>
    /// Returns the title to key 66 and reattaches the extended camera to the training anchors.
    /// </summary>
    private void CloseDetail()
    {
        UnityEngineExtends.SetActive(_armyDetailPanel, false);
        _infoPanTitle.text = I18N.T("66");
        Director.Instance.SetCameraAnchor(CameraType.ExtendUiCamera, _anMdLeft.transform, _anMdRigth.transform);
    }

    /// <summary>
    /// False means the next finished centering is skipped; it is cleared whenever code starts a
    /// centering itself.
    /// </summary>
    private bool _triggerCenterFinished;

    /// <summary>
    /// A finished centering from a user drag picks the centered node's sibling index as the new
    /// selection and refreshes everything. The first finish after a reset is only swallowed,
    /// because the code that started that centering handles the update itself.
    /// </summary>
    private void OnCenterChildFinished()
    {
        if (!_triggerCenterFinished)
        {
            _triggerCenterFinished = true;
            return;
        }

        Log.DTag("train", "OnCenterChildFinished");
        if (_centerChild != null && _centerChild.centeredObject)
        {
            _curAmryIndex = _centerChild.centeredObject.transform.GetSiblingIndex();
            _selArmyId = _armyList[_curAmryIndex];
            Log.DTag("train", "当前兵种的索引为:{0},兵种id为:{1}", _curAmryIndex, _selArmyId);

            UpdateInfo();
        }
    }

    /// <summary>
    /// There is no range check here: the arrow is hidden at index 0 by UpdateArrows, so this runs
    /// only when a unit exists to the left. UpdateInfo is called directly, and the flag stops the
    /// centering finish from repeating it.
    /// </summary>
    private void BtnEventSlideToLeft()
    {
        _curAmryIndex--;
        _selArmyId = _armyList[_curAmryIndex];
        var itemObj = _dicArmyNodel[_selArmyId];

        _triggerCenterFinished = false;
        _centerChild.CenterOn(itemObj);
        UpdateInfo();
    }

    /// <summary>
    /// Mirrors the left slide; the right arrow is hidden at _maxAmryIndex, which keeps the index
    /// inside _armyList.
    /// </summary>
    private void BtnEventSlideToRight()
    {
        _curAmryIndex++;
        _selArmyId = _armyList[_curAmryIndex];
        var itemObj = _dicArmyNodel[_selArmyId];
        _triggerCenterFinished = false;
        _centerChild.CenterOn(itemObj);
        UpdateInfo();

    }

    /// <summary>
    /// ShowResInfo has to run before SetDetailInfo so the owned count is current when the detail
    /// slider captures it.
    /// </summary>
    private void UpdateInfo()
    {
        UpdateArrows();
        ShowResInfo();
        SetDetailInfo();
    }

    private void UpdateArrows()
    {
        // An arrow shows only if there is a unit on its side: none to the left of the first unit,
        // none to the right of the last.
        _btnAViewLeft.gameObject.SetActive(_curAmryIndex > 0);
        _btnAViewRight.gameObject.SetActive(_curAmryIndex < _maxAmryIndex);
    }

    /// <summary>
    ///  兵营训练完成；
    /// </summary>
    void TimeBarFinish(CoreEvent<BaseBar> e)
    {
        if (_trainingBar.Bar_Value == e.Data)
        {
            UnityEngineExtends.SetActive(_isTrainingPan, false);
            //打开新面版；
            StartCoroutine(DelayShow());
        }
    }

    /// <summary>
    /// Puts both panels back to their idle positions and deactivates them, waits a frame, turns on
    /// the one matching the mode, and then asks for fresh army info.
    /// </summary>
    IEnumerator DelayShow()
    {
        _infoPanTrain.transform.localPosition = new Vector3(0, 90f);
        _infoPanTrap.transform.localPosition = Vector3.zero;
        _infoPanTrain.gameObject.SetActive(false);
        _infoPanTrap.gameObject.SetActive(false);
        yield return null;
        if (IsTroopMenu)
        {
            _infoPanTrain.gameObject.SetActive(true);
            _infoPanTrap.gameObject.SetActive(false);
        }
        else
        {
            _infoPanTrain.gameObject.SetActive(false);
            _infoPanTrap.gameObject.SetActive(true);
        }

        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, IsTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);
    }

    /// <summary>
    /// 刷新进度条；
    /// </summary>
    private void OnRefreshProgressBar(CoreEvent<int> e)
    {
        _trainingBar.RefreshMove(true);
    }

    //显示教学的Item；
    private void Show_Guide_item()
    {
        Transform obj = null;
        var idex = 0;
        for (int i = 0; i < _listItems.Count; i++)
        {
            if (_listItems[i].name == _mTaskId.ToString())
            {
                obj = _listItems[i].transform.FindChild("Pic");
                idex = i;
                break;
            }
        }
        if (obj != null)
        {
            _trapScrollView.SetDragAmount(0, (float)idex / (float)_listItems.Count, false);
            TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.Trainning, 1000, obj);
        }
    }

    //发送解雇士兵的消息；
    private void Btn_SendFireMsg()
    {
        int num;
        int.TryParse(_inputFireNum.value, out num);
        Log.W("UITraining    Btn_SendFireMsg() Send_TrainOrTrap_Request");
        EventMgr.Instance.AddEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgFireNet);
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(DataMgr.CCastleGuid, _selArmyId, num, DataMgr.Instance.CSGridInfo.CityLandID, 1);
    }

    /// <summary>
    /// Removes itself, asks for fresh army info for the current mode, and closes the training
    /// panel.
    /// </summary>
    private void MsgFireNet(CoreEvent<bool> e)
    {
        Debug.Log("DFDFD");
        EventMgr.Instance.RemoveEventListener<bool>(EGameEvent.CALL_TRAIN_OR_TRAP, MsgFireNet);
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, IsTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);
        CloseTraining();
    }
}
