/*
 * Runs a race selection screen for a city. Three race items sit in a carousel that turns when the
 * player drags or clicks, and the item that ends at the center becomes the race shown in the
 * bottom panel and the one acted on. An argument string picks a mode (1 and 2 choose a race, any
 * other value changes an existing race) and can also carry a city id. fillContent reads that
 * argument and calls InitFields before InitMainPanel, and each finished carousel tween calls
 * OnTweenPlayFined to restack depths and refresh the info. In change mode the select button opens
 * a confirmation panel that shows the gold cost before the request is sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRaceSelect : UIBase
{
    private Transform _btnClose;
    private UIAnchor _anchorLeft;
    private UIAnchor _anchorRight;
    private Transform _raceItemLeft;
    private Transform _raceItemMid;
    private Transform _raceItemRight;
    private Transform _raceContainer;
    
    private TweenPosition _tpLeft;
    private TweenPosition _tpMid;
    private TweenPosition _tpRight;
    private TweenRotation _trLeft;
    private TweenRotation _trMid;
    private TweenRotation _trRight;
    
    private UIPlayTween _containPlayer;
    
    private UILabel _rMainCName;
    private UILabel _rMainRName;
    private UILabel _rMainExplain;
    private UILabel _rMainLeftTime;
    private UIButton _rMainBtnDetail;
    private UIButton _rMainBtnSelect;

    private GameObject _confPanel;
    private UISprite _confRFlagOld;
    private UILabel _confCNameOld;
    private UILabel _confRNameOld;
    private UILabel _confRCharaOld;

    private UISprite _confRFlagNew;
    private UILabel _confRNameNew;
    private UILabel _confRCharaNew;

    private UILabel _confWaring;
    private UIButton _confBtnCancel;
    private UILabel _confBtnCoin;
    private UIButton _confBtnConfirm;

    /// <summary>
    /// Mode taken from the argument: 1 and 2 are selection modes, and any other value, including
    /// this -1 default, follows the race change path.
    /// </summary>
    private int _isSeletRace = -1;

    /// <summary>
    /// Mouse positions at drag start and drag end; only their x values are compared to pick the
    /// rotation direction.
    /// </summary>
    private Vector3 _pushPos;
    private Vector3 _releasePos;

    /// <summary>
    /// Set while the container tween runs and cleared in OnTweenPlayFined; drag and click input is
    /// ignored meanwhile, so tween endpoints are not rewritten while the items move.
    /// </summary>
    private bool _isPlaying;
    private List<Transform> _raceItemList;
    /// <summary>
    /// Time.time when the change mode panel was set up; CaculateUnlockTime subtracts the time
    /// elapsed since then from the unlock duration.
    /// </summary>
    private float _timeTag;
    private RaceType _curSelRace = RaceType.Naromia;
    /// <summary>
    /// Stays zero unless the argument carries a city id; GetCityId then falls back to the current
    /// castle guid.
    /// </summary>
    private int _cityId;
    private bool _orgHideExtendCamera;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "RaceSelectUI" });
    }
    protected override void fillContent()
    {
        // The guide's extend camera flag is forced off while this screen is up; the saved value is
        // put back in Dispose.
        _orgHideExtendCamera = GuideMgr.Instance.HideExtendCamera;
        GuideMgr.Instance.HideExtendCamera = false;
        InitFields();
        // The argument is "mode" or "mode_cityId": "1_205" gives mode 1 and city 205, while "0"
        // gives mode 0 and leaves the city id at zero. A non-numeric part makes int.Parse or
        // Convert.ToInt32 throw.
        var argStr = GetArgData<string>();
        if (argStr.Contains("_"))
        {
            var items = argStr.Split('_');
            argStr = items[0];
            _cityId = int.Parse(items[1]);
        }
        _isSeletRace = System.Convert.ToInt32(argStr);
        InitMainPanel();
    }

    protected override void afterFillContent()
    {
        // The guide starts only in mode 2 and only when the player owns exactly one castle.
        if (_isSeletRace == 2 && DataMgr.Instance.GetCastleCount(0) == 1)
        {
            GuideConstants.Start("2501", 92501);
        }
    }

    public override void Dispose()
    {
        // Undoes what fillContent and InitMainPanel set up: restores the guide flag, stops any
        // countdown coroutine, then switches off and resets the extend UI camera before the base
        // cleanup.
        GuideMgr.Instance.HideExtendCamera = _orgHideExtendCamera;
        StopAllCoroutines();
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, false, isUiOn: false);
        Director.Instance.ResetCam(CameraType.ExtendUiCamera);
        base.Dispose();
    }

    private void InitFields()
    {
        _btnClose = getChild("BlackBg");
        _anchorLeft = getElement<UIAnchor>("SelectPanel/LeftAnchor");
        _anchorRight = getElement<UIAnchor>("SelectPanel/RightAnchor");
        // The item names matter. Race1 is the left item, Race3 the middle and Race2 the right.
        // SetRaceItemDepth reads the race id from the name after its first four characters, so
        // "Race3" at the center selects race value 3.
        _raceItemLeft = getChild("SelectPanel/CamContainer/Race1");
        _raceItemMid = getChild("SelectPanel/CamContainer/Race3");
        _raceItemRight = getChild("SelectPanel/CamContainer/Race2");
        _raceContainer = getChild("SelectPanel/CamContainer");
        _rMainCName = getElement<UILabel>("CityName/lbl_CityName");
        _rMainRName = getElement<UILabel>("Bottom/lbl_rName");
        _rMainExplain = getElement<UILabel>("Bottom/lbl_RaceExp");
        _rMainLeftTime = getElement<UILabel>("Bottom/lbl_Time");
        _rMainBtnDetail = getElement<UIButton>("Bottom/Btn_RDetail");
        _rMainBtnSelect = getElement<UIButton>("Bottom/Btn_RSelect");

        _confPanel = getChild("ConfirmPanel").gameObject;
        var confTransform = _confPanel.transform;

        _confRFlagOld = confTransform.FindChild("Info/spr_FlagOld").GetComponent<UISprite>();
        _confCNameOld = confTransform.FindChild("Info/lbl_CName").GetComponent<UILabel>();
        _confRNameOld = confTransform.FindChild("Info/lbl_RNameOld").GetComponent<UILabel>();
        _confRCharaOld = confTransform.FindChild("Info/lbl_RChara1").GetComponent<UILabel>();

        _confRFlagNew = confTransform.FindChild("Info/spr_FlagNew").GetComponent<UISprite>();
        _confRNameNew = confTransform.FindChild("Info/lbl_RNameNew").GetComponent<UILabel>();
        _confRCharaNew = confTransform.FindChild("Info/lbl_RChara").GetComponent<UILabel>();

        _confWaring = confTransform.FindChild("lbl_Waring").GetComponent<UILabel>();
        _confBtnCancel = confTransform.FindChild("Btn_Cancle").GetComponent<UIButton>();
        _confBtnCoin = confTransform.FindChild("Btn_Confrim/lbl_GoldNum").GetComponent<UILabel>();
        _confBtnConfirm = confTransform.FindChild("Btn_Confrim").GetComponent<UIButton>();

        var blackBgObj = getElement<Transform>(confTransform, "BlackBg");
        UIEventListener.Get(blackBgObj).onClick = CloseConfPanel;

        _raceItemList = new List<Transform> { _raceItemLeft, _raceItemMid, _raceItemRight };
        // Each item has its own position and rotation tween. SetLeftTween and SetRightTween
        // rewrite their from and to values before every play, and the container's UIPlayTween
        // starts all of them together.
        _tpLeft = _raceItemLeft.GetComponent<TweenPosition>();
        _trLeft = _raceItemLeft.GetComponent<TweenRotation>();
        _tpMid = _raceItemMid.GetComponent<TweenPosition>();
        _trMid = _raceItemMid.GetComponent<TweenRotation>();
        _tpRight = _raceItemRight.GetComponent<TweenPosition>();
        _trRight = _raceItemRight.GetComponent<TweenRotation>();

        _containPlayer = _raceContainer.GetComponent<UIPlayTween>();
        UIEventListener.Get(_raceContainer).onDragStart = StrDragViewPanel;
        UIEventListener.Get(_raceContainer).onDragEnd = EndDragViewPanel;
        UIEventListener.Get(_raceContainer).onClick = OnClickViewPanel;
        // Clearing onFinished first leaves a single finish handler. The handler is bound by its
        // method name string, so renaming OnTweenPlayFined would break the binding.
        _containPlayer.onFinished.Clear();
        var eventDel = new EventDelegate(this, "OnTweenPlayFined");
        _containPlayer.onFinished.Add(eventDel);
        UIEventListener.Get(_btnClose).onClick = BtnEventClose;
        SetButtonClickEvent(_confBtnCancel, CloseConfPanel);
        ShowKey();
    }

    /// <summary>
    /// Empty override, so the return-back action does nothing here; the screen closes through the
    /// background click or the action buttons.
    /// </summary>
    public override void ClickReturnBack()
    {

    }

    private void ShowKey()
    {
        // The select button's label is written twice below, so race_info_5 is the text that stays;
        // change mode then replaces it with race_info_20 in InitMainPanel.
        UILabel lab = getElement<UILabel>(_rMainBtnDetail.transform, "Label");
		lab.text = I18N.T("race_info_22");
        lab = getElement<UILabel>(_rMainBtnSelect.transform, "Label");
        lab.text = I18N.T("race_info_8");
        lab = getElement<UILabel>("Bottom/Btn_RSelect/Label");
		lab.text = I18N.T("race_info_5");
        lab = getElement<UILabel>("ConfirmPanel/Info/LabelCName");
		lab.text = I18N.T("race_info_23");
        lab = getElement<UILabel>("ConfirmPanel/Info/LabelRNameOld");
		lab.text = I18N.T("race_info_24");
        lab = getElement<UILabel>("ConfirmPanel/Info/LabelRNameNew");
		lab.text = I18N.T("race_info_25");
        lab = getElement<UILabel>("ConfirmPanel/Info/LabelRChara");
		lab.text = I18N.T("race_info_26");
        lab = getElement<UILabel>("ConfirmPanel/Info/LabelRChara1");
		lab.text = I18N.T("race_info_26");
        lab = getElement<UILabel>("ConfirmPanel/temp_BG/PosName");
		lab.text = I18N.T("race_info_27");
        lab = getElement<UILabel>("ConfirmPanel/Btn_Confrim/Label");
		lab.text = I18N.T("research_16");
        lab = getElement<UILabel>("ConfirmPanel/Btn_Cancle/Label");
		lab.text = I18N.T("research_btn_2");

    }

    /// <summary>
    /// Finish callback of the container tween: it unlocks input, then restacks depths, which also
    /// refreshes the bottom panel from the centered item.
    /// </summary>
    private void OnTweenPlayFined()
    {
        _isPlaying = false;
        SetRaceItemDepth();
    }

    /// <summary>
    /// Records the selection and builds the bottom panel text. The name gets a suffix that depends
    /// on the mode, and in change mode the select button is enabled or disabled.
    /// </summary>
    private void SetMainRaceInfo(RaceType race)
    {
        _curSelRace = race;
        string raceName = I18N.T("race_name_" + (int)race );
        string raceExp= I18N.T("race_info_" + (int)race);
        _rMainLeftTime.gameObject.SetActive(false);
        // Mode 1: at level 15 or higher, a race already used by any of the player's castles gets
        // the race_info_14 suffix; the button is left as it is.
        if (_isSeletRace == 1)
        {
            if (DataMgr.Instance.UserData.Level >= 15 && DataMgr.Instance.CastlesInfo.Exists((element) => element.Race == race))
            {
                raceName = raceName + " " + I18N.T("race_info_14");
            }
        }
        else if (_isSeletRace == 2)
        {
            
        }
        else
        {
            // Change mode: the castle's current race is marked and cannot be chosen again. For any
            // other race the unlock info decides: unlocked shows a live countdown and enables
            // selection, locked disables it, and missing info enables it.
            var oldRace = GetCastle();
            if (oldRace.Race == race)
            {
                raceName = raceName + " " + I18N.T("race_info_15");
                SetButtonDisable(_rMainBtnSelect);
            }
            else
            {
                var raceInfo = DataMgr.Instance.GetUnlockRaceInfo(race);
                if (raceInfo !=null)
                {
                    if (raceInfo.Unlocked)
                    {
                        raceName = raceName +" "+I18N.T("race_info_16");
                        _rMainLeftTime.text = string.Format(I18N.T("race_info_18"), UIUsefulTool.FormatTimeStr(raceInfo.UnlockedTime));
                        _rMainLeftTime.gameObject.SetActive(true);
                        // Only one countdown is meant to run; SetRaceItemDepth calls
                        // StopAllCoroutines before each refresh, which stops the previous race's
                        // countdown.
                        StartCoroutine(CaculateUnlockTime(raceInfo.UnlockedTime));
                        
                        SetButtonEnable(_rMainBtnSelect);
                    }
                    else
                    {
                        
                        raceName = raceName +" "+I18N.T("race_info_17");
                       
                        SetButtonDisable(_rMainBtnSelect);
                    }
                }
                else
                {
                    SetButtonEnable(_rMainBtnSelect);
                }
            }
        }
        _rMainRName.text = raceName;
        _rMainExplain.text = raceExp;
    }

    /// <summary>
    /// Counts down on the label once per second. The start value is reduced by the time elapsed
    /// since _timeTag and rounded to the nearest second: 100 seconds with 3.4 seconds elapsed gives
    /// 96.6, and (int)(96.6 + 0.5) = 97. A result of zero or less skips the loop and shows zero at
    /// once.
    /// </summary>
    private IEnumerator CaculateUnlockTime(float seconds)
    {
        seconds -= (Time.time - _timeTag);
        var sen = (int) (seconds + 0.5f);
        
        while (sen > 0)
        {
            
            _rMainLeftTime.text = string.Format(I18N.T("race_info_18"), UIUsefulTool.FormatTimeStr(sen));
            sen--;
            yield return new WaitForSeconds(1);
        }
        sen = 0;
        _rMainLeftTime.text = string.Format(I18N.T("race_info_18"), UIUsefulTool.FormatTimeStr(sen));
    }

    /// <summary>
    /// A background click closes the screen only after the castle has a race; a castle still at
    /// RaceType.none keeps the screen open.
    /// </summary>
    private void BtnEventClose()
    {
        var curCastleInfo = GetCastle();
        if (curCastleInfo.Race != RaceType.none)
        {
            UIMgr.Instance.Close(EUIPage.UI_RaceSelect);
        }
    }

    private void StrDragViewPanel()
    {
        _pushPos = Input.mousePosition;
    }

    /// <summary>
    /// A release left of the press turns the items one slot left, and a release to the right turns
    /// them right. The item about to wrap around (negative x for a left turn, positive x for a
    /// right turn) drops to depth 5, below the depths SetRaceItemDepth gives the others, so it
    /// passes behind them.
    /// </summary>
    private void EndDragViewPanel()
    {
        if(_isPlaying) { return; }
        _releasePos = Input.mousePosition;
 
        if(_releasePos.x < _pushPos.x)
        {
            for(var i =0; i<_raceItemList.Count;i++)
            {
                var posTemp = _raceItemList[i].transform.localPosition;
                if (posTemp.x < 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }
            SetLeftTween();
        }
        else if(_releasePos.x > _pushPos.x)
        {
			for(var i = 0;i<_raceItemList.Count;i++)
            {
                var posTemp = _raceItemList[i].transform.localPosition;
                if (posTemp.x > 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 5;
                }			 
            }
            SetRightTween();
        }
        // resetOnPlay makes each tween start from its newly written from value.
        _containPlayer.resetOnPlay = true;
        _containPlayer.Play(true);
        _isPlaying = true;
    }

    /// <summary>
    /// Clicks are measured in world coordinates from the UI camera. A click within 0.2 of the
    /// center on x does nothing, a click further left turns the items left and a click further
    /// right turns them right, with the same depth drop as a drag.
    /// </summary>
    private void OnClickViewPanel()
    {
        if (_isPlaying) { return; }
        _releasePos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        if (_releasePos.x >= -0.2f && _releasePos.x <= 0.2f) {return;}
        if (_releasePos.x < -0.2f)
        {
            for (var i = 0; i < _raceItemList.Count; i++)
            {
                var posTemp = _raceItemList[i].transform.localPosition;
                if (posTemp.x < 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }
            SetLeftTween();
        }
        else if (_releasePos.x > 0.2f)
        {
            for (var i = 0; i < _raceItemList.Count; i++)
            {
                var posTemp = _raceItemList[i].transform.localPosition;
                if (posTemp.x > 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 5;
                }
            }
            SetRightTween();
        }
        _containPlayer.resetOnPlay = true;
        _containPlayer.Play(true);
        _isPlaying = true;
    }

    /// <summary>
    /// Runs after every rotation. Side items get depth 6 with their effect children at 7. The item
    /// at exactly x == 0 gets 8 and 9, stops running coroutines and becomes the selected race. That
    /// exact comparison depends on the tween ending precisely on its to value.
    /// </summary>
    private void SetRaceItemDepth()
    {
        for (var i = 0; i < _raceItemList.Count; i++)
        {
            var posTemp = _raceItemList[i].transform.localPosition;
            if (posTemp.x < 0)
            {
                _raceItemList[i].GetComponent<UISprite>().depth = 6;
                SetUifxDepth(_raceItemList[i].transform, 7);
            }
            else
            {
                var posTemp2 = _raceItemList[i].transform.localPosition;
                if(posTemp2.x == 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 8;
                    SetUifxDepth(_raceItemList[i].transform, 9);
                    StopAllCoroutines();
                    SetMainRaceInfo((RaceType)int.Parse(_raceItemList[i].name.Substring(4)));
                }
                else if (_raceItemList[i].transform.localPosition.x > 0)
                {
                    _raceItemList[i].GetComponent<UISprite>().depth = 6;
                    SetUifxDepth(_raceItemList[i].transform, 7);
                }
            }
        }
    }
    // 设置特效的深度
    private void SetUifxDepth(Transform uiObj,int depth)
    {
        // Every direct child is expected to carry a UISprite; without one, GetComponent returns
        // null and setting depth throws.
        for(var i = 0;i < uiObj.childCount;i++)
        {
            uiObj.GetChild(i).GetComponent<UISprite>().depth = depth;
        }
    }
    /// <summary>
    /// Moves every item one slot left: the left item goes to the right item's spot, the middle item
    /// to the left and the right item to the middle, so the former right item lands in the center.
    /// Positions are read fresh on each call, so repeated turns keep cycling even after the field
    /// names no longer match the slots.
    /// </summary>
    private void SetLeftTween()
    {
        _tpLeft.from = _raceItemLeft.transform.localPosition;
        _tpLeft.to = _raceItemRight.transform.localPosition;

        _trLeft.from = _raceItemLeft.transform.localRotation.eulerAngles;
        // Euler y comes back between 0 and 360. Values above 180 become negative so the tween
        // turns the short way: 330 becomes -30, and a turn from -30 to 30 passes through 0 instead
        // of sweeping down from 330. The int cast drops any fraction.
        if( _trLeft.from.y > 180)
        {
            _trLeft.from.y = (int)_trLeft.from.y-360;
        }
        _trLeft.to = _raceItemRight.transform.localRotation.eulerAngles;
        if( _trLeft.to.y > 180)
        {
            _trLeft.to.y = (int)_trLeft.to.y-360;
        }
        
                     
        _tpMid.from = _raceItemMid.transform.localPosition;
        _tpMid.to = _raceItemLeft.transform.localPosition;

        _trMid.from = _raceItemMid.transform.localRotation.eulerAngles;
        if(_trMid.from.y > 180)
        {
            _trMid.from.y = (int)_trMid.from.y -360;
        }
        _trMid.to = _raceItemLeft.transform.localRotation.eulerAngles;
        if(_trMid.to.y > 180)
        {
            _trMid.to.y = (int)_trMid.to.y - 360;
        }
           
        
        _tpRight.from = _raceItemRight.transform.localPosition;
        _tpRight.to = _raceItemMid.transform.localPosition;

        _trRight.from = _raceItemRight.transform.localRotation.eulerAngles;
        if(_trRight.from.y > 180)
        {
            _trRight.from.y = (int)_trRight.from.y -360;
        }
        _trRight.to = _raceItemMid.transform.localRotation.eulerAngles;
        if(_trRight.to.y > 180)
        {
            _trRight.to.y = (int)_trRight.to.y -360;
        }
        
    } 

    /// <summary>
    /// Reverse of SetLeftTween: the left item goes to the middle, the middle to the right and the
    /// right wraps to the left, so the former left item ends in the center.
    /// </summary>
    private void SetRightTween()
    {
        _tpLeft.from = _raceItemLeft.transform.localPosition;
        _tpLeft.to = _raceItemMid.transform.localPosition;

        _trLeft.from = _raceItemLeft.transform.localRotation.eulerAngles;
        if (_trLeft.from.y > 180)
        {
            _trLeft.from.y = (int)_trLeft.from.y -360;
        }
        _trLeft.to = _raceItemMid.transform.localRotation.eulerAngles;
        if (_trLeft.to.y > 180)
        {
            _trLeft.to.y = (int)_trLeft.to.y -360;
        }
                         
        _tpMid.from = _raceItemMid.transform.localPosition;
        _tpMid.to = _raceItemRight.transform.localPosition;

        _trMid.from = _raceItemMid.transform.localRotation.eulerAngles;
        if (_trMid.from.y >180)
        {
            _trMid.from.y = (int)_trMid.from.y -360;
        }
        _trMid.to = _raceItemRight.transform.localRotation.eulerAngles;
        if(_trMid.to.y>180)
        {
            _trMid.to.y = (int)_trMid.to.y -360;
        }
             
        _tpRight.from = _raceItemRight.transform.localPosition;
        _tpRight.to = _raceItemLeft.transform.localPosition;

        _trRight.from = _raceItemRight.transform.localRotation.eulerAngles;
        if (_trRight.from.y > 180)
        {
            _trRight.from.y = (int)_trRight.from.y-360;
        }
        _trRight.to = _raceItemLeft.transform.localRotation.eulerAngles;
        if (_trRight.to.y > 180)
        {
            _trRight.to.y = (int)_trRight.to.y-360;
        }
    }

    /// <summary>
    /// Points both anchors at the main UI camera and anchors the extend UI camera between them so
    /// the carousel draws in that region; Dispose and the confirmation panel switch this camera off
    /// again.
    /// </summary>
    private void InitMainPanel()
    {
        var uiCamera = Director.Instance.GetCamera(CameraType.MainUiCamera);
        _anchorLeft.uiCamera = uiCamera;
        _anchorRight.uiCamera = uiCamera;
        Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, true);
        Director.Instance.SetCameraAnchor(
            CameraType.ExtendUiCamera, _anchorLeft.transform, _anchorRight.transform
            );
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, true);

        var curCastleInfo = GetCastle();
        // Without castle info nothing below runs: no title, no button handlers and no initial
        // race.
        if (curCastleInfo == null) return;
        _rMainCName.text = curCastleInfo.Name;
        SetButtonClickEvent(_rMainBtnDetail, ShowDetailPanel);
        // In mode 1, select sends the request at once, but only for a castle with no race yet. In
        // mode 2, select passes the choice to city creation if another castle may be built; the
        // log shows the level needed for a second or third castle.
        if (_isSeletRace == 1)
        {
            getElement<UILabel>("Title/lbl_Title").text =  I18N.T("race_info_6");
            if (curCastleInfo.Race == RaceType.none)
            {
                SetButtonClickEvent(_rMainBtnSelect, SendRaceSelConfirm);
            }
            else
            {
                Log.ETag("city","can not build city race:{0}", curCastleInfo.Race);
            }
        }
        else if (_isSeletRace == 2)
        {
            getElement<UILabel>("Title/lbl_Title").text =  I18N.T("race_info_6");
            if (DataMgr.Instance.CanBuildCastle)
            {
                SetButtonClickEvent(_rMainBtnSelect, SelCreatCityRace);
            }
            else
            {
                Log.ETag("city", "can not build city currentlevel:{0} needLevel:{1}", DataMgr.Instance.UserData.Level, 
                    DataMgr.Instance.GetCastleCount(0) == 1 ? DataMgr.Instance.SecondCastleLevel : DataMgr.Instance.ThirdCastleLevel);
            }
        }
        else
        {
            // Change mode sends select through the confirmation panel; _timeTag is taken here,
            // before SetMainRaceInfo below can start a countdown.
            getElement<UILabel>("Title/lbl_Title").text =  I18N.T("race_info_19");
            _rMainBtnSelect.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("race_info_20");
            SetButtonClickEvent(_rMainBtnSelect, BtnEventSelectRace);
            _timeTag = Time.time;
        }

        // With int arguments Random.Range excludes the upper bound, so num is 1, 2 or 3. Case 1
        // leaves the carousel as laid out, 2 turns it right and 3 turns it left. Each case sets
        // its race first, and the finish callback then refreshes the race from the centered item.
        int num = Random.Range(1, 4);
        if (num == 1)
        {
            SetMainRaceInfo(RaceType.Cealti);
        }

        if (num == 2)
        {
            SetMainRaceInfo(RaceType.Tukhante);
            SetRightTween();
            _containPlayer.resetOnPlay = true;
            _containPlayer.Play(true);
        }
        if (num == 3)
        {
            SetMainRaceInfo(RaceType.Naromia);
            SetLeftTween();
            _containPlayer.resetOnPlay = true;
            _containPlayer.Play(true);
        }
    }

    private void ShowDetailPanel()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.Ui_Race_Detail, (int)_curSelRace);
    }

    /// <summary>
    /// Hides and resets the extend camera while the confirmation panel is up; CloseConfPanel turns
    /// it back on.
    /// </summary>
    private void BtnEventSelectRace()
    {
        InitSelectRace();
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, false, isUiOn: false);
        Director.Instance.ResetCam(CameraType.ExtendUiCamera);
        _confPanel.SetActive(true);
    }

    private void InitSelectRace()
    {
        var raceTable = ConfigMgr.Instance.getTable("city_race");
       var curCastleInfo =  GetCastle();
       var oldRace = (int) curCastleInfo.Race;
       _confCNameOld.text = curCastleInfo.Name;

       // Race value 0 means no current race, so the old-side flag, name and type are blanked
       // instead of looked up in the city_race table.
       if (oldRace != 0)
       {
           _confRFlagOld.spriteName = raceTable[oldRace.ToString()]["flagPic"];
           _confRNameOld.text = I18N.T("race_name_" + oldRace);
           _confRCharaOld.text = I18N.T("race_type_" + oldRace);
       }
       else
       {
           _confRFlagOld.spriteName = string.Empty;
           _confRNameOld.text = string.Empty;
           _confRCharaOld.text = string.Empty;
       }

        _confRFlagNew.spriteName = raceTable[((int) _curSelRace).ToString()]["flagPic"];
        _confRNameNew.text = I18N.T("race_name_" + (int) _curSelRace);
        _confRCharaNew.text = I18N.T("race_type_" + (int) _curSelRace);
             
        _confWaring.text = I18N.T("race_warn");
        // The cost comes from server config. When it is more than the player's gold, the amount is
        // wrapped in NGUI color markup to show red and confirm is disabled. "N0" adds group
        // separators with no decimals, so 12000 shows as 12,000 under an English culture.
        var changeRaceGold = int.Parse(DataMgr.Instance.configbyServer["changeRace"]["need_gold"]);
        if (changeRaceGold > DataMgr.Instance.UserData.Gold)
        {
            _confBtnCoin.text = "[FF2200]"+ changeRaceGold.ToString("N0")+"[-]";
            SetButtonDisable(_confBtnConfirm);
        }
        else
        {
            _confBtnCoin.text = changeRaceGold.ToString("N0");
        }
        // Clearing first keeps a single confirm handler however often the panel is reopened; in
        // mode 2 confirm gets no handler.
        _confBtnConfirm.onClick.Clear();
        if (_isSeletRace == 1)
        {
            SetButtonClickEvent(_confBtnConfirm, SendRaceSelConfirm);
        }
        else if (_isSeletRace == 2)
        {
        }
        else
        {
            SetButtonClickEvent(_confBtnConfirm, SendRaceChangeMsg);
        }
    }

    private void CloseConfPanel()
    { 
        _confPanel.SetActive(false);
        Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, true);
        Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, true);
    }

    /// <summary>
    /// Sends the race request for the target city, then closes this screen.
    /// </summary>
    private void SendRaceSelConfirm()
    {       
        NetMgr.Instance.UINetCastleMsg.Send_Castle_upgrage_request(GetCityId(), _curSelRace );
        Close();
    }

    /// <summary>
    /// A positive city id from the argument wins; zero or negative falls back to
    /// DataMgr.CCastleGuid.
    /// </summary>
    private int GetCityId()
    {
        return _cityId <= 0 ? DataMgr.CCastleGuid : _cityId;
    }
    private UserCastleInfo GetCastle()
    {
        return DataMgr.Instance.GetCastleInfoByGuid(GetCityId());
    }
    /// <summary>
    /// Closes the city view page as well as this screen.
    /// </summary>
    private void SendRaceChangeMsg()
    {
        NetMgr.Instance.UINetCastleMsg.Send_ChangeRace_Request(GetCityId(), _curSelRace);
        UIMgr.Instance.Close(EUIPage.UI_CityView);
        Close();
    }

    /// <summary>
    /// Stores the chosen race on DataMgr for city creation and opens the kingdom popup with 2; this
    /// screen stays open.
    /// </summary>
    private void SelCreatCityRace()
    {
        DataMgr.Instance.CSCreatCityRace = _curSelRace;
        UIMgr.Instance.OpenWithInt(EUIPage.UI_KingdomPop, 2);
    }
}
